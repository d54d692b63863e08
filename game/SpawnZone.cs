using UnityEngine;

namespace game
{
	/// <summary>
	/// A box on the ground, centred on its object, where units spawn at random points.
	/// </summary>
	public class SpawnZone : MonoBehaviour
	{
		public Vector3 size = new Vector3(4f, 0f, 4f);

		public Vector3 RandomPos()
		{
			Vector3 half = size * 0.5f;
			Vector3 local = new Vector3(Random.Range(-half.x, half.x), 0f, Random.Range(-half.z, half.z));
			return transform.position + transform.rotation * local;
		}
	}
}
