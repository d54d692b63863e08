using UnityEngine;

namespace game
{
	/// <summary>
	/// A path laid out in a scene: its points in world space, in order (the ControlledByScript
	/// nodes walk them and loop back to the first).
	/// </summary>
	public class PolyTool : MonoBehaviour
	{
		public Vector3[] points = new Vector3[0];
	}
}
