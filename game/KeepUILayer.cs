/*
 * Captures the layer at Start, then reapplies it after each frame's updates, undoing changes.
 */
using UnityEngine;

namespace game
{
    public class KeepUILayer : MonoBehaviour
    {
        public int layer;
        private void Start() { layer = gameObject.layer; }
        private void LateUpdate() { gameObject.layer = layer; }
    }
}
