using UnityEngine;

namespace game
{
/// <summary>
/// The starter pack offer; buy leads to the gem shop, where the pack is sold.
/// </summary>
public class StarterPackUI : UIWindow<StarterPackUI>
{
    public static readonly string[] PREFABS = { "starter_pack_window" };

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(L.T("Starter pack"));
        GetChild("txt_description").SetText(L.T("A set of items to start your adventure with"));
        MakeButton("close_btn", CloseSelf);
        GameObject buy = MakeButton("buy_btn", OnBuy);
        buy.GetChild("txt_buy").SetText(L.T("Buy"));
    }

    void OnBuy(GameObject go)
    {
        CloseSelf();
        UI.Open<BillingGemsUI>();
    }
}
}
