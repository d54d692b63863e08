/*
 * Hint spotlight that masks the screen around a target point, slows game time while shown, and
 * then fades out. Start gets the target from the position delegate, by default the tutorial
 * arrow's parent or the arrow itself, and closes at once if there is none. Otherwise it places the
 * spotlight, sets the hole bounds and mask UVs, and runs the fade coroutine. The fade alpha sets
 * the game time scale each physics step, and a tap that starts inside the hole, or a call to
 * Remove, shortens the display.
 */
using System.Collections;
using UnityEngine;
using Debug = UnityEngine.Debug;
namespace game
{
    public class HintAccent : UIWindow<HintAccent>
    {
        public delegate bool RetrievePositionDelegate(out Vector3 pos);
        public static readonly string[] PREFABS = new[] {"hint_accent"};
        public float TIME_SCALE_MIN = 0.05f;
        public float SHOW_TIME = 4.0f;
        public float MASK_SIZE = 256.0f * UI.scale_factor;
        public Vector3 OFFSET = new Vector3();

        public RetrievePositionDelegate GetPositon = GetDefaultPosition;

        static readonly float APPEAR_TIME = .5f;
        static readonly float DISAPPEAR_TIME = .5f;

        int height;
        public Vector3 min = new Vector3();
        public Vector3 max = new Vector3();

        bool touch_began_on_wnd = false;
        bool should_close_now = false;

        GameObject c = null;
        TweenAlpha t = null;

        /// <summary>
        /// Counts unscaled real time, so the slowed game time doesn't stretch the wait. If
        /// interruptable, it also ends as soon as a close is requested.
        /// </summary>
        IEnumerator WaitForRealSeconds(float time, bool interruptable)
        {
            var start = Time.realtimeSinceStartup;
            while ((!interruptable || !should_close_now) && Time.realtimeSinceStartup < start + time)
            {
                yield return null;
            }
        }

        IEnumerator Animate()
        {
            t = gameObject.AddComponentOnce<TweenAlpha>();
            t.ignoreTimeScale = true;
            t.from = 0;
            t.to = 1;
            t.method = UITweener.Method.Linear;
            t.duration = APPEAR_TIME;
            t.PlayForward();

            // Waits for the fade-in plus the display time, cut short by a close request. The
            // fade-out wait below can't be interrupted, so the fade always completes.
            yield return StartCoroutine(WaitForRealSeconds(APPEAR_TIME + SHOW_TIME, true));

            t.from = 1;
            t.to = 0;
            t.ResetToBeginning();
            t.method = UITweener.Method.EaseOut;
            t.duration = DISAPPEAR_TIME;
            t.PlayForward();

            yield return StartCoroutine(WaitForRealSeconds(DISAPPEAR_TIME, false));

            CloseSelf();
        }

        void FixedUpdate()
        {
            if (t != null)
            {
                // The time scale falls as the hint fades in: alpha 0 gives 1 and alpha 1 gives
                // TIME_SCALE_MIN. For example, alpha 0.5 gives 0.05 + 0.95*0.5 = 0.525.
                G.time_scale = TIME_SCALE_MIN + (1 - TIME_SCALE_MIN)*(1 - t.value);
            }
        }

        static bool GetDefaultPosition(out Vector3 pos)
        {
            pos = new Vector3();
            var tutorial_arrow = GameObject.Find("tutorial_arrow(Clone)");
            if (tutorial_arrow == null)
            {
                return false;
            }
            pos  = tutorial_arrow.GetParent() != null ? tutorial_arrow.GetParent().transform.position : tutorial_arrow.transform.position;
            return true;
        }

        void Start()
        {
            Vector3 open_pos;
            if (!GetPositon(out open_pos))
            {
                CloseSelf();
                return;
            }
            GameObject world_center = GetChild("spotlight");
            world_center.transform.position = open_pos;
            world_center.transform.localPosition += OFFSET;

            c = GetChild("mask");
            UITexture tex = c.GetComponent<UITexture>();

            // With MASK_SIZE 256 and scale factor 1, a spotlight at the local origin gives hole
            // bounds of -128 to 128 on each axis.
            min = world_center.transform.localPosition - Vector3.one*0.5f*MASK_SIZE*UI.scale_factor;
            max = world_center.transform.localPosition + Vector3.one*0.5f*MASK_SIZE*UI.scale_factor;

            var w = tex.width/MASK_SIZE;
            var h = tex.height/MASK_SIZE;
            float x = (-(world_center.transform.localPosition.x + 0.5f*(tex.width - MASK_SIZE)))/MASK_SIZE;
            float y = (-(world_center.transform.localPosition.y + 0.5f*(tex.height - MASK_SIZE)))/MASK_SIZE;

            // Places UV 0.5 on the spotlight centre, with one UV unit per MASK_SIZE pixels, for a
            // texture centred in the window. For example, width 1024, MASK_SIZE 256 and spotlight
            // x 0 give a UV width of 4 and x of -1.5.
            tex.uvRect = new Rect(x, y, w, h);

            StartCoroutine(Animate());

        }

        public override void OnRelease()
        {
            Time.timeScale = 1.0f;
            base.OnRelease();
        }

        bool WndIsHit()
        {
            var p = new Vector3(Screen.width/2, Screen.height/2, 0);
            var mp = UI.GetTouchPosition() - p;
            if (mp.x > max.x || mp.x < min.x || mp.y > max.y || mp.y < min.y)
            {
                return true;
            }
            return false;
        }

        public void Update()
        {
            if (!UI.input_enabled)
            {
                return;
            }

            if (UI.IsTouchBegan())
            {
                // Records whether each touch started outside the hole bounds, measured from screen
                // centre. Only a touch that began inside the hole closes the hint when it is
                // released.
                touch_began_on_wnd = WndIsHit();
            }
            else if (UI.IsTouchEnded() && !touch_began_on_wnd)
            {
                should_close_now = true;
            }
        }

        public static void Remove()
        {
            var w = UI.Find<HintAccent>();
            if (w != null)
            {
                w.should_close_now = true;
            }
        }

    }
}
