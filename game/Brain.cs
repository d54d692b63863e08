/*
 * Runs a set of behavior-tree nodes side by side on each tick and keeps per-node state for them.
 * Each child has a NodeEnv holding an ID, a completion callback, a memory scope and an inflictor.
 * Around each run or stop of a child, a Context built from that env is pushed on a static stack,
 * so code inside the node can read Brain.context. Finished children are removed, their callback is
 * fired, and they go back to the script pool with their env recycled. Removals requested during
 * execute are queued and carried out after the pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace game
{

    public class Brain : BehaviorTreeInternalNode
    {
        public class NodeEnv
        {
            public int ID = 0;
            public BehaviorTreeNode node;
            public MemoryScope ms;
            public OnCompleteCb cb = null;
            public WeakRef<GameObject> inflictor = new WeakRef<GameObject>(null);
            /// <summary>
            /// Keeps the MemoryScope object and only empties it, so a recycled env reuses it.
            /// </summary>
            public void reset()
            {
                ID = 0;
                node = null;
                if (ms != null) ms.Clear();
                cb = null;
                inflictor.ptr = null;
            }
        }

        public delegate void OnCompleteCb(Brain brain);

        public struct Context
        {
            public WeakRef<GameObject> inflictor;
            public MemoryScope ms;
            public Context(NodeEnv env)
            {
                inflictor = env.inflictor;
                ms = env.ms;
            }
        }

        /// <summary>
        /// Static and shared by every Brain. A context is present only while a child is being run
        /// or stopped, and Peek on an empty stack throws.
        /// </summary>
        public static Stack <Context> ctx_stack = new Stack<Context>(16);
        public static Context context { get{ return ctx_stack.Peek(); } }

        List<NodeEnv> envs = new List<NodeEnv>();

        /// <summary>
        /// True during the execute pass, when deletions must be queued so that child indices stay
        /// valid.
        /// </summary>
        bool in_exec;
        public MemoryScope memory = new MemoryScope();
        [NonSerialized]
        public int take_snapshots = 0;

        public void reset(UnityEngine.Object agent)
        {
            stop(agent);
            memory.Clear();
            pending_removed.Clear();
            in_exec = false;
        }

        public void add(BehaviorTreeNode node, OnCompleteCb cb = null, GameObject inflictor = null, int ID=0)
        {
            // Adding a node that already has an env reuses that env, so its ID, callback and
            // inflictor are overwritten.
            children.Add(node);
            var env = ensureEnv(node);
            env.ID = ID;
            env.cb = cb;
            env.inflictor.ptr = inflictor;
        }

        public bool isRunning(int ID)
        {
            // ID 0 never counts as running, because envs with ID 0 are never matched.
            var env = findEnvByID(ID);
            return (env != null);
        }

        public void del(BehaviorTreeNode node, UnityEngine.Object agent)
        {
            int idx = children.IndexOf(node);
            if (idx == -1) return;
            doDel(node, agent);
        }

        public void delByID(int ID, UnityEngine.Object agent)
        {
            var env = findEnvByID(ID);
            if (env != null)
                doDel(env.node, agent);
        }

        List<BehaviorTreeNode> pending_removed = new List<BehaviorTreeNode>();
        public bool has_pending_removed{
            get { return pending_removed.Count > 0; }
        }
        void doDel(BehaviorTreeNode node, UnityEngine.Object agent)
        {
            int idx = children.IndexOf(node);
            if (idx == -1)
                return;
            
            // During execute the node is queued only once. It stays in children, and runAt skips
            // it until the pass ends.
            if (in_exec)
            {
                if (pending_removed.IndexOf(node) == -1)
                    pending_removed.Add(node);
            }
            else
            {
                // Stop runs with the node's own context pushed. The callback comes after the
                // removal. The node is freed only if it is no longer in children, for example when
                // it was added twice or re-added by the callback.
                var env = findEnv(node);
                ctx_stack.Push(new Context(env));
                node.stop(agent);
                snapshot(agent);
                children.RemoveAt(idx);
                if (env != null && env.cb != null)
                    env.cb(this);
                if (children.IndexOf(node) == -1)
                {
                    Script.PoolFree(node);
                    freeEnv(node);
                }
                ctx_stack.Pop();
            }
        }

        public int count()
        {
            return children.Count;
        }

        public bool empty()
        {
            return count() == 0;
        }

        public BehaviorTreeNode at(int idx)
        {
            return children[idx];
        }

        public override void init(UnityEngine.Object agent){}
        public override BHS execute(UnityEngine.Object agent)
        {
            in_exec = true;
            // Count is read on every step, so nodes added during the pass run in the same pass.
            for (int i = 0; i < children.Count; ++i)
            {
                runAt(agent, i);
            }
            in_exec = false;

            snapshot(agent);

            // Queued deletions run after in_exec is cleared, so doDel now removes them instead of
            // queuing them again.
            for(int i = 0;i < pending_removed.Count;++i)
                doDel(pending_removed[i], agent);
            pending_removed.Clear();

            // The brain itself never finishes; finished children just leave the list.
            return BHS.RUNNING;
        }

        public override void stop(UnityEngine.Object agent)
        {
            // Walks from the end so immediate removals don't shift nodes not yet visited. During
            // execute, each node is only queued.
            int i = children.Count;
            while (i-- > 0)
            {
                var node = children[i];
                doDel(node, agent);
            }
        }

        void runAt(UnityEngine.Object agent, int idx)
        {
            var node = children[idx];
            if (pending_removed.Count > 0 && pending_removed.Contains(node))
                return;
            var env = findEnv(node);
            ctx_stack.Push(new Context(env));
            var res = node.run(agent);
            ctx_stack.Pop();
            // Any result other than RUNNING ends the node. Inside execute the removal is queued;
            // from runNode it happens at once.
            if (BHS.RUNNING != res)
                doDel(node, agent);
        }

        public void runNode(UnityEngine.Object agent, BehaviorTreeNode node)
        {
            int idx = children.IndexOf(node);
            runAt(agent, idx);
            snapshot(agent);
        }

        NodeEnv findEnv(BehaviorTreeNode node)
        {
            foreach(var env in envs)
                if (env.node == node)
                    return env;
            return null;
        }

        NodeEnv findEnvByID(int ID)
        {
            foreach (var env in envs)
                if (env.node != null && env.ID!=0 && env.ID == ID)
                    return env;
            return null;
        }

        NodeEnv ensureEnv(BehaviorTreeNode node)
        {
            var env = findEnv(node);
            if (env != null)
                return env;
            // Reuses a freed env before growing the list. Each new env gets its own MemoryScope.
            for (int i = 0; i < envs.Count; ++i)
            {
                var e = envs[i];
                if (e.node == null)
                {
                    e.node = node;
                    envs[i] = e;
                    return e;
                }
            }
            envs.Add(new NodeEnv{node = node, ms = new MemoryScope()});
            return envs[envs.Count - 1];
        }

        void freeEnv(BehaviorTreeNode node)
        {
            var env = findEnv(node);
            if (env != null)
                env.reset();
        }

        void snapshot(UnityEngine.Object agent)
        {
        }
    }
}
