/*
 * Resolves conf.obj and enables both its renderer and its collider when conf.show is positive, or
 * disables them otherwise. When the object has no renderer or collider of its own, the first one
 * found in its children is used. Only a missing object makes the node fail.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_ShowObject : ScriptNode<Script_ShowObject> {

	public Node_Script_ShowObject() {
	}

	override public BHS execute(UnityEngine.Object agent) {
		GameObject go = ObjectSearchRef.Resolve(conf.obj);
		if (go == null) {
			return BHS.FAILURE;
		}

		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer == null) {
			renderer = go.GetComponentInChildren<Renderer>();
		}
		if (renderer != null) {
			renderer.enabled = (conf.show > 0);
		}

		Collider collider = go.GetComponent<Collider>();
		if (collider == null) {
			collider = go.GetComponentInChildren<Collider>();
		}
		if (collider != null) {
			collider.enabled = (conf.show > 0);
		}

		return BHS.SUCCESS;
	}

}

} // namespace game
