using UnityEngine;

namespace game {
	/// <summary>
	/// Draw order for the isometric view: each frame the object's renderers get a sorting order
	/// from its ground position, so what stands nearer the camera (lower x + z) draws over what
	/// stands behind it.
	/// </summary>
	public class Iso : MonoBehaviour {
		public const float ORDER_PER_UNIT = 100f;

		void LateUpdate() {
			Vector3 p = transform.position;
			int order = -Mathf.RoundToInt((p.x + p.z) * ORDER_PER_UNIT);
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			for (int i = 0; i < renderers.Length; ++i)
				renderers[i].sortingOrder = order;
		}
	}
}
