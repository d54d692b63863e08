using UnityEngine;

namespace game
{
/// <summary>
/// Shown when the player is defeated: the loot carried is dropped and the player returns to town.
/// </summary>
public class DefeatUI : UIWindow<DefeatUI>
{
    public static readonly string[] PREFABS = { "defeat_screen" };

    void Start()
    {
        UI.MarkExclusive(this);
        UI.CloseFloaters();

        GetChild("txt_title").SetText(L.T("Defeat"));
        GetChild("txt_description").SetText(L.T("You have been defeated. The loot you carried is lost."));
        GameObject btn = MakeButton("town_btn", OnTown);
        btn.GetChild("txt_town").SetText(L.T("Return to town"));
    }

    void OnTown(GameObject go)
    {
        DropLootHelper.DropForRevive(G.self.player.gameObject);
        G.self.curr_loc.LogLeave("defeat");
        G.self.StartCoroutine(G.self.GoToLocation(G.TOWN_ID, 0));
        CloseSelf();
    }
}
}
