/*
 * Holds a list of named action configs for a game object and finds one by id with a linear scan.
 * Lookups before Init or after release, and unknown ids, fail Error.Verify and return null.
 */
using System.Collections.Generic;
using UnityEngine;
using game;

namespace game {
	public class ScriptActions: MonoBehaviour, IReleasable, IReusable {
		List<ConfScriptAction> actions;

		public void Purge() {
			actions = null;
		}
		public void OnRelease() {
			Purge();
		}

		public void Init(List<ConfScriptAction> actions_) {
			actions = actions_;
		}
		public ConfScriptAction GetAction(string name) {
			if (actions == null) {
				Error.Verify(false, "script actions list is null");
				return null;
			}
			for(int i = 0; i < actions.Count; ++i) {
				if (actions[i].id == name) {
					return actions[i];
				}
			}
			Error.Verify(false, name);
			return null;
		}
	}
}
