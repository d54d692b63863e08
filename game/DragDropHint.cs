/*
 * Shows a looping tutorial hint in which an animated sprite fades in at a source slot, travels to
 * a destination slot and fades out, then starts again. Create builds the single allowed instance
 * and starts the first cycle through ResetVFX. From there, tween callbacks and the per-frame
 * Update drive the phases in order: ResetVFX, AppearVFX, PrepareMoveVFX, MoveVFX,
 * PrepareDisappearVFX, DisappearVFX, then ResetVFXOnNextFrame. Update also hides the hint while
 * the player drags or a window covers it, and shows it again once that ends. Destroy removes the
 * effect and lets Create run again.
 */
using UnityEngine;
using System.Collections;

namespace game
{

public class DragDropHint
{
    public delegate GameObject GetTargetCb();
    static private TransformApplier amo;
    static private TransformApplier amp;

    private Vector3 OFFSET;
    /// <summary>
    /// Turns travel distance into the duration of the position tween in MoveVFX.
    /// </summary>
    private readonly float VELOCITY = 400f; //Pixels per second

    private TweenPosition t;
    private TweenColor tc1;
    public GetTargetCb get_src;
    public GetTargetCb get_dst;
    private GameObject src_slot;
    private GameObject dst_slot;
    private bool was_dragging = false;
    private EventDelegate del_rst;
    private EventDelegate del_mov;
    private SpriteRenderer sr;
    private float anim_time = 0;
    /// <summary>
    /// Holds the UI depth taken at creation. Once exclusive_bg's depth reaches this value, a window
    /// counts as covering the hint.
    /// </summary>
    private int depth_counter = 0;
    private bool overlapped_by_another_window = false;
    private UIPanel exclusive_bg = null;

    public static bool exists { get; private set; }
    public VFX vfx { get; private set; }
    public Animator anim {get; private set;}
    private bool waiting_move = false;
    private bool waiting_disappear = false;

    DragDropHint()
    {
        
    }

    public static DragDropHint Create(GetTargetCb get_src, GetTargetCb get_dst, Vector3 offset)
    {
        // Only one hint can exist at a time. The static flag is set at the end of Create and
        // cleared only by Destroy.
        if (exists)
        {
            return null;
        }
        DragDropHint h = new DragDropHint();
        h.OFFSET = offset;
        h.get_src = get_src;
        h.get_dst = get_dst;
        h.RefreshTargets();
        // When either slot is missing, Create returns null before any VFX is made, so exists stays
        // false.
        if(h.src_slot == null || h.dst_slot == null)
        {
            return null;
        }

        h.vfx = VFX.Create(Assets.R("tutorial_dnd"));
        h.vfx.ttl = -1;
        h.vfx.manual = true;
        UI.ChangeParent(h.vfx.gameObject, UI.top_layer);
        UI.PushForward(h.vfx.gameObject);
        h.depth_counter = UI.depth_counter;
        h.exclusive_bg = UI.exclusive_bg.GetComponent<UIPanel>();

        h.vfx.Transform((Transform t) =>
        {
            t.gameObject.layer = UI.top_layer.layer;
            t.localScale = Vector3.one * 60.0f;
        });

        h.vfx.gameObject.ForeachComponentR<Renderer>((Component c) =>            //Apply sorting layer to renderes of VFX according to 
        {                                                                        //sorting layer of container
            (c as Renderer).sortingLayerID =
                h.vfx.gameObject.renderer.sortingLayerID;
        });
        // The same TweenColor is reused for fading in and fading out. AppearVFX and DisappearVFX
        // swap these two callbacks on it, so a forward fade leads to the move phase and a reverse
        // fade leads to a reset.
        h.del_mov = new EventDelegate(h.PrepareMoveVFX);
        h.del_rst = new EventDelegate(h.ResetVFXOnNextFrame);
        h.anim = h.vfx.gameObject.GetComponent<Animator>();
        h.sr = h.vfx.gameObject.GetComponent<SpriteRenderer>();
        // Advances the animator by 0.1 s once and then stops it. It runs again only while waiting
        // to move or to disappear, and in AppearOnNextFrame.
        h.anim.Update(0.1f);
        h.anim.enabled = false;
        h.ResetVFX();
        exists = true;
        return h;
    }
    private void RefreshTargets()
    {
        src_slot = get_src();
        dst_slot = get_dst();
    }

    public bool pending_reset {get; private set;}
    /// <summary>
    /// Puts the hint back at the start of its cycle: all phase flags are cleared and the targets
    /// are re-queried. If either target is gone, the sprite is left where it is.
    /// </summary>
    public void ResetVFX()
    {
        anim.enabled = false;
        waiting_move = false;
        pending_reset = false;
        waiting_disappear = false;
        RefreshTargets();
        if (src_slot == null || dst_slot == null)
            return;

        if(vfx.gameObject.renderer != null)
        {
            vfx.gameObject.renderer.material.color = Color.clear;
        }
        vfx.gameObject.transform.localPosition =
            src_slot.transform.localPosition + OFFSET;
        if(t != null)
        {
            t.enabled = false;
        }
        // The fade-in starts only when nothing is being dragged and no window lies above the hint.
        // Otherwise Update starts it later through AppearOnNextFrame.
        if(!UI.is_dragging && exclusive_bg.depth < depth_counter)
            AppearVFX();
    }
    void AppearVFX()
    {
        tc1 = this.vfx.gameObject.GetComponent<TweenColor>();
        if(tc1 == null)
        {
            tc1 = TweenColor.Begin(vfx.gameObject, 0.5f, Color.white);
        }
        tc1.RemoveOnFinished(del_rst);
        tc1.SetOnFinished(del_mov);
        tc1.PlayForward();
    }
    
