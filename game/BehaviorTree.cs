/*
 * Defines the abstract nodes of a behavior tree that act on a UnityEngine.Object agent. run drives
 * a node's lifecycle: init on the first run after a reset, execute on every call, and deinit once
 * the status leaves RUNNING. stop tears a node down and returns it to NONE. Internal nodes keep a
 * child list, walk visitors depth-first with push and pop around their children, and stop children
 * in reverse order when they deinit. Decorators forward each phase to their first child.
 */
using UnityEngine;

namespace game
{

public abstract class BehaviorTreeNode : BehaviorVisitable
{
    /// <summary>
    /// NONE means not started or reset by stop; run calls init only in this state.
    /// </summary>
    private BHS currStatus;
    private BHS lastExecuteStatus;

    public BehaviorTreeNode()
        : base()
    {
        currStatus = BHS.NONE;
        lastExecuteStatus = BHS.NONE;
    }

    //****************************************
    // Visitable Method
    //****************************************
    public virtual void accept(BehaviorVisitor v)
    {
        v.visit (this);
    }

    //****************************************
    // Execute Method
    //****************************************
    public BHS run(UnityEngine.Object agent)
    {
        // A finished node keeps its final status rather than NONE, so it is not initialised again
        // until stop resets it.
        if (currStatus == BHS.NONE)
        {
            init(agent);
        }

        lastExecuteStatus = execute(agent);
        currStatus = lastExecuteStatus;

        // Any status other than RUNNING ends the node's run, so its resources are released in the
        // same call.
        if (currStatus != BHS.RUNNING)
        {
            deinit(agent);
        }

        return currStatus;
    }
    public abstract void init(UnityEngine.Object agent);
    public abstract void deinit(UnityEngine.Object agent);
    public abstract BHS execute(UnityEngine.Object agent);
    public abstract void defer(UnityEngine.Object agent);

    //****************************************
    // Other Method
    //****************************************
    public virtual void stop(UnityEngine.Object agent)
    {
        // A finished node was already deinitialised by run, so deinit runs here only for one still
        // RUNNING. defer runs for any node that ran at least once.
        if (currStatus == BHS.RUNNING)
        {
            deinit(agent);
        }
        if (currStatus != BHS.NONE) {
            defer(agent);
        }
        currStatus = BHS.NONE;
    }

    public virtual string inspect(UnityEngine.Object agent) {
        return string.Empty;
    }

    public BHS getStatus()
    {
        return currStatus;
    }

    public BHS getExecuteStatus()
    {
        return lastExecuteStatus;
    }

    /// <summary>
    /// Lets callers tell apart a status produced by this frame's execute from a status merely
    /// carried over.
    /// </summary>
    public void resetExecuteStatus()
    {
        lastExecuteStatus = BHS.NONE;
    }
}

public abstract class BehaviorTreeInternalNode : BehaviorTreeNode
{
    public System.Collections.Generic.List<BehaviorTreeNode> children = new System.Collections.Generic.List<BehaviorTreeNode>();

    public BehaviorTreeInternalNode() : base() { }
    ~BehaviorTreeInternalNode() { }

    //****************************************
    // Visitable Method
    //****************************************
    public override void accept(BehaviorVisitor v)
    {
        // The visitor sees the parent first, then push and pop around its children, which marks
        // the nesting depth.
        v.visit (this);
        v.push ();
        for (int i = 0; i < children.Count; i++)
        {
            children[i].accept (v);
        }
        v.pop ();
    }

    //****************************************
    // Tree Construct Method
    //****************************************
    public virtual BehaviorTreeInternalNode addChild(BehaviorTreeNode newChild)
    {
        // Returns this so calls can chain, as in a.addChild(b).addChild(c).
        children.Add (newChild);
        return this;
    }

    //****************************************
    // Execute Method
    //****************************************

    public override void deinit(UnityEngine.Object agent)
    {
        // Finishing or stopping an internal node stops all its children.
        stopChildren(agent);
    }

    public override void defer(UnityEngine.Object agent)
    {
    }

    //****************************************
    // Other Func Construct Method
    //****************************************
    protected void stopChildren(UnityEngine.Object agent)
    {
        int n = children.Count;
        // Children are stopped from last to first.
        while(n-- > 0)
        {
            children[n].stop(agent);
        }
    }
    protected void freeChildren()
    {

        for (int i = 0; i < children.Count; i++)
        {
            // Each child is handed to Script.PoolFree before the list is emptied.
            Script.PoolFree(children[i]);
        }
        children.Clear();
    }
}

/// <summary>
/// Forwards every phase to children[0]. At least one child must be present, or the first call
/// throws.
/// </summary>
public abstract class BehaviorTreeDecoratorNode : BehaviorTreeInternalNode
{
    protected BehaviorTreeDecoratorNode()
        : base() {}

    public override void init(UnityEngine.Object agent)
    {
        children[0].init (agent);
    }

    public override BHS execute(UnityEngine.Object agent)
    {
        // Calls the child's execute directly rather than its run, so the child's own status fields
        // are not updated.
        return children[0].execute(agent);
    }

    public override void deinit(UnityEngine.Object agent)
    {
        children[0].deinit(agent);
    }
    public override void defer(UnityEngine.Object agent)
    {
        children[0].defer(agent);
    }
}

}
