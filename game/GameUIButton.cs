using UnityEngine;

namespace game
{
    /// <summary>
    /// A game button: while the component is disabled the button is shown dimmed.
    /// </summary>
    public class GameUIButton : MonoBehaviour
    {
        void OnEnable()
        {
            UI.SetAlpha(gameObject, 1.0f);
        }

        void OnDisable()
        {
            UI.SetAlpha(gameObject, 0.5f);
        }
    }
}
