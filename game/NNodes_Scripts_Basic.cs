/*
 * Behaviour-tree nodes that move and turn units, manage their goal position and adjust health.
 * Movement forms a chain: a goal stored on the unit is turned into a path request by
 * UnitGoalPos2NavPath, which waits for the seeker's answer and rejects long detours through
 * out-of-bounds points. UnitFollowNavPath then walks nav_path waypoint by waypoint, and its deinit
 * releases the path and zeroes the Speed parameter. The turning nodes share the unit's turn layer:
 * its weight is raised while a turn is underway and reset to 0 when they finish. Positions come
 * from PosUtils, and a failed lookup usually makes a node skip its work instead of failing.
 */
using UnityEngine;

namespace game {
	public class Node_Script_UnitGoalPosChanged : ScriptNode<Script_UnitGoalPosChanged> {
		Vector3 last_pos;

		public override void init(Object agent) {
			Unit unit = agent.AsComponent<Unit>();
			// The goal is snapshotted at init; execute stays RUNNING until it differs, using
			// Unity's approximate Vector3 equality.
			last_pos = unit.goal_pos.Get();
		}

		public override BHS execute(Object agent) {
			Unit unit = agent.AsComponent<Unit>();

			if (unit.goal_pos.Get() == last_pos) {
				return BHS.RUNNING;
			}

			return BHS.SUCCESS;
		}
	}

	public class Node_Script_TurnTo : ScriptNode<Script_TurnTo> {
		/// <summary>
		/// A weak reference lets execute succeed and deinit skip if the subject is destroyed
		/// mid-turn.
		/// </summary>
		WeakRef<Unit> wsubj = new WeakRef<Unit>(null);

		public override void init(Object agent) {
			GameObject obj = TargetUtils.Resolve(conf.subject, agent as GameObject);

			Unit subj = obj.GetComponent<Unit>();
			if (subj.proto.turn_layer != -1) {
				subj.anim.SetLayerWeight(subj.proto.turn_layer, 0.0f);
			}
			wsubj.ptr = subj;
		}


		public override void deinit(Object agent) {
			Unit subj = wsubj.ptr;
			if (subj != null && subj.proto.turn_layer != -1) {
				subj.anim.SetLayerWeight(subj.proto.turn_layer, 0.0f);
			}
		}

		public override BHS execute(Object agent) {
			Unit subj = wsubj.ptr;
			if (subj == null) {
				return BHS.SUCCESS;
			}

			float dt = Time.deltaTime;

			// A position target takes precedence over a rotation target; the turn speed is the AI
			// speed multiplier times the proto's turn speed per second.
			if (conf.pos.type != ConfPos.EType.BrokenDontUseIt) {
				Vector3 pos = Vector3.zero;

				if (!PosUtils.TryApply(conf.pos, agent.AsComponent<Transform>(), ref pos)) {
					return BHS.SUCCESS; // ignore it -- warning will already be logged by PosUtils
				}

				Vector3 dir = pos - subj.transform.position;

				// A positive result means the subject is within angle_threshold, which ends the
				// node.
				if (RotationUtils.RotateTowards(subj, dir, dt, subj.ai.speed.Get() * subj.proto.turn_speed_per_sec, conf.angle_threshold) > 0) {
					return BHS.SUCCESS;
				}
			} else if (conf.rot.type != ConfRot.EType.BrokenDontUseIt) {
				Quaternion rot = RotationUtils.Apply(conf.rot, agent.AsComponent<Transform>());

				if (RotationUtils.Rotate(subj, rot, dt, subj.ai.speed.Get() * subj.proto.turn_speed_per_sec, conf.angle_threshold) > 0) {
					return BHS.SUCCESS;
				}
			}

			// done with initiation of turn
			if (subj.proto.turn_layer != -1) {
				// Reached only while still turning, or when neither target is configured, in which
				// case the node runs indefinitely with the layer weighted.
				subj.anim.SetLayerWeight(subj.proto.turn_layer, subj.proto.turn_weight);
			}

			return BHS.RUNNING;
		}
	}

	public class Node_Script_KeepLookingAt : ScriptNode<Script_KeepLookingAt> {
		/// <summary>
		/// Counts consecutive frames where RotateTowards returned 1; any other result resets it.
		/// </summary>
		int frames_without_turning = 0;

		public override void init(Object agent) {
			frames_without_turning = 0;
		}

