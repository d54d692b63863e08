using UnityEngine;

namespace game
{
	/// <summary>
	/// The location's ground, baked into one piece while the location is entered and unbaked on
	/// leaving. With no renderer behind the engine stand-in, baking only keeps its state.
	/// </summary>
	public class GroundBake : MonoBehaviour
	{
		public bool baked { get; private set; }

		public void Bake()
		{
			baked = true;
		}

		public void Unbake()
		{
			baked = false;
		}
	}
}
