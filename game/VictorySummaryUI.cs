/*
 * Shows the level's results after a victory. On start it claims exclusivity, closes the VictoryUI
 * window and fills the title and the damage, time and XP texts from G.self.level_stats. The town
 * button logs leaving the current location, starts the coroutine that travels to the town and
 * closes this window.
 */
using UnityEngine;

namespace game
{
/// <summary>
/// Level results after a victory: the level's stats and a button back to town.
/// </summary>
public class VictorySummaryUI : UIWindow<VictorySummaryUI>
{
    public static readonly string[] PREFABS = { "victory_summary_screen" };

    void Start()
    {
        UI.MarkExclusive(this);
        UI.Close<VictoryUI>();

        GetChild("txt_title").SetText(L.T("Victory!"));
        var container = GetChild("container");
        container.GetChild("dmg_dealt").SetText(G.self.level_stats.PrintDamageDealt());
        container.GetChild("dmg_taken").SetText(G.self.level_stats.PrintDamageTaken());
        container.GetChild("time_spent").SetText(G.self.level_stats.PrintTimeOnLevel());
        container.GetChild("xp_gained").SetText(G.self.level_stats.PrintXP());

        GameObject btn = MakeButton("town_btn", OnTown);
        btn.GetChild("txt_town").SetText(L.T("Return to town"));
    }

    void OnTown(GameObject go)
    {
        G.self.curr_loc.LogLeave("victory");
        G.self.StartCoroutine(G.self.GoToLocation(G.TOWN_ID, 0));
        CloseSelf();
    }
}
}