    void PrepareMoveVFX()
    {
        anim_time = 0;
        anim.enabled = true;
        waiting_move = true;
    }

    void MoveVFX()
    {
        waiting_move = false;
        anim.enabled = false;
        // The destination's own local position is offset by its parent's local position.
        Vector3 target_pos = dst_slot.transform.localPosition + OFFSET + Extensions.GetParent(dst_slot).transform.localPosition;
        float D = (target_pos - vfx.gameObject.transform.localPosition).magnitude;
        // Duration grows with distance. For example, 200 pixels at 400 pixels per second gives a
        // 0.5 s tween.
        float t = D / VELOCITY;
        // After the first move the existing TweenPosition is rewound and replayed. Its
        // PrepareDisappearVFX callback stays attached from when it was created.
        this.t = vfx.gameObject.GetComponent<TweenPosition>();
        if (this.t == null)
        {
            this.t = TweenPosition.Begin(vfx.gameObject, t, target_pos);
            this.t.SetOnFinished(PrepareDisappearVFX);
            this.t.method = UITweener.Method.EaseIn;
        }
        else
        {
            this.t.enabled = true;
            this.t.from = vfx.gameObject.transform.localPosition;
            this.t.to = target_pos;
            this.t.duration = t;
            this.t.ResetToBeginning();
            this.t.PlayForward();
        }
    }
    void PrepareDisappearVFX()
    {
        waiting_disappear = true;
        anim.enabled = true;
    }
    void DisappearVFX()
    {
        waiting_disappear = false;
        anim.enabled = false;
        tc1 = vfx.gameObject.GetComponent<TweenColor>();
        if(tc1 == null)
        {
            return;
        }
        tc1.RemoveOnFinished(del_mov);
        tc1.SetOnFinished(del_rst);
        tc1.PlayReverse();
    }

    IEnumerator AppearOnNextFrame()
    {
        yield return null;
        anim.enabled = true;
        // Restarts the clip from its first frame and advances it by 0.1 s before the reset fades
        // the hint in again.
        anim.Play("tutorial_dnd", -1, 0);
        anim.Update(0.1f);
        ResetVFX();
    }

    IEnumerator ResetOnNextFrame()
    {
        yield return null;
        ResetVFX();
        
    }
    public void ResetVFXOnNextFrame()
    {
        // Stays true until the coroutine's ResetVFX runs one frame later.
        pending_reset = true;
        vfx.StartCoroutine(ResetOnNextFrame());
    }
    /// <summary>
    /// Returns false once Destroy has cleared vfx. Otherwise it advances the hint's phases and
    /// returns true.
    /// </summary>
    public bool Update(float dt)
    {
        if (vfx == null)
        {
            return false;
        }
        vfx.Transform((Transform t) =>
        {
            t.localScale = Vector3.one * 60.0f;
        });

        // Hides the hint on the frame a drag starts, or on the first frame a window covers it.
        if ((!was_dragging && UI.is_dragging) ||
            (!overlapped_by_another_window && exclusive_bg.depth >= depth_counter))
        {
            DisappearVFX();
        }
        // Shows the hint again on the frame a drag ends, or on the first frame the covering window
        // goes away.
        if ((was_dragging && !UI.is_dragging) ||
            (overlapped_by_another_window && exclusive_bg.depth < depth_counter))
        {
            vfx.StartCoroutine(AppearOnNextFrame());
        }
        overlapped_by_another_window = exclusive_bg.depth >= depth_counter;
        was_dragging = UI.is_dragging;
        anim_time += dt;

        // The move waits at least 0.15 s after PrepareMoveVFX, and then until the animation shows
        // the frame named "dnd0010".
        if (waiting_move && anim_time > 0.15f && 
            sr.sprite.name.Equals("dnd0010"))
        {
            MoveVFX();
        }
        if(waiting_disappear)
        {
            // Strips the name down to its frame number. For example, "dnd0007" becomes "07", which
            // parses to 7 and so triggers the fade-out. "dnd0010" gives 10, which does not.
            string sprite_name = sr.sprite.name.Replace("dnd00", string.Empty);
            int idx = 0;
            bool ok = int.TryParse(sprite_name, out idx);
            if (ok && idx >= 4 && idx < 10)
            {
                DisappearVFX();
            }
        }
        return true;
    }
    /// <summary>
    /// Clears exists so a new hint can be created. Later calls to Update return false.
    /// </summary>
    public void Destroy()
    {
        Object.Destroy(tc1);
        Object.Destroy(t);
        VFX.Remove(vfx);
        tc1 = null;
        t = null;
        vfx = null;
        exists = false;
    }
}

}
