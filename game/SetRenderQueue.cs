using UnityEngine;

namespace game
{
    /// <summary>
    /// Holds the render queue a particle or mesh effect under the UI is drawn with.
    /// </summary>
    public class SetRenderQueue : MonoBehaviour
    {
        public int renderQueue = 3000;
    }
}
