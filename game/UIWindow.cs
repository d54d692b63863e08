using UnityEngine;

namespace game
{
    /// <summary>
    /// Base of the windows that are opened by their own type: T is the window class itself, whose
    /// static PREFABS names the prefab UI.Open loads.
    /// </summary>
    public class UIWindow<T> : UIWindowBase where T : UIWindowBase
    {
    }
}
