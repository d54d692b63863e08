/*
 * Shows a title card for the current location: the dungeon name with a 1-based level number when
 * the dungeon has several levels, a location name, or an empty title. It closes itself after three
 * seconds.
 */
using UnityEngine;

namespace game {
public class StartLevelUI : UIWindow<StartLevelUI> {
    float ttl = 3f;

    public static readonly string[] PREFABS = new[] { "start_level_screen" };

    public void Start() {
        var info = WorldNavigator.GetInfo(G.self.curr_loc);

        if (info.dungeon != null) {
            GetChild("txt_dungeon_title").GetComponent<UILabel>().text = info.dungeon.GetName();
            GetChild("txt_level_num").SetActive((info.dungeon.GetLevels().Count > 1));
            GetChild("txt_level_num").GetComponent<UILabel>().text = L.T("Level {0}", info.dungeon.GetCurrentLevelIndex() + 1);
        }
        else if (info.location != null) {
            GetChild("txt_dungeon_title").GetComponent<UILabel>().text = info.location.name;
            GetChild("txt_level_num").SetActive(false);
        }
        else {
            GetChild("txt_dungeon_title").GetComponent<UILabel>().text = string.Empty;
            GetChild("txt_level_num").SetActive(false);
        }
    }

    public void Update() {
        // ttl counts down by frame time, so the card closes on the first frame after three seconds
        // have passed.
        ttl -= Time.deltaTime;
        if (ttl <= 0) {
            UI.Close(this);
        }
    }
}
}
