/*
 * Map tutorial window, defined only by its prefab name.
 */
using UnityEngine;

namespace game
{
    public class MapTutorialUI : UIWindow<MapTutorialUI>
    {
        public static readonly string[] PREFABS = { "map_window_tutorial" };
    }
}
