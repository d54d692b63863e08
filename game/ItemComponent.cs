/*
 * Attaches an InventoryItem to a GameObject so code can look it up.
 */
using UnityEngine;

namespace game
{
    public class ItemComponent : MonoBehaviour
    {
        public InventoryItem item;
    }
}