		public override void deinit(Object agent) {
			Unit subj = agent.AsComponent<Unit>();

			if (subj.proto.turn_layer != -1) {
				subj.anim.SetLayerWeight(subj.proto.turn_layer, 0.0f);
			}
		}

		public override BHS execute(Object agent) {
			Unit subj = agent.AsComponent<Unit>();

			Vector3 pos = Vector3.zero;
			if (!PosUtils.TryApply(conf.pos, subj.transform, ref pos)) {
				// An unresolvable position keeps the node running rather than ending it.
				return BHS.RUNNING; // ignore it -- position changed or something
			}

			Vector3 dir = pos - subj.transform.position;

			// Unlike TurnTo, the turn speed comes from conf rather than the unit's proto.
			int rc = RotationUtils.RotateTowards(subj, dir, Time.deltaTime, subj.ai.speed.Get() * conf.turn_speed_per_sec, conf.angle_threshold);
			if (rc == 1) {
				frames_without_turning++;
			} else {
				frames_without_turning = 0;
			}

			if (subj.proto.turn_layer != -1) {
				// The turn layer stays weighted until more than 5 frames pass in a row with result
				// 1; on the 6th such frame the weight drops to 0.
				float weight = frames_without_turning <= 5 ? subj.proto.turn_weight : 0f;
				subj.anim.SetLayerWeight(subj.proto.turn_layer, weight);
			}

			return BHS.RUNNING;
		}
	}

	public class Node_Script_TurnToNow : ScriptNode<Script_TurnToNow> {
		public override BHS execute(Object agent) {
			Transform tx = agent.AsComponent<Transform>();

			if (conf.pos.type != ConfPos.EType.BrokenDontUseIt) {
				Vector3 pos = Vector3.zero;
				if (!PosUtils.TryApply(conf.pos, agent.AsComponent<Transform>(), ref pos)) {
					return BHS.SUCCESS; // ignore it
				}

				tx.TurnTo(pos);
			} else if (conf.rot.type != ConfRot.EType.BrokenDontUseIt) {
				Quaternion rot = RotationUtils.Apply(conf.rot, tx);

				tx.rotation = rot;
			}

			return BHS.SUCCESS;
		}
	}

	public class Node_Script_KeepTranslating : ScriptNode<Script_KeepTranslating> {
		Vector3 origin;
		float distance;

		public override void init(Object agent) {
			Transform tx = agent.AsComponent<Transform>();
			// Only the origin is fixed; the offset is applied along the current rotation each
			// tick, so turning the unit swings the target.
			origin = tx.position;
			distance = conf.distance;
		}

		public override BHS execute(Object agent) {
			Unit unit = agent.AsComponent<Unit>();
			Transform tx = unit.transform;

			if (conf.type == EnumTranslate.Forward) {
				// Forward: with distance 2 and param 0.5, the target is 1 unit along the current
				// forward from the origin; the memory values must unbox as float.
				float param = (float)unit.memory.Get(conf.param_var);
				Vector3 target = origin + tx.forward * distance * param;
				unit.MoveToPos(target);
			} else if (conf.type == EnumTranslate.XZ) {
				float param_x = (float)unit.memory.Get(conf.param_var);
				float param_z = (float)unit.memory.Get(conf.param_var2);
				Vector3 target = origin + tx.rotation * new Vector3(param_x, 0f, param_z);
				unit.MoveToPos(target);
			} else if (conf.type == EnumTranslate.YZ) {
				float param_y = (float)unit.memory.Get(conf.param_var);
				float param_z = (float)unit.memory.Get(conf.param_var2);
				Vector3 target = origin + tx.rotation * new Vector3(0f, param_y, param_z);
				unit.MoveToPos(target);
			}

			// Never completes by itself; an unknown type leaves the unit in place.
			return BHS.RUNNING;
		}
	}

	public class Node_Script_HasGoalPos : ScriptNode<Script_HasGoalPos> {
		public override BHS execute(Object agent) {
			Unit u = agent.AsComponent<Unit>();
			return u.HasGoPos() ? BHS.SUCCESS : BHS.FAILURE;
		}
	}

	public class Node_Script_UnsetGoalPos : ScriptNode<Script_UnsetGoalPos> {
		public override void init(Object agent) {
			Unit u = agent.AsComponent<Unit>();
			u.UnsetGoPos();
		}
	}

