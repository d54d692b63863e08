/*
 * Shows the victory screen once a level is won. On start, it swaps in counters that are restored
 * on close, forces idle music, and drops the dungeon's rolled rewards at the player on the final
 * level. Each frame it hides the End Level button while a summary, lockbox or pending chest is
 * active, and shows it again otherwise. It also kills interactive enemy units every frame.
 */
using UnityEngine;

namespace game {
public class VictoryUI : UIWindow<VictoryUI> {

    public static readonly string[] PREFABS = new[]{"victory_screen"};

    GameObject end_level_btn;
    GameObject button_shine;

    static VarName var_WAITING_FOR_CHEST = new VarName("WAITING_FOR_CHEST");

    public void Start() {
        CountersUI.Push();
        OnClosed += CountersUI.Pop;
        G.self.ForceIdleMusic();
        GetChild("txt_victory").GetComponent<UILabel>().text = L.T("Victory");

        end_level_btn = GetChild("end_level_btn");
        end_level_btn.GetChild("txt_end_level").GetComponent<UILabel>().text = L.T("End Level");
        button_shine = GetChild("button_shine");
        UIEventListener.Get(end_level_btn).onClick += OnEnd;

        gameObject.AddComponent<KeepUILayer>();
        Loot.pickup_opts = 3;

        var dungeon = WorldNavigator.CurrentDungeon();
        if (dungeon != null && dungeon.IsLastLevel()) {
            var reward = dungeon.RollReward();
            // Each reward item is spawned at the current difficulty, dropped at the player and
            // logged with its amount.
            for (int i = 0; i < reward.Count; ++i) {
                ItemAmount x = reward[i];
                var spawn = LootSpawn.Spawn(x, dungeon.GetCurrentDifficultyLevel());
                Loot.Drop(G.self.player.transform, spawn);
                NStats.LogResource(x.proto_id, (int)x.amount);
            }
        }
        // The button starts hidden, and Update shows it on the first frame with nothing blocking
        // it.
        ActivateButton(false);
        gameObject.GetComponent<UIPanel>().depth = 1;
    }

    void ActivateButton(bool flag) {
        end_level_btn.SetActive(flag);
        button_shine.SetActive(flag);
    }

    bool IncompatibleWindowsOpen() {
        return UI.Find<VictorySummaryUI>() != null || UI.Find<LockboxUI>() != null || IsWaitingForChest();
    }

    bool IsWaitingForChest() {
        // A missing memory value reads as 0, and any positive value means a chest is still
        // awaited.
        var var = (float) G.self.memory.GetOr(var_WAITING_FOR_CHEST, 0);
        return var > 0;
    }

    void Update() {
        if (end_level_btn.activeSelf && IncompatibleWindowsOpen()) {
            ActivateButton(false);
        }

        if (!end_level_btn.activeSelf && !IncompatibleWindowsOpen()) {
            ActivateButton(true);
        }

        KillUnits();
    }

    void KillUnits() {
        for (int i = 0; i < G.self.units.Count; i++) {
            // Only interactive units of the enemy party are killed, and this check is repeated
            // every frame.
            if (G.self.units[i].combat.party == EnumParty.enemies && G.self.units[i].is_interactive) {
                G.self.units[i].Kill();
            }
        }
    }

    public void OnEnd(GameObject btn = null) {
        if (G.self.in_tutorial) {
            UI.Open<VictorySummaryUI>(null);
            return;
        }
        UI.Open<VictorySummaryUI>(null);
    }
}
}
