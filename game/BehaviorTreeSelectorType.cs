namespace game
{
	/// <summary>
	/// Named only by the BTSELECTOR aliases of UnitFindTarget and Node_Script_ProjectileFire; no code reads a value.
	/// </summary>
	public enum BehaviorTreeSelectorType
	{
	}
}