	public class Node_Script_UnitGoalPos2NavPath : ScriptNode<Script_UnitGoalPos2NavPath> {
		public override void init(Object agent) {
			Unit u = agent.AsComponent<Unit>();
			// Without a goal no path is requested, and execute then fails.
			if (u.goal_pos.Empty()) {
				return;
			}

			u.nav_path.Set(u.seeker.StartPath(u.transform.position, u.goal_pos.Get()));

			// instantly update AStarPathfinder ###HACK[optimization]
			G.self.astar.Update();
		}

		public override void deinit(Object agent) {
			Unit u = agent.AsComponent<Unit>();
			// The goal is consumed when the node ends, whatever the result.
			u.goal_pos.Unset();
		}

		public override BHS execute(Object agent) {
			Unit u = agent.AsComponent<Unit>();

			if (u.goal_pos.Empty()) {
				return BHS.FAILURE;
			}

			if (!u.nav_path.IsValid()) {
				return BHS.FAILURE;
			}

			// The path request completes asynchronously, so the node waits here until the seeker
			// returns a result.
			if (!u.nav_path.IsReturned()) {
				return BHS.RUNNING;
			}

			if (!CheckNavPath(u)) {
				return BHS.FAILURE;
			}

			return BHS.SUCCESS;
		}

		/// <summary>
		/// The ratio of walked path length to straight distance above which a path through
		/// out-of-bounds points is rejected.
		/// </summary>
		const float DIST_MULT_THRESHOLD = 2f; // if dist_path > DIST_MULT_THRESHOLD * dist_aim then we try another way

		bool CheckNavPath(Unit u) {
			if (u.nav_path.Length == 0) {
				return true;
			}

			bool all_in_bounds = true;

			float dist_path = 0f;
			// The length is measured from the unit's own position through every waypoint, while
			// out-of-bounds points are flagged along the way.
			Vector3 prev = u.transform.position;
			for (int i = 0; i < u.nav_path.Length; ++i) {
				Vector3 curr = u.nav_path[i];
				dist_path += (curr - prev).magnitude;
				prev = curr;

				if (!G.self.wcamera.IsInBounds(curr)) {
					all_in_bounds = false;
				}
			}
			if (!all_in_bounds) {
				// Paths 25 long between endpoints 10 apart give 2.5, above 2, so they are
				// rejected; paths fully inside the camera bounds are never checked.
				float dist_aim = (u.nav_path[0] - u.nav_path[u.nav_path.Length - 1]).magnitude;
				if (dist_path / dist_aim > DIST_MULT_THRESHOLD) {
					return false;
				}
			}

			return true;
		}
	}

	public class Node_Script_UnitFollowNavPath : ScriptNode<Script_UnitFollowNavPath> {
		enum MovementError {
			ERROR,
			GOING,
			REACHED
		};

		/// <summary>
		/// Kept only for inspect output.
		/// </summary>
		PathState last_state;
		/// <summary>
		/// NegativeInfinity marks that no speed tweak is currently applied.
		/// </summary>
		float move_tweak;
		/// <summary>
		/// Once movement has started, the IsReturned wait is skipped.
		/// </summary>
		bool was_running;
		/// <summary>
		/// Accumulates time during which the path has fewer than two points.
		/// </summary>
		float incomplete_path_timer;

		public override void init(Object agent) {
			move_tweak = float.NegativeInfinity;
			was_running = false;
			incomplete_path_timer = 0f;
		}

		public override void deinit(Object agent) {
			Unit u = agent.AsComponent<Unit>();

			// Stops the walk animation, forces a GUO refresh at the final position and gives the
			// path back.
			u.anim.SetFloat("Speed", 0.0f);
			u.nav_guo.UpdateGUO(force:true);
			u.nav_path.Release();

			if (move_tweak != float.NegativeInfinity) {
				u.ai.speed.UnTweak(move_tweak);
			}
		}

		public override BHS execute(Object agent) {
			Unit u = agent.AsComponent<Unit>();

			if (!u.flags.is_mobile.Yes()) {
				return BHS.SUCCESS; // e.g. for ANPC that is still active
			}

			float tweak = u.combat.move_speed_tweak.Get();
			// The previous tweak is removed before the new one is applied, so only one tweak from
			// this node is active at a time.
			if (move_tweak != tweak) {
				if (move_tweak != float.NegativeInfinity) {
					u.ai.speed.UnTweak(move_tweak);
				}
				move_tweak = tweak;
				u.ai.speed.Tweak(move_tweak);
			}
			last_state = u.nav_path.GetState();
			if (!was_running && !u.nav_path.IsReturned()) {
				return BHS.RUNNING;
			}

			if (!u.nav_path.IsValid()) {
				return BHS.FAILURE;
			}

			float dt = Time.deltaTime;

            // Move returns false both on arrival and after the short-path timeout, so both end as
            // SUCCESS.
            if (!Move(u, dt)) {
				return BHS.SUCCESS;
			}

			if (u.IsStuck()) {
				return BHS.FAILURE;
			}

			if (u.proto.move_speed_controls_animator == 1u) {
				u.anim.SetFloat("Speed", u.proto.move_speed_per_sec);
			} else {
				u.anim.SetFloat("Speed", 1f);
			}

			was_running = true;

			return BHS.RUNNING;
		}

