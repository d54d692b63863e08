/*
 * Shows the player's gold, crystal and mana totals, plus a star rating on the map, in one shared
 * overlay window kept open by a reference count. Each Push increments counter and opens the window
 * on the first push; each Pop decrements it and closes the window at zero. A window that pushes
 * can lock the panel depth. Locks are stored per counter value, so a Pop restores the depth saved
 * for the level it returns to. Update re-reads inventory totals each frame and reapplies the
 * depth, and changing for_map reruns Start on the live instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
public class CountersUI : UIWindow<CountersUI>
{
    /// <summary>
    /// int.MinValue means no depth is locked; UpdateDepth then puts the panel one above
    /// UI.depth_counter.
    /// </summary>
    private int locked_depth = int.MinValue;

    private bool depth_is_locked { get { return locked_depth != int.MinValue; } }

    public static readonly string[] PREFABS = { "ui_counters" };

    UILabel gold, crystal, mana;
    UIPanel panel;

    static UI.UIWindowInitializer<BillingGemsUI> ans;

    // open/close logic
    static uint counter = 0;
    static bool visible = false;
    /// <summary>
    /// Maps a nesting level to the depth locked at it. Example: window A pushes to 1 and locks
    /// depth 10, window B pushes to 2 and clears entry 2, and B's Pop drops back to 1 and relocks
    /// depth 10 from here.
    /// </summary>
    static Dictionary<uint, int> locked_depths = new Dictionary<uint, int>();

    // whether we're open on map or on battle window
    public static bool _for_map = false;

    private bool show_mana = false;
    static VarName var_NPCS_ENABLED_JEWELLER_HINT = new VarName("NPCS_ENABLED_JEWELLER_HINT");
    static VarName var_NPCS_ENABLED_MAGE_HINT = new VarName("NPCS_ENABLED_MAGE_HINT");

    bool ShouldShowManaCounter()
    {
        // Missing hint flags count as 0, so the mana counter appears once the two values sum above
        // zero.
        return (float)G.self.pmemory.GetOr(var_NPCS_ENABLED_JEWELLER_HINT, (DynVal)0) +
                (float)G.self.pmemory.GetOr(var_NPCS_ENABLED_MAGE_HINT, (DynVal)0) > 0;
    }

    public static bool for_map
    {
        get
        {
            return _for_map;
        }
        set
        {
            // Start reruns only on a real change, rebinding children and redoing the star and mana
            // layout for the new mode.
            bool changed = value != _for_map;
            _for_map = value;
            if (changed)
            {
                CountersUI ui = UI.Find<CountersUI>();
                if (ui != null)
                    ui.Start();
            }
        }
    }

    public static void Push()
    {
        counter++;
        // Only the first push opens the window. Unlocking after it drops any lock for the new
        // level, so the counters float above the newest window until it locks a depth itself.
        if (counter > 0 && !visible)
        {
            UI.OpenLoaded<CountersUI>();
            visible = true;
        }

        CountersUI ui = UI.Find<CountersUI>();

        if (ui)
            ui.UnlockDepth();
    }

    public static void Pop()
    {
        // Keeps extra Pops from wrapping the unsigned counter below zero.
        if (counter > 0)
            counter--;

        if (visible)
        {
            CountersUI ui = UI.Find<CountersUI>();
            if (ui && locked_depths.ContainsKey(counter))
                ui.LockDepth(locked_depths[counter]);
            else if (ui)
                ui.UnlockDepth();
        }

        if (visible && counter == 0)
        {
            UI.Close<CountersUI>();
            visible = false;
        }
    }

    public void Start()
    {
        panel = GetComponent<UIPanel>();

        gold = GetChild("gold_counter/txt_gold_amount").GetComponent<UILabel>();
        crystal = GetChild("crystal_counter/txt_crystal_amount").GetComponent<UILabel>();
        mana = GetChild("mana_counter/txt_mana_amount").GetComponent<UILabel>();
        gold.text = string.Empty;
        crystal.text = string.Empty;
        mana.text = string.Empty;

        GameObject btn_add = GetChild("crystal_counter/btn_add");
        // Clearing before adding keeps reruns of Start from stacking duplicate OnAddCrystal
        // handlers.
        UIEventListener.Get(btn_add).onClick = null;
        UIEventListener.Get(btn_add).onClick += OnAddCrystal;

        rc = GetChild("rating_counter");
        star_original_pos = new UnityEngine.Vector3(500.0f, 1.0f, 0);

        UpdateDepth();
        RefreshStars();
        RefreshMana();
    }

    public void RefreshMana()
    {
        // uint.MaxValue as the previous value forces Update to rewrite the mana label on the next
        // frame.
        prev_mana_amount = uint.MaxValue;
        prev_mana_limit = uint.MaxValue;

        show_mana = ShouldShowManaCounter();
        GameObject obj = GetChild("mana_counter");

        // On the map, the rating counter keeps its fixed spot while mana shows, and moves into the
        // hidden mana counter's place otherwise.
        if (for_map)
            rc.transform.localPosition = show_mana ? star_original_pos : obj.transform.localPosition;

        obj.SetActive(show_mana);
    }

    public void RefreshStars()
    {
        GameObject txt = GetChild("rating_counter/txt_rating_amount");

        txt.GetParent().SetActive(for_map);

        if (!for_map)
            return;

        GameCompletionInfo info = WorldNavigator.CalculateCompletion();

        // For example 12 of 45 stars reads "12/45".
        txt.GetComponent<UILabel>().text = string.Format("{0}/{1}", info.stars_collected, info.stars_total);
    }

    private void UpdateDepth()
    {
        if (depth_is_locked)
            panel.depth = locked_depth;
        else
            panel.depth = UI.depth_counter + 1;
    }

    uint prev_mana_amount = uint.MaxValue;
    uint prev_mana_limit = uint.MaxValue;
    UnityEngine.Vector3 star_original_pos;
    UnityEngine.GameObject rc;

    public void Update()
    {
        // Checked every frame so the mana counter appears as soon as a hint flag is set.
        if (ShouldShowManaCounter() != show_mana)
            RefreshMana();

        UpdateDepth();
        Character player = G.self.player;

        uint coins = player.inventory.GetTotalAmount(Stocks.COINS);
        uint crystals = player.inventory.GetTotalAmount(Stocks.CRYSTALS);
        uint mana = player.inventory.GetTotalAmount(Stocks.MANA);
        uint limit = ManaLimit.Get();

        fmt.FmtLabelNum(gold, (int)coins);
        fmt.FmtLabelNum(crystal, (int)crystals);

        // The label is rebuilt only when amount or limit changes; 30 mana with limit 50 reads "30
        // / 50".
        if (mana != prev_mana_amount || limit != prev_mana_limit)
            this.mana.text = string.Format("{0} / {1}", mana, limit);

        prev_mana_amount = mana;
        prev_mana_limit = limit;
    }

    public void OnAddGold(GameObject wnd)
    {

    }

    public void OnAddCrystal(GameObject wnd)
    {
        // Cached in a static field, created once; it opens the billing window on group 0.
        if (ans == null)
            ans = ui => { ui.billing_group_idx = 0; };

        UI.Open<BillingGemsUI>(ans);
    }

    public void LockDepth(int depth)
    {
        locked_depth = depth;
        // Stored under the current nesting level so Pop can restore it.
        locked_depths[counter] = depth;
    }

    public void UnlockDepth()
    {
        locked_depth = int.MinValue;

        if (locked_depths.ContainsKey(counter))
            locked_depths.Remove(counter);
    }

    public override void OnRelease()
    {
        base.OnRelease();

        // If the window is released while visible, the count is reduced here, and at zero visible
        // is cleared so the next Push reopens it.
        if (!visible)
            return;

        if (counter > 0)
            counter--;
        if (counter == 0)
            visible = false;
    }

}

}
