namespace game
{
	/// <summary>
	/// Builds the executor node for one script config (ScriptRegistrator.dict).
	/// </summary>
	public delegate BehaviorTreeNode ScriptCreator(ScriptBase conf);
}
