using UnityEngine;

namespace game
{
    /// <summary>
    /// Keeps a renderer's render queue offset above a widget's, so a mesh draws among the NGUI
    /// widgets: renderQueue is the target widget's depth plus offset above the transparent queue.
    /// </summary>
    public class WidgetRenderQueue : MonoBehaviour
    {
        public static readonly int BASE_QUEUE = 3000;

        public UIWidget target;
        public int offset;
        public int renderQueue { get; private set; }

        void LateUpdate()
        {
            if (target != null)
                renderQueue = BASE_QUEUE + target.depth + offset;
        }
    }
}
