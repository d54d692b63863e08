using UnityEngine;

namespace game
{
    /// <summary>
    /// Opens the item info window for the slot's InventoryItemRef when the slot is clicked: the
    /// ability info for a gem, the regular info otherwise. onOpened then sets the window up.
    /// </summary>
    public class ItemInfoComponent : MonoBehaviour
    {
        public delegate void InfoWindowSetupDelegate(ItemInfoUI wnd);

        public InfoWindowSetupDelegate onOpened;

        /// <summary>
        /// Binds the click once, however often it is called.
        /// </summary>
        public void Refresh()
        {
            UIEventListener.Get(gameObject).onClick -= OnSlotClick;
            UIEventListener.Get(gameObject).onClick += OnSlotClick;
        }

        void OnSlotClick(GameObject go)
        {
            if (!enabled)
                return;
            var iref = GetComponent<InventoryItemRef>();
            if (iref == null || !iref.item.IsValid())
                return;

            // A second click on the slot whose info is open closes it, so a double click (two
            // clicks, then OnDoubleClick) reaches the view's double-click action with no info open.
            var open = UI.FindItemInfo();
            UI.CloseItemInfo();
            if (open != null && open.source == gameObject)
                return;
            if (iref.item.proto is ProtoGem)
                UI.Open<AbilityItemInfoUI>(Setup);
            else
                UI.Open<RegularItemInfoUI>(Setup);
        }

        void Setup(ItemInfoUI wnd)
        {
            wnd.source = gameObject;
            wnd.item = GetComponent<InventoryItemRef>().item;
            wnd.slot_transform = transform;
            if (onOpened != null)
                onOpened(wnd);
        }
    }
}
