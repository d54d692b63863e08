/*
 * Visits behavior tree nodes while push and pop raise and lower a depth counter. Both visit
 * overloads share one trace step. For each visited node whose status is RUNNING, that step builds
 * a text line of one '+' per current depth followed by the node's type name.
 */
using System.Text;

namespace game {
    public class BrainTraceVisitor : BehaviorVisitor
    {
        int level = 0;

        public BrainTraceVisitor()
        {
        }

        public void push()
        {
            ++level;
        }

        public void pop()
        {
            --level;
        }

        public void visit(BehaviorTreeNode node)
        {
            trace(node);
        }
        public void visit(BehaviorTreeInternalNode node)
        {
            trace(node);
        }

        void trace(BehaviorTreeNode node)
        {
            // Nodes in any other status are skipped, so only running nodes are traced.
            if(node.getStatus() != BH.BHS.RUNNING)
                return;

            StringBuilder b = new StringBuilder();
            for(int i=0; i<level; ++i)
                b.Append('+');

            b.Append(node.GetType().Name);
        }
    }
}