		public override string inspect(Object agent) {
			Unit u = agent.AsComponent<Unit>();

			if (u.nav_path.IsReturned()) {
				return "(" + last_state + " : " + u.nav_path.pathIndex + "/" + u.nav_path.Length + ")";
			} else {
				return "(" + last_state + ")";
			}
		}

		bool Move(Unit u, float dt) {
			Vector3 dir = Vector3.zero, vec = Vector3.zero, dest_point = Vector3.zero;
			MovementError err = CalculateMovement(u, dt, ref vec, ref dir, ref dest_point);

			// Rotation is applied on every call, including the arrival frame.
			RotationUtils.RotateTowards(u, vec, dt, u.ai.speed.Get() * u.proto.turn_speed_per_sec);

			if (err == MovementError.GOING) {
				if (u.flags.ignore_obstacles.Yes()) {
					// Units ignoring obstacles are translated directly; others go through
					// Unit.Move.
					u.transform.Translate(GetTranslationVector(dir, u, dt));
				} else {
					u.Move(GetTranslationVector(dir, u, dt));
				}
				return true;
			}

			if (err == MovementError.REACHED) {
				// Snaps exactly onto the final waypoint to remove sub-step error.
				u.transform.position = dest_point;
				return false;
			}

			return false;
		}

		Vector3 GetTranslationVector(Vector3 dir, Unit u, float dt) {
			// A unit at 3 units per second with multiplier 1 and dt 0.02 moves 0.06 units along
			// dir.
			return dir * u.proto.move_speed_per_sec * u.ai.speed.Get() * dt;
		}

		MovementError CalculateMovement(Unit u, float dt, ref Vector3 target_vec, ref Vector3 target_dir, ref Vector3 target_pos) {
			// A short path gets up to 0.3 s of accumulated frames with zero movement before it is
			// treated as an error.
			if (u.nav_path.Length < 2) {
				incomplete_path_timer += dt;
				if (incomplete_path_timer > 0.3f) {
					return MovementError.ERROR;
				}
				target_pos = Vector3.zero;
				target_vec = Vector3.zero;
				target_dir = Vector3.zero;

				return MovementError.GOING; // try again shortly
			}
			incomplete_path_timer = 0f;

			// Waypoint 0 is the start point, so walking begins at index 1.
			if (u.nav_path.pathIndex == 0) {
				
				u.nav_path.pathIndex = 1;
			}

			Vector3 curr_pos = u.transform.position;

			target_pos = Vector3.zero;
			while (u.nav_path.pathIndex < u.nav_path.Length) {
				target_pos = u.nav_path[u.nav_path.pathIndex];
				target_vec = target_pos - curr_pos;
				// clamp to horizontal plane: no need to calculate vertical differences
				target_vec.y = 0f;
				target_dir = target_vec.normalized;

				Vector3 next_pos = curr_pos + GetTranslationVector(target_dir, u, dt);
				// A waypoint counts as passed if this step would reach or overshoot it, shown by a
				// non-positive dot product, or land within 0.1 units of it (0.01 squared).
				if (Vector3.Dot(target_pos - next_pos, target_vec) <= 0.0f || (target_pos - next_pos).sqrMagnitude <= 0.010f) {
					u.nav_path.pathIndex += 1;
				} else {
					break;
				}
			}

			// Every waypoint was consumed, so the target becomes the last point.
			if (u.nav_path.pathIndex == u.nav_path.Length) {
				target_pos = u.nav_path[u.nav_path.Length - 1];
				return MovementError.REACHED;
			}

			return MovementError.GOING;
		}
	}

	public class Node_Script_UnitKeepMovingGuard : ScriptNode<Script_UnitKeepMovingGuard> {
		uint last_interrupt = 0;

		public override void init(Object agent) {
			Unit u = agent.AsComponent<Unit>();
			last_interrupt = u.interrupt_stamp;
		}

