/*
 * Offers to skip a dungeon's replay cooldown for diamonds, at a price that shrinks as the cooldown
 * runs out. Show stores the dungeon, which Start needs, and Start sets up labels and buttons. A
 * TimerView callback recomputes the price each time it asks for the remaining seconds, and Update
 * copies a changed price into the label. OnPlay pays, clears the limit and starts the level.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace game
{
    public class DungeonCooldownUI : UIWindow<DungeonCooldownUI>
    {
        public static readonly string[] PREFABS = new string[] { "dungeon_cooldown" };

        Dungeon d;
        LimitId id;
        uint base_cost;
        /// <summary>
        /// Prices are held in ObscuredUInt, and cost_prev lets Update rewrite the label only when
        /// the price has changed.
        /// </summary>
        ObscuredUInt cost;
        ObscuredUInt cost_prev;
        UILabel cost_label;

        void Start()
        {
            UI.MarkAsFloater(this);
            UI.MarkExclusive(this);
            GetChild("txt_description").SetText(L.T("Please, wait before attempting " +
                                                    "this level again\nOr skip waiting " +
                                                    "by spending diamonds"));
            base_cost = CostCalc.GetDungeonReplayPrice();
            cost = base_cost;
            cost_prev = cost;
            id = d.GetReplayLimit();
            cost_label = GetChild("play_btn/txt_price").GetComponent<UILabel>();
            cost_label.text = cost.ToString();
            GetChild("timer/txt_time").AddComponentOnce<TimerView>().Init(self =>
            {
                uint s = Limits.GetSecondsBeforeExpired(id);
                if (s == 0)
                    UI.Close<DungeonCooldownUI>();
                // The price scales linearly with the time left and is rounded up. With base 10, a
                // ttl of 3600 s and 900 s left, 10*900/3600 = 2.5, so the price is 3 diamonds.
                cost = (uint)Mathf.Ceil((float)base_cost * (float)s / (float)Limits.GetTTL(id));
                return s;
            });
            GetChild("play_btn/txt_play").SetText(L.T("Skip for"));
            MakeButton("play_btn", OnPlay);
            GetChild("cancel_btn/txt_cancel").SetText(L.T("Cancel"));
            MakeButton("cancel_btn", CloseSelf);
            MakeButton("close_btn", CloseSelf);
            Update();
        }

        void Update()
        {
            if (cost != cost_prev)
                cost_label.text = cost.ToString();
            cost_prev = cost;
        }

        void OnPlay(GameObject go)
        {
            // If the diamonds can't be spent, the window stays open and nothing else happens.
            if (!Economics.Spend(EnumEventContext.DUNGEON_LEVEL, EnumStock.Diamond, cost))
                return;
            Limits.Reset(id);
            d.StartLevel();
            G.self.TryGoToLocation(((ConfBase)d.GetCurrentLevel()).id);
            UI.Close(this);
        }

        public static void Show(Dungeon d)
        {
            UI.Open<DungeonCooldownUI>(wnd => wnd.d = d);
        }
    }
}
