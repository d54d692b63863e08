/*
 * Before its single child initializes, writes computed values into that child's conf object. For
 * each argument it follows a path of field names and list indices by reflection, evaluates the
 * argument against the agent, and stores the result at the end of the path.
 */
using System.Reflection;
using UnityEngine;
using game;

namespace game {
	public class Node_Script_EvalArgs: BehaviorTreeDecoratorNode {
		Script_EvalArgs conf;
		public Node_Script_EvalArgs(Script_EvalArgs conf_) {
			conf = conf_;
			children.Add(Script.Make(conf.target));
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_EvalArgs, Script_EvalArgs>();
		}
		public override void init(UnityEngine.Object agent) {
			var go = agent as GameObject;
			var cnode = children[0];
			for(int i = 0; i < conf.args.Count; ++i) {
				var arg = conf.args[i];
				var field = GetField(cnode, "conf");
				object o = field.GetValue(cnode);
				FieldSetR(go, arg, 0, ref o);
			}
			base.init(agent);
		}
		/// <summary>
		/// Recurses one path element per level and writes each value back on the way out; this is
		/// needed because GetValue returns a boxed copy when a field holds a struct. A list element
		/// is addressed by parsing the path element as an index, e.g. "2" reads arr[2].
		/// </summary>
		void FieldSetR(GameObject go, ConfDynArg arg, int idx, ref object o) {
			if (idx == arg.path.Count) {
				EvalSet(go, arg, ref o);
				return;
			}
			var field_name = arg.path[idx];
			var arr = o as System.Collections.IList;
			if (arr != null) {
				var n = int.Parse(field_name);
				object fo = arr[n];
				FieldSetR(go, arg, idx + 1, ref fo);
				arr[n] = fo;
			} else {
				var field = GetField(o, field_name);

				object fo = field.GetValue(o);
				FieldSetR(go, arg, idx + 1, ref fo);
				field.SetValue(o, fo);
			}
		}
		void EvalSet(GameObject go, ConfDynArg arg, ref object o) {
			var val = EvalSystem.Eval(arg.val, go);
			var t = o.GetType();
			if (t == typeof(string)) {
				string so = val.value.s ?? string.Empty;
				o = so;
			} else if (t.IsPrimitive) {
				// Converts the number to the field's type, e.g. 3.7 becomes 4 in an int field
				// because Convert rounds. Types other than string, primitive or enum keep their
				// value.
				o = System.Convert.ChangeType(val.value.f, t);
			} else if (t.IsEnum) {
				if (val.value.s != null) {
					o = System.Enum.Parse(t, val.value.s);
				} else {
					o = System.Enum.ToObject(t, val.value.i);
				}
			}
		}
		FieldInfo GetField(object o, string name) {
			var t = o.GetType();
			var field = t.GetField(name);
			if (field == null) {
				Error.Verify(false, "'" + t + "' has no field '" + name + "'");
			}
			return field;
		}
	}
}
