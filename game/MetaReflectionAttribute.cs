namespace game
{
	/// <summary>Marks a record class as one that tools may inspect by reflection.</summary>
	[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct)]
	public class MetaReflectionAttribute : System.Attribute
	{
	}
}
