using UnityEngine;

namespace game
{
    /// <summary>
    /// The inventory item a UI slot shows; drag and drop and item info read it from the slot.
    /// </summary>
    public class InventoryItemRef : MonoBehaviour
    {
        public InventoryItem item;
    }
}
