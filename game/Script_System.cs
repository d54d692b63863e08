/*
 * Script nodes for debugging and for list values in the agent's Memory. Each finishes in a single
 * execute, and only ArrayGet returns FAILURE, when the index is past the end of the list.
 */
using System.Collections.Generic;
using UnityEngine;
using game;

namespace game {
	public class Node_Script_Debug: ScriptNode<Script_Debug> {
		public override BHS execute (Object agent) {
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_Error: ScriptNode<Script_Error> {
		public override BHS execute (Object agent) {
			Log.Error("SCRIPT:" + conf.msg);
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_DebugBreak: ScriptNode<Script_DebugBreak> {
		public override BHS execute (Object agent) {
			// Debug.Break pauses the editor.
			Debug.Break();
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_DebugRay: ScriptNode<Script_DebugRay> {
		public override BHS execute (Object agent) {
			var memory = agent.AsComponent<Memory>();
			// The ray starts at the Memory component's position, uses the vector stored under
			// conf.var as direction and length, and stays visible for conf.ttl seconds.
			Debug.DrawRay(memory.transform.position, memory.Get(conf.var).v3, Color.white, conf.ttl);
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_ArrayGet: ScriptNode<Script_ArrayGet> {
		public override BHS execute (Object agent) {
			var memory = agent.AsComponent<Memory>();
			var list = memory.Get(conf.arr).a;
			Error.Verify(list != null);
			if (list.Count <= conf.idx) {
				return BHS.FAILURE;
			}
			memory.Set(conf.var, list[conf.idx]);
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_ArraySet: ScriptNode<Script_ArraySet> {
		public override BHS execute (Object agent) {
			var memory = agent.AsComponent<Memory>();
			var list = (List<DynVal>)memory.GetOr(conf.arr);
			if (list == null) {
				list = new List<DynVal>();
				memory.Set(conf.arr, list);
			}
			// vals take precedence over strs. If both are empty, an existing list is left as it
			// is, and a missing one is still created empty.
			if (conf.vals.Count > 0) {
				list.Clear();
				for(int i = 0; i < conf.vals.Count; ++i) {
					list.Add(conf.vals[i]);
				}
			} else if (conf.strs.Count > 0) {
				list.Clear();
				for(int i = 0; i < conf.strs.Count; ++i) {
					list.Add(conf.strs[i]);
				}
			}
			return BHS.SUCCESS;
		}
	}
}
