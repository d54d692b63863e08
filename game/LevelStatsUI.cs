/*
 * Shows live per-level statistics. Start caches the five labels under the container child. Update
 * rewrites each one every frame from the matching print method on G.self.level_stats, so the
 * values change while the window is open.
 */
using UnityEngine;

namespace game
{
public class LevelStatsUI : UIWindow<LevelStatsUI>
{
    public static readonly string[] PREFABS = new [] {"level_stats_screen"};

    UILabel dmg_taken;
    UILabel dmg_dealt;
    UILabel time_on_level;
    UILabel time_in_battle;
    UILabel xp_gained;

    // Use this for initialization
    private void Start()
    {
        var container = GetChild("container");
        dmg_taken     = container.GetChild("dmg_taken").GetComponent<UILabel>();
        dmg_dealt     = container.GetChild("dmg_dealt").GetComponent<UILabel>();

        time_on_level = container.GetChild("time_spent").GetComponent<UILabel>();
        time_in_battle = container.GetChild("time_spent_in_battle").GetComponent<UILabel>();
        xp_gained     = container.GetChild("xp_gained").GetComponent<UILabel>();
    }

    // Update is called once per frame
    private void Update()
    {
        // The texts are rebuilt on every frame, not only when the stats change.
        dmg_taken.text = G.self.level_stats.PrintDamageTaken();
        dmg_dealt.text = G.self.level_stats.PrintDamageDealt();

        time_on_level.text = G.self.level_stats.PrintTimeOnLevel();
        time_in_battle.text = G.self.level_stats.PrintTimeInBattle();

        xp_gained.text     = G.self.level_stats.PrintXP();
    }
}
}
