/*
 * Leaf script nodes: timers that return RUNNING until a time or frame condition holds, checks that
 * turn the agent's AI state or Unit into SUCCESS or FAILURE, and actions that change state or fade
 * a unit out. Each derives from ScriptNode<C>, whose inherited Register finds the class as
 * game.Node_ plus the config name, so the class name must match its config. init resets per-run
 * state, and execute is polled until it stops returning RUNNING.
 */
using UnityEngine;
using game;

namespace game {
	public class Node_Script_Wait: ScriptNode<Script_Wait> {
		float total_time;
		float timer_sec;
		public override void init (UnityEngine.Object agent) {
			total_time = GetTotalTime();
			timer_sec = 0;
		}
		public override BHS execute (UnityEngine.Object agent) {
			timer_sec += Time.deltaTime;
			return timer_sec >= total_time ? BHS.SUCCESS : BHS.RUNNING;
		}
		/// <summary>
		/// ms wins over sec, e.g. ms 1500 gives 1.5 seconds whatever sec holds. With neither
		/// positive, the first execute already succeeds.
		/// </summary>
		float GetTotalTime() {
			if (conf.ms > 0)
				return conf.ms / 1000f;
			if (conf.sec > 0)
				return conf.sec;
			return 0;
		}
		public override string inspect(UnityEngine.Object agent) {
			return "(" + timer_sec + " / " + total_time + ")";
		}
	}
	public class Node_Script_WaitNextFrame: ScriptNode<Script_WaitNextFrame> {
		bool first_frame = true;
		public override void init (UnityEngine.Object agent) {
			first_frame = true;
		}
		/// <summary>
		/// Returns RUNNING on the first tick after init and SUCCESS on the next.
		/// </summary>
		public override BHS execute (UnityEngine.Object agent) {
			if (first_frame) {
				first_frame = false;
				return BHS.RUNNING;
			}
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_WaitRandom: ScriptNode<Script_WaitRandom> {
		float total_time;
		float timer_sec;
		public override void init (UnityEngine.Object agent) {
			// The int overload of Random.Range excludes max, so 500 to 1000 ms yields 0.5 to 0.999
			// seconds.
			total_time = UnityEngine.Random.Range((int)conf.range_ms.min, (int)conf.range_ms.max) / 1000f;
			timer_sec = 0;
		}
		public override BHS execute (UnityEngine.Object agent) {
			timer_sec += Time.deltaTime;
			return timer_sec >= total_time ? BHS.SUCCESS : BHS.RUNNING;
		}
		public override string inspect(UnityEngine.Object agent) {
			return "(" + timer_sec + " / " + total_time + ")";
		}
	}
	public class Node_Script_WaitFrame: ScriptNode<Script_WaitFrame> {
		int frame;
		public override void init (UnityEngine.Object agent) {
			frame = Time.frameCount;
		}
		public override BHS execute (UnityEngine.Object agent) {
			// Succeeds when the current frame is the one right after init, e.g. init on frame 100
			// and execute on frame 101.
			return frame + 1 != Time.frameCount ? BHS.RUNNING : BHS.SUCCESS;
		}
	}
	public class Node_Script_StateChanged: ScriptNode<Script_StateChanged> {
		/// <summary>
		/// -1 is a sentinel for no state recorded yet. init captures the AI state only while the
		/// sentinel is present, so a re-init without deinit keeps comparing against the last state
		/// seen.
		/// </summary>
		EnumScriptState last_state = (EnumScriptState)(-1);
		EnumScriptState prev_state = (EnumScriptState)(-1);
		public override void init (UnityEngine.Object agent) {
			var ai = agent.AsComponent<AI>();
			if (last_state == (EnumScriptState)(-1)) {
				last_state = ai.state;
			}
		}
		public override void deinit (UnityEngine.Object agent) {
			last_state = (EnumScriptState)(-1);
		}
		/// <summary>
		/// Example: init sees A, and the node returns RUNNING while the state stays A. Once it is
		/// B, it records A -&gt; B and succeeds, and a later run waits for a change away from B.
		/// </summary>
		public override BHS execute (UnityEngine.Object agent) {
			var ai = agent.AsComponent<AI>();
			if (ai.state == last_state) {
				return BHS.RUNNING;
			}
			prev_state = last_state;
			last_state = ai.state;
			return BHS.SUCCESS;
		}
		public override string inspect(UnityEngine.Object agent) {
			return "(" + prev_state + " -> " + last_state + ")";
		}
	}
	public class Node_Script_StateIs: ScriptNode<Script_StateIs> {
		public override BHS execute (Object agent) {
			var ai = agent.AsComponent<AI>();
			if (ai.state == conf.state) {
				ai.state_set_frame = 0;
				return BHS.SUCCESS;
			}
			return BHS.FAILURE;
		}
		public override string inspect(UnityEngine.Object agent) {
			return "(" + conf.state + ")";
		}
	}
	public class Node_Script_StateSet: ScriptNode<Script_StateSet> {
		public override BHS execute (Object agent) {
			var ai = agent.AsComponent<AI>();
			// provided 0 sets the state unconditionally; otherwise the state changes only when the
			// current state equals provided. Both cases succeed.
			if (conf.provided == 0 || conf.provided == ai.state) {
				ai.state = conf.state;
			}
			return BHS.SUCCESS;
		}
		public override string inspect(UnityEngine.Object agent) {
			return "(" + conf.state + " provided " + conf.provided + ")";
		}
	}
	public class Node_Script_IsUnit: ScriptNode<Script_IsUnit> {
		public override BHS execute (Object agent) {
			var go = agent as GameObject;
			if (go == null || go.GetComponent<Unit>() == null) {
				return BHS.FAILURE;
			}
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_IsStuck: ScriptNode<Script_IsStuck> {
		public override BHS execute (Object agent) {
			var unit = agent.AsComponent<Unit>();
			if (!unit.IsStuck())
				return BHS.FAILURE;
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_ResetIsStuck: ScriptNode<Script_ResetIsStuck> {
		/// <summary>
		/// Acts only in init; the inherited execute returns SUCCESS.
		/// </summary>
		public override void init (Object agent) {
			var unit = agent.AsComponent<Unit>();
			unit.ResetIsStuck();
		}
	}
	public class Node_Script_IsTapped: ScriptNode<Script_IsTapped> {
		public override BHS execute (Object agent) {
			var unit = agent.AsComponent<Unit>();
			if (!unit.IsTapped()) {
				return BHS.FAILURE;
			}
			return BHS.SUCCESS;
		}
	}
	public class Node_Script_UnitDie: ScriptNode<Script_UnitDie> {
		float alpha = 1f;
		public override void init (Object agent) {
			alpha = 1f;
		}
		public override BHS execute (Object agent) {
			var unit = agent.AsComponent<Unit>();
			// Alpha drops by deltaTime/duration per tick, e.g. duration 2 at 60 frames per second
			// takes about 120 ticks to reach zero. With duration 0 the unit is marked dead on the
			// first tick.
			if (conf.duration > 0 && alpha > 0f) {
				alpha -= Time.deltaTime / conf.duration;
				unit.SetAlpha(alpha);
				return BHS.RUNNING;
			}
			unit.is_dead = true;
			return BHS.SUCCESS;
		}
	}
}
