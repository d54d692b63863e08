/*
 * Base class for a dragged copy of an item widget. On drag start it lifts itself to the top UI
 * layer with raised depth, dims the original slot to half alpha, hides its own selection and
 * amount label, and shows the three drop surfaces. On release it restores the slot, hides the
 * surfaces and destroys itself. Subclasses supply the original slot through GetOrigSlot and react
 * through UpdateItemOnStart and UpdateItemOnRelease. UI.is_dragging stays true between start and
 * release.
 */
using UnityEngine;

namespace game
{
    public class DragDropInGameItem : UIDragDropItem
    {
        // slot on the equipment view
        // for inventory item which is not equipping it's not used
        public int slot_idx;
        // player who owns the equipment
        public Character player;

        /// <summary>
        /// Drop targets that are shown only while a drag is in progress; any of them may be unset,
        /// and each is checked before it is toggled.
        /// </summary>
        public GameObject inventorySurf;
        public GameObject otherSurf;
        public GameObject mainSurf;

        /// <summary>
        /// Reparents to UI.top_layer and gives the object its own panel at depth_counter + 100. It
        /// then raises every child widget's depth by 100, so the dragged copy draws above the
        /// window it came from.
        /// </summary>
        protected void MoveToTopLevel()
        {
            gameObject.transform.parent = UI.top_layer.transform;
            gameObject.AddComponentOnce<UIPanel>().depth = UI.depth_counter + 100;
            int depth_offset = 100;
            gameObject.ForeachComponentR<UIWidget>(delegate (Component c)
            {
                (c as UIWidget).depth += depth_offset;
            });
        }

        /// <summary>
        /// Prefers a "selection_particles" child over a plain "selection" child; returns null when
        /// the slot has neither.
        /// </summary>
        public static GameObject GetSelection(GameObject slot)
        {
            GameObject selection_particles = slot.FindChild("selection_particles");
            if (selection_particles != null)
                return selection_particles;
            return slot.FindChild("selection");
        }

        public static void SetSelectionActive(GameObject slot, bool flag)
        {
            if (slot == null)
                return;
            GameObject sel = GetSelection(slot);
            if (sel != null)
                sel.SetActive(flag);
        }

        /// <summary>
        /// The base returns null, so without an override the start and release hooks and the alpha
        /// changes on the slot are all skipped.
        /// </summary>
        protected virtual GameObject GetOrigSlot()
        {
            return null;
        }

        protected virtual void UpdateItemOnStart(GameObject original)
        {
        }

        protected virtual void UpdateItemOnRelease(GameObject original, GameObject surface)
        {
        }

        protected override void OnDragDropMove(Vector3 delta)
        {
            base.OnDragDropMove(delta);
            // Adds a correction of delta scaled by (1 - orthographicSize): at size 1 it is zero,
            // and at size 0.8 it subtracts 0.2 × delta from the position.
            gameObject.transform.localPosition -= delta * (1.0f - UI.camera.orthographicSize);
        }

        protected override void OnDragDropStart()
        {
            UI.CloseItemInfo();
            UI.is_dragging = true;
            GameObject orig_slot = GetOrigSlot();
            MoveToTopLevel();
            if (orig_slot != null)
            {
                UpdateItemOnStart(orig_slot);
                UI.SetAlpha(orig_slot, 0.5f);
            }
            GameObject selection = gameObject.FindChild("selection");
            if (selection != null)
                selection.SetActive(false);
            GameObject txt_amount = gameObject.FindChild("txt_amount");
            if (txt_amount != null)
                txt_amount.SetActive(false);
            if (inventorySurf)
                inventorySurf.SetActive(true);
            if (otherSurf)
                otherSurf.SetActive(true);
            if (mainSurf)
                mainSurf.SetActive(true);
            // The base start runs after the surfaces are enabled, and the z coordinate is
            // overwritten with -300 once it has returned.
            base.OnDragDropStart();
            Vector3 l = transform.localPosition;
            l.z = -300.0f;
            transform.localPosition = l;
        }

        protected override void OnDragDropRelease(GameObject surface)
        {
            // Clears the global dragging flag before the hook runs, so code that the hook triggers
            // no longer sees a drag in progress.
            UI.is_dragging = false;
            GameObject orig_slot = GetOrigSlot();
            if (orig_slot != null)
            {
                UI.SetAlpha(orig_slot, 1.0f);
                UpdateItemOnRelease(orig_slot, surface);
            }

            if (inventorySurf)
                inventorySurf.SetActive(false);
            if (otherSurf)
                otherSurf.SetActive(false);
            if (mainSurf)
                mainSurf.SetActive(false);
            // The dragged copy is destroyed on every release whatever the surface; the base
            // release still receives the surface afterwards.
            NGUITools.Destroy(gameObject);
            base.OnDragDropRelease(surface);
        }
    }
}