		public override void defer(Object agent) {
			Unit u = agent.AsComponent<Unit>();
			// If the unit was interrupted after init and still has a goal, the walk animation
			// speed is restored to 1.
			if (last_interrupt < u.interrupt_stamp) {
				if (u.HasGoPos()) {
					u.anim.SetFloat("Speed", 1f);
				}
			}
		}
	}

	public class Node_Script_MoveTo : ScriptNode<Script_MoveTo> {
		Unit subj = null;

		public override void init(Object agent) {
			Transform tx = agent.AsComponent<Transform>();
			GameObject obj = TargetUtils.Resolve(conf.subject, tx.gameObject);
			subj = obj.GetComponent<Unit>();
		}

		public override void deinit(Object agent) {
			subj = null;
		}

		public override BHS execute(Object agent) {
			Vector3 currpos = subj.transform.position;

			Vector3 desired_pos = Vector3.zero;
			if (!PosUtils.TryApply(conf.pos, agent.AsComponent<Transform>(), ref desired_pos)) {
				return BHS.SUCCESS; // ignore it
			}

			// The target is resolved anew each tick, and the unit moves toward it at conf.speed
			// units per second.
			Vector3 desireddir = desired_pos - currpos;

			Vector3 movedir = desireddir.normalized * conf.speed;
			Vector3 nextpos = currpos + movedir * Time.deltaTime;
			Vector3 nextdir = desired_pos - nextpos;

			// dot product check whether we passed the destination point
			float dot = Vector3.Dot(nextdir, desireddir);
			// With 0.3 units left, speed 5 and dt 0.1, the 0.5 step overshoots, the dot product
			// turns negative and the unit is placed exactly on the target.
			if (dot <= 0.0f) {
				// With ignore_obstacles at 0 the move goes through MoveToPos; otherwise the
				// transform is set directly.
				if (conf.ignore_obstacles == 0u) {
					subj.MoveToPos(desired_pos);
				} else {
					subj.transform.position = desired_pos;
				}
				return BHS.SUCCESS;
			}

			if (conf.ignore_obstacles == 0u) {
				subj.MoveToPos(nextpos);
			} else {
				subj.transform.position = nextpos;
			}
			return BHS.RUNNING;
		}
	}

	public class Node_Script_MoveToNow : ScriptNode<Script_MoveToNow> {
		public override void init(Object agent) {
			Transform tx = agent.AsComponent<Transform>();
			GameObject obj = TargetUtils.Resolve(conf.subject, tx.gameObject);
			Unit subj = obj.GetComponent<Unit>();

			Vector3 pos = Vector3.zero;
			if (!PosUtils.TryApply(conf.pos, tx, ref pos)) {
				return; // ignore it
			}

			if (conf.ignore_obstacles == 0u) {
				subj.MoveToPos(pos);
			} else {
				subj.transform.position = pos;
			}
		}
	}

	public class Node_Script_GetGoalPos : ScriptNode<Script_GetGoalPos> {
		public override void init(Object agent) {
			Unit u = agent.AsComponent<Unit>();

			u.memory.Set(conf.var, u.goal_pos.Get());
		}
	}

	public class Node_Script_SetGoalPos : ScriptNode<Script_SetGoalPos> {
		public override void init(Object agent) {
			Unit u = agent.AsComponent<Unit>();

			// The position is resolved relative to the unit's own transform.
			Vector3 pos = PosUtils.Apply(conf.pos, u.transform);

			u.SetGoPos(pos);
		}
	}

	public class Node_Script_ChangeTransform : ScriptNode<Script_ChangeTransform> {
		public override void init(Object agent) {
			Transform tx = agent.AsComponent<Transform>();
			// Both calls work in local space, so the translation uses the orientation from before
			// the rotation.
			tx.Translate(conf.translate.x, conf.translate.y, conf.translate.z);
			tx.Rotate(conf.rotate.x, conf.rotate.y, conf.rotate.z);
		}
	}

	public class Node_Script_UnitHeal : ScriptNode<Script_UnitHeal> {
		public override BHS execute(Object agent) {
			Unit subj = agent.AsComponent<Unit>();
			subj.combat.Heal(conf.health);
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_MaxHP : ScriptNode<Script_MaxHP> {
		public override BHS execute(Object agent) {
			Unit subj = agent.AsComponent<Unit>();
			subj.combat.MaxHP();

			return BHS.SUCCESS;
		}
	}
}
