namespace game
{
	/// <summary>
	/// Walks a behaviour tree: visit for each node, push before an internal node's children, pop after them.
	/// </summary>
	public interface BehaviorVisitor
	{
		void visit(BehaviorTreeNode node);
		void visit(BehaviorTreeInternalNode node);
		void push();
		void pop();
	}
}
