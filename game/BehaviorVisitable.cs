/*
 * What a BehaviorVisitor can walk: accept hands it the visitor.
 */
namespace game
{
	public interface BehaviorVisitable
	{
		void accept(BehaviorVisitor v);
	}
}
