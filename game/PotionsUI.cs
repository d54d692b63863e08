using System.Collections.Generic;
using UnityEngine;

namespace game
{
/// <summary>
/// The healer's window: one row per potion recipe with a brew button that pays the recipe's cost
/// and starts a job in the player's potion production; level up opens PotionsUpgradeUI.
/// </summary>
public class PotionsUI : UIWindow<PotionsUI>
{
    public static readonly string[] PREFABS = { "potions_window" };

    public override UIInstanceGroup instance_group { get { return UIInstanceGroup.INVENTORY; } }

    PotionProduction prod;
    GameObject tpl;
    List<GameObject> rows = new List<GameObject>();

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);
        CountersUI.Push();
        OnClosed += CountersUI.Pop;

        GetChild("txt_title").SetText(L.T("Potions"));
        MakeButton("close_btn", CloseSelf);
        GameObject levelup_btn = MakeButton("levelup_btn", OnLevelUp);
        levelup_btn.GetChild("txt_level_up").SetText(L.T("Level up"));

        prod = G.self.player.potion_prod;
        prod.OnChange += Refresh;
        tpl = GetChild("grid/recipe");
        Refresh();
    }

    void Refresh()
    {
        for (int i = 0; i < rows.Count; i++)
            Destroy(rows[i]);
        rows.Clear();

        tpl.SetActive(true);
        List<ProtoRecipe> recipes = PotionCraftRecipesList.GetAll();
        for (int i = 0; i < recipes.Count; i++) {
            ProtoRecipe r = recipes[i];
            GameObject row = CloneTpl(tpl);
            row.SetIndex(i);
            ProtoStock stock = G.conf.Get<ProtoStock>(r.product.proto_id);
            FillStockInfo(row, stock, r.product.amount);
            row.GetChild("txt_name").SetText(stock.name);
            row.GetChild("txt_price").SetText(r.cost.ToString());
            MakeButton(row.GetChild("brew_btn"), OnBrew);
            rows.Add(row);
        }
        tpl.SetActive(false);
        GetChild("grid").GetComponent<UIGrid>().Reposition();
        GetChild("txt_jobs").SetText(string.Format("{0}/{1}", prod.jobs.Count, prod.TOTAL_SLOTS));
    }

    /// <summary>
    /// Brews whose time is up go to the bag while the healer's window is open.
    /// </summary>
    void Update()
    {
        for (int i = prod.jobs.Count - 1; i >= 0; i--) {
            RecipeJob job = prod.jobs[i];
            if (!job.ready)
                continue;
            prod.RemoveJob(job);
            Loot.DropCollectFromUI(UI.GetGroundPosition(transform.position), job.item, G.self.player.inventory);
        }
    }

    void OnBrew(GameObject btn)
    {
        ProtoRecipe r = PotionCraftRecipesList.GetAll()[btn.GetParent().GetIndex()];
        if (!prod.CanAddNewJob()) {
            UI.ShowError(L.T("Can't brew"), L.T("Empty job slot required"));
            return;
        }
        if (!Economics.Spend(EnumEventContext.CRAFTING, EnumStock.gold, r.cost))
            return;
        prod.NewJob(r);
        G.self.TrySaveLocal();
    }

    void OnLevelUp(GameObject go)
    {
        UI.Open<PotionsUpgradeUI>();
    }

    /// <summary>
    /// Pays the next level's recipe and starts the upgrade; false while one is running or when
    /// the gold is short.
    /// </summary>
    public bool PerformUpgrade()
    {
        if (prod.is_upgrading)
            return false;
        ProtoRecipe conf = PotionCraftRecipesList.GetUpgradeRecipe();
        if (!Economics.Spend(EnumEventContext.CRAFTING, EnumStock.gold, conf.cost))
            return false;
        prod.StartUpgrade(conf);
        return true;
    }

    public override void OnRelease()
    {
        prod.OnChange -= Refresh;
        base.OnRelease();
    }
}
}
