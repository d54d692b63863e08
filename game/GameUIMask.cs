using UnityEngine;

namespace game
{
    /// <summary>
    /// Masks a UITexture bar by shifting its texture rectangle: offset 0 shows it full, 1 empty.
    /// </summary>
    public class GameUIMask : MonoBehaviour
    {
        public float offset_y { get; private set; }

        public void SetOffsetY(float offset)
        {
            offset_y = offset;
            if (!enabled)
                return;
            var tex = GetComponent<UITexture>();
            if (tex != null)
                tex.uvRect = new Rect(0, offset, 1, 1);
        }
    }
}
