/*
 * Prompt for a region gate that still needs stars. It shows the banner, the stars collected
 * against those required, and the price. The player can then go to a recommended dungeon or pay to
 * unlock the gate. The gate field must be assigned before Start, which reads it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;


namespace game
{
public class GateUnlockUI : UIWindow<GateUnlockUI>
{
  public RegionGate gate;
  private Dungeon recommended_dungeon;

  public static readonly string[] PREFABS = new[] {
    "map_unlock",
    "location_banners"
  };

  void Start()
  {
    UI.MarkAsFloater(this);
    UI.MarkExclusive(this);

    MakeButton("close_btn", CloseSelf);

    GameObject b1 = MakeButton("btn_earn", Replay);
    b1.SetText(L.T("Earn more"), "txt_earn");
    GameObject b2 = MakeButton("btn_unlock", UnlockPaid);
    b2.SetText(L.T("Unlock"), "txt_unlock");
    b2.SetText(gate.proto.cost.ToString(), "txt_price");

    UI.SetAtlasIcon(GetChild("banner"), gate.proto.banner_sprite);
    
    GameCompletionInfo info = WorldNavigator.CalculateCompletion();
    UIExtensions.SetText(GetChild("txt_title"), string.Format(L.T("Unlock {0}"), gate.proto.name));
    // Shows stars collected over stars required, for example "12/20".
    UIExtensions.SetText(GetChild("txt_stars"), string.Format("{0}/{1}", info.stars_collected, gate.proto.stars_required));
    recommended_dungeon = WorldNavigator.RecommendDungeon(false, true) as Dungeon;

    
    UIExtensions.SetText(GetChild("txt_location"), L.T("You need to earn more stars to unlock this region"));
    
  
  }
  
  private void Replay(GameObject go)
  {
    UI.Open<DungeonInfoUI>(delegate(DungeonInfoUI ui) { ui.dungeon = recommended_dungeon;});
    CloseSelf(null);
  }

  private void UnlockPaid(GameObject go)
  {
    // A false result leaves the window open. On success the window closes, the gate opens on the
    // map if the map is shown, and the game saves locally.
    if (!gate.Unlock(true))
      return;

    CloseSelf(null);

    MapUI map = UI.Find<MapUI>();
    if (map != null)
      map.OpenGate(gate);
    G.self.TrySaveLocal();
  }
    
}
}
