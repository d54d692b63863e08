/*
 * Lets the user spin this object about the vertical axis by dragging horizontally. A drag counts
 * only if the touch began on this object's collider, found by raycasting on the custom layer mask.
 * After release the spin continues from the last frame's horizontal delta, clamped to ±15, and
 * decays each frame until its size falls to 0.01 or less.
 */
using UnityEngine;

namespace game
{
    public class Mannequin : MonoBehaviour
    {
        public Camera cam;
        Vector3 prev_pos;
        float inertia = 0;
        bool interacting = false;

        int layer_mask = G.CUSTOM_LAYER_MASK;

        void Update()
        {
            Vector3 touch_pos = UI.GetTouchPosition();

            if (UI.IsTouchBegan())
            {
                Ray r = cam.ScreenPointToRay(touch_pos);
                RaycastHit hit;
                if (Physics.Raycast(r, out hit, Mathf.Infinity, layer_mask))
                {
                    Mannequin mannequin = hit.collider.GetComponent<Mannequin>();
                    // When several mannequins are on screen, only the one whose collider was hit
                    // starts interacting.
                    if (mannequin == this)
                    {
                        interacting = true;
                        prev_pos = touch_pos;
                    }
                }
            }
            else if (UI.IsTouchMoved())
            {
                if (interacting)
                {
                    Vector3 delta = touch_pos - prev_pos;
                    // Rotates by the negated pixel delta in degrees; for example, a 10-pixel move
                    // to the right rotates by -10 degrees about up.
                    transform.Rotate(Vector3.up, -delta.x);
                    prev_pos = touch_pos;
                }
            }
            else if (UI.IsTouchEnded())
            {
                if (interacting)
                {
                    Vector3 delta = touch_pos - prev_pos;
                    // Release speed is the last frame's x delta; it is capped in both directions,
                    // at 15 degrees.
                    inertia = Mathf.Clamp(delta.x, -15.0f, 15.0f);
                }
                interacting = false;
            }

            if (!interacting && Mathf.Abs(inertia) > 0.01f)
            {
                // vel starts at zero on every frame, so each step moves inertia toward zero by a
                // SmoothDamp step with a 0.1 smoothing time.
                float vel = 0.0f;
                inertia = Mathf.SmoothDamp(inertia, 0.0f, ref vel, 0.1f);
                transform.Rotate(Vector3.up, -inertia);
            }
        }
    }
}
