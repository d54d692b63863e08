/*
 * Runs whatever override tree the agent's AI currently holds as this node's single child. Each
 * execute swaps the child when the AI's override has changed, and runs it with the override
 * inflictor pushed onto the brain's context stack. deinit ends the override if it is still the
 * active one.
 */
using System;
using UnityEngine;

namespace game {
    /// <summary>
    /// Выполняет оверрайдовое дерево
    /// </summary>
    public class Node_Script_OverrideNode : SequentialNode {

        public Node_Script_OverrideNode( Script_OverrideNode conf) : base(EnumSequentialPolicy.SEL_RAN_UNIQUE) {
        }

        public static void Register() {
            ScriptRegistrator.Register<Node_Script_OverrideNode, Script_OverrideNode>();
        }

        /// <summary>
        /// Holds the override tree currently attached as the child, or null when none is attached.
        /// </summary>
        private BehaviorTreeNode curr_bhv;

        /// <summary>
        /// Stops the running child before releasing the children so that it can wind down, then
        /// forgets the tree.
        /// </summary>
        private void Finish( UnityEngine.Object agent ) {
            if ( children.Count > 0 ) {
                children[0].stop(agent);
            }
            freeChildren();
            curr_bhv = null;
        }
        
        public override void deinit(UnityEngine.Object agent) {
            if (curr_bhv != null) {
                AI ai = agent.AsComponent<AI>();
                // Only finishes the AI's override when it is still the tree this node is running,
                // so a newer override is left alone.
                if (curr_bhv == ai.override_bhv) {
                    ai.OverrideFinish();
                }
                Finish(agent);
            }
        }

        public override BHS execute( UnityEngine.Object agent ) {
            AI ai = agent.AsComponent<AI>();
            // This is a reference comparison, so a different tree replaces the old one even in the
            // middle of a run.
            if ( curr_bhv != ai.override_bhv ) {
                Finish(agent);
                if ( ai.override_bhv != null ) {
                    children.Add( ai.override_bhv );
                }
                curr_bhv = ai.override_bhv;
            }

            if (curr_bhv != null) {
                Brain.Context c = Brain.context;
                c.inflictor = ai.override_inflictor;
                // The context carrying the override's inflictor is pushed only for the child's run
                // and popped right after.
                Brain.ctx_stack.Push(c);
                BHS res = base.execute(agent);
                Brain.ctx_stack.Pop();
                return res;
            }

            return BHS.FAILURE;
        }
    }

} // namespace Game
