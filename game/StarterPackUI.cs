/*
 * Builds the starter pack window once on Start: it takes the offer's first related billing item,
 * clones one grid row per reward with that stock's info, amount and name, and shows the local
 * price. The buy button hands the same billing item to the gem shop's purchase coroutine.
 */
using UnityEngine;

namespace game
{
/// <summary>
/// The starter pack offer: its billing item's contents and price; buy buys it as the bank's packs are bought.
/// </summary>
public class StarterPackUI : UIWindow<StarterPackUI>
{
    public static readonly string[] PREFABS = { "starter_pack_window" };

    ConfBillingItem bi;

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(L.T("Starter pack"));
        GetChild("txt_description").SetText(L.T("A set of items to start your adventure with"));
        MakeButton("close_btn", CloseSelf);
        GameObject buy = MakeButton("buy_btn", OnBuy);
        buy.GetChild("txt_buy").SetText(L.T("Buy"));

        // Only the first related billing item of the offer is used, and bi is kept for OnBuy.
        bi = Billing.ResolveItemRef(G.conf.Get<ConfSpecialOffer>("@script/offer/starter_pack").related_billing_items[0]);
        GameObject tpl = GetChild("grid/item");
        for (int i = 0; i < bi.reward.Count; i++) {
            GameObject row = CloneTpl(tpl);
            ProtoStock stock = G.conf.Get<ProtoStock>(bi.reward[i].proto_id);
            FillStockInfo(row, stock, bi.reward[i].amount);
            row.GetChild("txt_name").SetText(stock.name);
        }
        // The template row is hidden only after all clones are made, so only the filled rows show;
        // the grid then lays them out.
        tpl.SetActive(false);
        GetChild("grid").GetComponent<UIGrid>().Reposition();
        GetChild("txt_price").SetText(Billing.GetLocalPrice(bi.id));
    }

    void OnBuy(GameObject go)
    {
        StartCoroutine(BillingGemsUI.DoBuy(bi));
    }
}
}
