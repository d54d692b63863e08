/*
 * Drives a per-object behavior tree Brain from Unity's frame loop. Nodes are queued with Add or
 * AddUnique, and Update runs the brain each frame unless updates are paused globally or the owner
 * calls Run manually. Animation event names from the Animator are kept for one extra frame so tree
 * nodes can read them. AI adds a script state on top: Override installs a temporary behavior, and
 * the next state change clears it and fires its completion callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;

namespace game {

public class BaseAI : EntityComponent {
    public delegate void OnEventCb(string name);

    public bool manual_update = false;

    public Brain brain = new Brain();

    public string current_animation_trigger = String.Empty;

    public List<string> anim_events = new List<string>();
    /// <summary>
    /// Number of events that were already in the list at the last LateUpdate; only those are
    /// dropped next time.
    /// </summary>
    private int old_anim_events_amount = 0;

    private bool run_guard = false;

    /// <summary>
    /// Shared by every instance: when true, Update skips all of them, but explicit Run calls still
    /// go through.
    /// </summary>
    public static bool stop_update = false;

    public OnEventCb OnEvent = null;

    public void Reset() {
        brain.reset(this.gameObject);
        manual_update = false;
        current_animation_trigger = String.Empty;
        anim_events.Clear();
        old_anim_events_amount = 0;
        run_guard = false;

        OnEvent = null;
    }

    public override void OnRelease() {
        Reset();
    }

    public void EventFire(string name) {
        if (OnEvent != null) {
            OnEvent(name);
        }
    }

    public void Add(BehaviorTreeNode node, bool run_now = false, Brain.OnCompleteCb cb = null, GameObject inflictor = null) {
        brain.add(node, cb, inflictor);
        if (run_now) {
            brain.runNode(this.gameObject, node);
        }
    }

    public void AddUnique(BehaviorTreeNode node, int ID, bool run_now = false, Brain.OnCompleteCb cb = null, GameObject inflictor = null) {
        // Deletes any node already registered under this ID before adding, so repeated calls
        // replace rather than stack.
        brain.delByID(ID, this.gameObject);
        brain.add(node, cb, inflictor, ID);
        if (run_now) {
            brain.runNode(this.gameObject, node);
        }
    }

    public bool IsRunning(int ID) {
        return brain.isRunning(ID);
    }

    public void Remove(BehaviorTreeNode node) {
        brain.del(node, this.gameObject);
    }

    public void RemoveByID(int ID) {
        brain.delByID(ID, this.gameObject);
    }

    public void Update() {
        if (stop_update) {
            return;
        }

        if (!manual_update) {
            Run();
        }
    }

    public void LateUpdate() {
        // Example: event A added in frame 1 survives that frame's LateUpdate (old count 0), is
        // still readable during frame 2's Update, and is removed in frame 2's LateUpdate (old
        // count 1).
        anim_events.RemoveRange(0, old_anim_events_amount);
        old_anim_events_amount = anim_events.Count;
    }

    public void Run() {
        try {
            // Stops a nested Run, such as one triggered by a node on this same agent, from
            // re-entering brain.run.
            if (run_guard) {
                return;
            }
            run_guard = true;

            brain.run(this.gameObject);

            run_guard = false;
        } catch (Exception _e) {
            ErrorMessageUI.ShowFatalError();
            throw;
        }
    }

    public void Stop() {
        brain.stop(this.gameObject);
    }

    public void AnimationEventListener(string param) {
        anim_events.Add(param);
    }

}

public class AI : BaseAI, IReleasable, IReusable
{
    public EnumScriptState _state = EnumScriptState.None;
    [HideInInspector]
    public int state_stamp = 0;
    [HideInInspector]
    public int state_set_frame = 0;

    [HideInInspector]
    public float aps_leftover_stamp = 0.0f;

    public List<ScriptBase> custom_attack;

    public ModVar speed = new ModVar(1.0f);

    public BehaviorTreeNode override_bhv = null;
    public WeakRef<GameObject> override_inflictor = new WeakRef<GameObject>(null);
    private Brain.OnCompleteCb override_cb = null;

    /// <summary>
    /// Every assignment, even of the same value, bumps state_stamp and records the frame, so
    /// readers can tell a fresh state set from an old one.
    /// </summary>
    public EnumScriptState state {
        set {
            bool was = _state == EnumScriptState.OverrideRunning;
            _state = value;
            state_stamp++;
            state_set_frame = Time.frameCount;

            // Leaving OverrideRunning, or entering it again through another Override, clears the
            // previous override and fires its callback.
            if (was) {
                OverrideClear();
            }
        }
        get {
            return _state;
        }
    }

    public void Reset() {
        base.Reset();

        // Writes _state directly rather than through the setter, so a pending override callback is
        // dropped without being called.
        _state = EnumScriptState.None;
        state_stamp = 0;
        state_set_frame = 0;
        current_animation_trigger = String.Empty;
        aps_leftover_stamp = 0.0f;

        custom_attack = null;

        override_bhv = null;
        override_cb = null;

        var anim = GetComponent<Animator>();
        speed.Reset();
        // Keeps the Animator's playback speed equal to the speed modifier's value on every change.
        speed.SetOnChange((float v) => {
            anim.speed = v;
        });
    }

    public void Purge() {
        Reset();
    }

    public override void OnRelease() {
        Stop();
        Purge();
    }

    public void Init(List<ScriptBase> script) {
        brain.add(Script.MakeSequence(script));
    }

    public void Override(BehaviorTreeNode node, Brain.OnCompleteCb cb = null, GameObject inflictor = null) {
        // The state is set before the new fields are stored, because the setter's clear of a prior
        // override would otherwise wipe the new node and callback.
        state = EnumScriptState.OverrideRunning;
        override_bhv = node;
        override_cb = cb;
        override_inflictor.ptr = inflictor;
    }

    public void OverrideFinish() {
        if (state == EnumScriptState.OverrideRunning) {
            state = EnumScriptState.OverrideFinished;
        }
    }

    private void OverrideClear() {
        override_bhv = null;

        if (override_cb != null) {
            // The callback is nulled before it runs, so a state change made inside it cannot
            // invoke it a second time.
            Brain.OnCompleteCb cb = override_cb;
            override_cb = null;

            cb(brain);
        }
    }
}

}
