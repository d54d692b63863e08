/*
 * Leaf nodes that ignore the agent and return one fixed status on every execute: running, success
 * or failure. Their init, deinit and defer hooks do nothing, so they hold no per-agent state and
 * fit anywhere a fixed outcome is needed.
 */
using UnityEngine;

namespace game
{
public class AlwaysRunning : BehaviorTreeNode
{
    public AlwaysRunning()
        : base () { }
    /// <summary>
    /// Never reports completion on its own, so a parent waiting on it stays in progress.
    /// </summary>
    public override BHS execute(UnityEngine.Object agent)
    {
        return BHS.RUNNING;
    }
    public override void init(UnityEngine.Object agent) {}
    public override void deinit(UnityEngine.Object agent) { }
    public override void defer(UnityEngine.Object agent) {}
}

public class AlwaysSuccess : BehaviorTreeNode
{
    public AlwaysSuccess()
        : base() { }
    public override BHS execute(UnityEngine.Object agent)
    {
        return BHS.SUCCESS;
    }
    public override void init(UnityEngine.Object agent) { }
    public override void deinit(UnityEngine.Object agent) { }
    public override void defer(UnityEngine.Object agent) { }
}

public class AlwaysFailure : BehaviorTreeNode
{
    public AlwaysFailure()
        : base() { }
    public override BHS execute(UnityEngine.Object agent)
    {
        return BHS.FAILURE;
    }
    public override void init(UnityEngine.Object agent) { }
    public override void deinit(UnityEngine.Object agent) { }
    public override void defer(UnityEngine.Object agent) { }
}

}
