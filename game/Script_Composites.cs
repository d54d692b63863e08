/*
 * Wraps each generic composite and constant behavior-tree node so it can be built from a script
 * config. Each constructor builds its children with Script.Make in config order, so a nested
 * config tree becomes a node tree recursively. Each static Register binds the config type's name
 * to that constructor, and RegisterAll picks these classes up because their names start with
 * Node_Script.
 */
using UnityEngine;
using game;

namespace game {
	public class Node_Script_SEQ: SequentialNode {
		public Node_Script_SEQ(Script_SEQ conf) {
			// Children keep their list order in the sequence; an empty list gives a sequence with
			// no children.
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		/// <summary>
		/// Register&lt;T,C&gt; only stores a factory; the constructor is looked up each time Make
		/// builds a Script_SEQ node.
		/// </summary>
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_SEQ, Script_SEQ>();
		}
	}
	public class Node_Script_EACH : EachNode {
		public Node_Script_EACH(Script_EACH conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_EACH, Script_EACH>();
		}
	}
	public class Node_Script_PARAL_ANY: ParallelNode {
		/// <summary>
		/// The SUCCEED_ON_ONE policy is the only difference from Node_Script_PARAL_ALL below, which
		/// passes SUCCEED_ON_ALL.
		/// </summary>
		public Node_Script_PARAL_ANY(Script_PARAL_ANY conf): base(BhvPolicy.SUCCEED_ON_ONE) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_PARAL_ANY, Script_PARAL_ANY>();
		}
	}
	public class Node_Script_PARAL_ALL : ParallelNode {
		public Node_Script_PARAL_ALL(Script_PARAL_ALL conf): base(BhvPolicy.SUCCEED_ON_ALL) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_PARAL_ALL, Script_PARAL_ALL>();
		}
	}
	public class Node_Script_WHILE: WhileNode {
		public Node_Script_WHILE(Script_WHILE conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_WHILE, Script_WHILE>();
		}
	}
	public class Node_Script_MONITOR_FAILURE : MonitorFailureNode {
		/// <summary>
		/// Passes BHS.FAILURE to the base; Node_Script_MONITOR_FAILURE_ below is the same node
		/// built with BHS.SUCCESS.
		/// </summary>
		public Node_Script_MONITOR_FAILURE(Script_MONITOR_FAILURE conf): base(BHS.FAILURE) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_MONITOR_FAILURE, Script_MONITOR_FAILURE>();
		}
	}
	public class Node_Script_MONITOR_FAILURE_: MonitorFailureNode {
		public Node_Script_MONITOR_FAILURE_(Script_MONITOR_FAILURE_ conf): base(BHS.SUCCESS) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_MONITOR_FAILURE_, Script_MONITOR_FAILURE_>();
		}
	}
	public class Node_Script_FOREVER: ForeverNode {
		public Node_Script_FOREVER(Script_FOREVER conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_FOREVER, Script_FOREVER>();
		}
	}
	public class Node_Script_PRIO: PriorityNode {
		public Node_Script_PRIO(Script_PRIO conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_PRIO, Script_PRIO>();
		}
	}
	public class Node_Script_SWITCH: SwitchNode {
		public Node_Script_SWITCH(Script_SWITCH conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_SWITCH, Script_SWITCH>();
		}
	}
	public class Node_Script_MONITOR_SUCCESS: MonitorSuccessNode {
		public Node_Script_MONITOR_SUCCESS(Script_MONITOR_SUCCESS conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_MONITOR_SUCCESS, Script_MONITOR_SUCCESS>();
		}
	}
	public class Node_Script_NOT: InvertNode {
		/// <summary>
		/// Uses the same loop as the other composites, so every child in the config is added to the
		/// invert node.
		/// </summary>
		public Node_Script_NOT(Script_NOT conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_NOT, Script_NOT>();
		}
	}
	public class Node_Script_DEFER: DEFER_Node {
		public Node_Script_DEFER(Script_DEFER conf) {
			for(int i = 0; i < conf.children.Count; ++i) {
				this.addChild(Script.Make(conf.children[i]));
			}
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_DEFER, Script_DEFER>();
		}
	}
	public class Node_Script_SUCCESS: AlwaysSuccess {
		/// <summary>
		/// The config is unused, but the factory looks up a constructor that takes exactly
		/// Script_SUCCESS, so the parameter has to stay.
		/// </summary>
		public Node_Script_SUCCESS(Script_SUCCESS conf) {
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_SUCCESS, Script_SUCCESS>();
		}
	}
	public class Node_Script_FAILURE: AlwaysFailure {
		/// <summary>
		/// The parameter stays for the same constructor lookup as in Node_Script_SUCCESS.
		/// </summary>
		public Node_Script_FAILURE(Script_FAILURE conf) {
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_FAILURE, Script_FAILURE>();
		}
	}
	public class Node_Script_RUNNING: AlwaysRunning {
		/// <summary>
		/// The parameter stays for the same constructor lookup as in Node_Script_SUCCESS.
		/// </summary>
		public Node_Script_RUNNING(Script_RUNNING conf) {
		}
		public static void Register() {
			ScriptRegistrator.Register<Node_Script_RUNNING, Script_RUNNING>();
		}
	}
}
