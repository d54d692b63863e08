using UnityEngine;

namespace game
{
	/// <summary>
	/// Keeps the object's world rotation as it was when it started (after the node placed it), however its
	/// parent turns (a VFX attached to a unit with keep_rotation).
	/// </summary>
	public class KeepRotation : MonoBehaviour
	{
		Quaternion rotation;

		void Start()
		{
			rotation = transform.rotation;
		}

		void LateUpdate()
		{
			transform.rotation = rotation;
		}
	}
}
