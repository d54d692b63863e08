using System.Collections.Generic;
using UnityEngine;

namespace game
{
/// <summary>
/// The month's daily rewards: one slot per day, locked, open or claimed. An open reward is a
/// lockbox, opened in LockboxUI.
/// </summary>
public class DailyRewardUI : UIWindow<DailyRewardUI>
{
    public static readonly string[] PREFABS = { "daily_reward_window", "item_icons_Atlas" };

    GameObject tpl;
    List<GameObject> slots = new List<GameObject>();

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("txt_title").SetText(L.T("Daily rewards"));
        MakeButton("close_btn", CloseSelf);
        tpl = GetChild("grid/reward");
        DailyRewards.OnChange += Refresh;
        Refresh();
    }

    void Refresh()
    {
        for (int i = 0; i < slots.Count; i++)
            Destroy(slots[i]);
        slots.Clear();

        tpl.SetActive(true);
        for (int i = 0; i < DailyRewards.Count; i++) {
            DailyReward dr = DailyRewards.Get(i);
            GameObject slot = CloneTpl(tpl);
            slot.SetIndex(i);
            FillItemInfo(slot, dr.item, true);
            slot.GetChild("txt_day").SetText((i + 1).ToString());
            slot.GetChild("lock").SetActive(!dr.IsUnlocked() && !dr.IsClaimed());
            slot.GetChild("claimed").SetActive(dr.IsClaimed());
            MakeButton(slot, OnReward);
            slots.Add(slot);
        }
        tpl.SetActive(false);
        GetChild("grid").GetComponent<UIGrid>().Reposition();
    }

    void OnReward(GameObject slot)
    {
        int idx = slot.GetIndex();
        DailyReward dr = DailyRewards.Get(idx);
        if (!dr.IsUnlocked())
            return;
        if (dr.item.proto is ProtoLockbox) {
            // LockboxUI reads the box from lockbox_item, else from the bag slot inventory_index.
            UI.Open<LockboxUI>(wnd => { wnd.lockbox_item = dr.item; wnd.daily_reward_index = idx; });
            return;
        }
        // Any other reward goes to the bag at once.
        dr.Claim();
        Loot.DropCollectFromUI(Vector3.zero, dr.item, G.self.player.inventory);
    }

    public override void OnRelease()
    {
        DailyRewards.OnChange -= Refresh;
        base.OnRelease();
    }
}
}
