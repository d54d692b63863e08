/*
 * Sets up the window's title, description and three buttons on Start, using the dungeon and the
 * callback the opener assigns; dungeon must be set before Start, since the title is read from it.
 * Play starts the dungeon's level and travels to the current level's location. Earn finds the
 * world region that lists the dungeon and passes it to the callback.
 */
using UnityEngine;

namespace game
{
/// <summary>
/// Map popup for a treasure-search dungeon: play enters its current level; earn closes the
/// window and asks the map to point at where the region's keystones are earned.
/// </summary>
public class TreasureSearchInfoUI : UIWindow<TreasureSearchInfoUI>
{
    public static readonly string[] PREFABS = { "treasure_search_info", "location_banners" };

    public delegate void OnHighlightKeystonesEarnCb(ProtoWorldRegion region);

    public TreasureSearchDungeon dungeon;
    public OnHighlightKeystonesEarnCb onHighlightKeystonesEarn;

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        GetChild("window/txt_title").SetText(((ProtoBase)dungeon.proto).name);
        GetChild("window/txt_description").SetText(L.T("Collect keystones to search for treasure"));
        MakeButton("window/close_btn", CloseSelf);
        GameObject play = MakeButton("window/play_btn", OnPlay);
        play.GetChild("txt_play").SetText(L.T("Play"));
        GameObject earn = MakeButton("window/earn_btn", OnEarn);
        earn.GetChild("txt_earn").SetText(L.T("Earn keystones"));
    }

    void OnPlay(GameObject go)
    {
        dungeon.StartLevel();
        // StartLevel runs before the current level's id is read, so the player travels to the
        // level that was just started.
        G.self.TryGoToLocation(((ConfBase)dungeon.GetCurrentLevel()).id);
        UI.Close(this);
    }

    ProtoWorldRegion FindRegion()
    {
        ConfWorld world = WorldNavigator.GetConfig();
        uint id = ((ConfBase)dungeon.proto).id;
        // The first region of the world config whose locations include the dungeon's id is used;
        // if none does, the result is null.
        for (int i = 0; i < world.regions.Count; ++i) {
            ProtoWorldRegion region = G.conf.Get<ProtoWorldRegion>(world.regions[i]);
            if (region.locations.Contains(id))
                return region;
        }
        return null;
    }

    void OnEarn(GameObject go)
    {
        ProtoWorldRegion region = FindRegion();
        UI.Close(this);
        // The window closes before the callback runs. Nothing is called when no region holds the
        // dungeon or no callback is set.
        if (region != null && onHighlightKeystonesEarn != null)
            onHighlightKeystonesEarn(region);
    }
}
}
