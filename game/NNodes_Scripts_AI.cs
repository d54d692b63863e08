/*
 * Behaviour-tree nodes that toggle components and child objects, copy a child's transform into the
 * agent's Memory, play or stop sounds and music, and drive the agent's Animator. Each node reads
 * its settings from conf and reports SUCCESS, FAILURE or RUNNING to the tree. The animation nodes
 * coordinate through the agent's current_animation_trigger: PlayAnim sets it, CancelAnim clears
 * it, AnimIsBeingPlayed reads it, and a waiting PlayAnim fails once another trigger replaces it.
 * Stateful nodes capture values in init, compare them in execute and drop them in deinit.
 */
using UnityEngine;

namespace game {
	public class Node_Script_EnableComponent : ScriptNode<Script_EnableComponent> {
		public override BHS execute(Object agent) {
			GameObject obj = TargetUtils.Resolve(conf.target, agent as GameObject);

			// Only exactly 1 enables; any other stored value disables.
			bool enable = conf.enable == 1u;

			// A non-empty path moves the lookup to a child before the component is fetched by
			// name.
			if (conf.path.Length > 0) {
				obj = obj.FindChild(conf.path);
			}

			Component comp = obj.GetComponent(conf.name);

			// Behaviour and Renderer are separate branches of Component, so each needs its own
			// cast; any other type, or no component at all, is left unchanged and still reports
			// SUCCESS.
			if (comp as Behaviour != null) {
				(comp as Behaviour).enabled = enable;
			} else if (comp as Renderer != null) {
				(comp as Renderer).enabled = enable;
			}

			return BHS.SUCCESS;
		}
	}

	public class Node_Script_GetChildTransform : ScriptNode<Script_GetChildTransform> {
		public override BHS execute(Object agent) {
			GameObject obj = TargetUtils.Resolve(conf.target, agent as GameObject);

			GameObject res_obj = null;

			if (conf.recurse == 1u) {
				res_obj = obj.GetChildRecursive(conf.path);
			} else {
				res_obj = obj.GetChild(conf.path);
			}

			Memory mem = agent.AsComponent<Memory>();

			// Each output is written only when its variable name is set; position is world-space,
			// scale is local, and rotation is stored as a Vector4.
			if (!conf.var_pos.IsEmpty()) {
				mem.Set(conf.var_pos, res_obj.transform.position);
			}
			if (!conf.var_rot.IsEmpty()) {
				mem.Set(conf.var_rot, res_obj.transform.rotation.ToVector4());
			}
			if (!conf.var_scl.IsEmpty()) {
				mem.Set(conf.var_scl, res_obj.transform.localScale);
			}

			return BHS.SUCCESS;
		}
	}

	public class Node_Script_EnableWeaponChild : ScriptNode<Script_EnableWeaponChild> {
		public override BHS execute(Object agent) {
			Equipment equipment = agent.AsComponent<Equipment>();

			// Any non-zero is_shield picks the shield slot; a missing slot or a missing child is a
			// silent SUCCESS.
			EquipmentSlot es = conf.is_shield != 0u ? equipment.GetShieldSlot() : equipment.GetWeaponSlot();
			if (es == null) {
				return BHS.SUCCESS;
			}

			GameObject go = es.obj.FindChild(conf.path);
			if (go == null) {
				return BHS.SUCCESS;
			}

			// Existing particles are cleared before reactivation so re-enabled effects do not
			// reappear with leftover particles.
			if (conf.enable == 1u) {
				go.ForeachComponentR<ParticleSystem>(delegate(Component c) { (c as ParticleSystem).Clear(); });
			}

			go.SetActive(conf.enable == 1u);

			return BHS.SUCCESS;
		}
	}

	public class Node_Script_EnableAmbientSound : ScriptNode<Script_EnableAmbientSound> {
		public override BHS execute(Object agent) {
			if (G.self.curr_loc != null) {
				G.self.curr_loc.EnableAmbientSound(conf.enable == 1u);
			}
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_SoundPlay : ScriptNode<Script_SoundPlay> {
		public override BHS execute(Object agent) {
			Vector3 pos2d = Vector3.zero;
			// When the position is unused or cannot be resolved, pos2d stays at Vector3.zero and
			// the sound still plays.
			if (conf.pos.type != ConfPos.EType.BrokenDontUseIt && !PosUtils.TryApply(conf.pos, agent.AsComponent<Transform>(), ref pos2d)) {
				// PosUtils already does the logging
			}

			// World plays an event at a point, Self plays on the agent's own object; any other
			// source plays nothing.
			if (conf.source == EnumClipSource.World) {
				Sound.Event(conf.sound, pos2d);
			} else if (conf.source == EnumClipSource.Self) {
				Sound.Play(agent as GameObject, pos2d, conf.sound);
			}
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_SoundStop : ScriptNode<Script_SoundStop> {
		public override BHS execute(Object agent) {
			GameObject src = SoundUtils.ResolveSource(conf.source, agent);
			if (src != null) {
				Sound.Stop(src, conf.sound);
			}
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_MusicPlay : ScriptNode<Script_MusicPlay> {
		public override BHS execute(Object agent) {
			Sound.PlayMusic(conf.clip);
			return BHS.SUCCESS;
		}
	}

	public class Node_Script_PlayAnim : ScriptNode<Script_PlayAnim> {
		/// <summary>
		/// Cached in init and nulled in deinit; execute relies on init having run first.
		/// </summary>
		Animator anim = null;
		BaseAI ai = null;

		/// <summary>
		/// -1 means the Animator has not consumed the trigger yet; afterwards it holds the layer 0
		/// state hash seen at that moment.
		/// </summary>
		int curr_anim_hash = -1;
		string trigger = string.Empty;

		float timer = 0;

		public override void init(Object agent) {
			anim = agent.AsComponent<Animator>();
			ai = agent.AsComponent<BaseAI>();

			anim.logWarnings = false;

			// A pending Cancel from an earlier CancelAnim is cleared so it is not consumed after
			// the new trigger.
			if (anim.GetBool("Cancel")) {
				anim.SetBool("Cancel", false);
			}

			curr_anim_hash = -1;

			// A named action takes precedence over a raw trigger; if both are empty, trigger keeps
			// its value from the previous run.
			if (conf.action.Length > 0) {
				ConfScriptAction a = ai.GetComponent<ScriptActions>().GetAction(conf.action);
				trigger = a.trigger;
			} else if (conf.trigger.Length > 0) {
				trigger = conf.trigger;
			}

			anim.SetTrigger(trigger);
			ai.current_animation_trigger = trigger;

			timer = 0;
		}

		public override void deinit(Object agent) {
			// The bool is cleared only if this node's trigger is still current, so a newer
			// animation started by another node is not reset.
			if (conf.mode == EnumAnimMode.WaitUntilStateChange && ai.current_animation_trigger == trigger) {
				anim.SetBool(ai.current_animation_trigger, false);
				ai.current_animation_trigger = string.Empty;
			}

			anim = null;
			ai = null;
		}

		public override BHS execute(Object agent) {
			timer += Time.deltaTime;

			if (conf.mode == EnumAnimMode.DontWait) {
				return BHS.SUCCESS;
			}

			// Trigger "Attack" stays true until the Animator consumes it; on the first frame it
			// reads false, the current state hash is recorded.
			if (curr_anim_hash == -1) {
				// not started yet
				if (!anim.GetBool(trigger)) {
					curr_anim_hash = anim.GetCurrentAnimatorStateInfo(0).nameHash;
				}
			} else if (curr_anim_hash != -1) {
				int next_hash = anim.GetCurrentAnimatorStateInfo(0).nameHash;

				// Only this mode can finish: FAILURE if another node replaced the trigger, SUCCESS
				// once layer 0 leaves the recorded state. Other modes stay RUNNING.
				if (conf.mode == EnumAnimMode.WaitUntilStateChange) {
					if (ai.current_animation_trigger != trigger) {
						return BHS.FAILURE;
					}
					if (next_hash != curr_anim_hash) {
						return BHS.SUCCESS;
					}
				}
			}

			return BHS.RUNNING;
		}

		public override string inspect(Object agent) {
			Animator anim = agent.AsComponent<Animator>();
			AI ai = agent.AsComponent<AI>();

			if (conf.mode == EnumAnimMode.WaitUntilStateChange) {
				return "(" + trigger + " vs " + ai.current_animation_trigger + ", hash " + curr_anim_hash + " vs " + anim.GetCurrentAnimatorStateInfo(0).nameHash + ")";
			} else {
				return "(" + trigger + ")";
			}
		}
	}

	public class Node_Script_CancelAnim : ScriptNode<Script_CancelAnim> {
		public override void init(Object agent) {
			Animator anim = agent.AsComponent<Animator>();
			AI ai = agent.AsComponent<AI>();

			// A still-pending trigger bool is cleared and the tracking is emptied before Cancel
			// fires, so waiting PlayAnim nodes see the change and fail.
			if (ai.current_animation_trigger.Length > 0) {
				if (anim.GetBool(ai.current_animation_trigger)) {
					anim.SetBool(ai.current_animation_trigger, false);
				}
				ai.current_animation_trigger = string.Empty;
			}

			anim.SetTrigger("Cancel");
		}

		public override void deinit(Object agent) {
			// Resets Cancel when waiting so it is not left pending if the node is aborted before
			// the Animator consumes it.
			if (conf.wait == 1u) {
				Animator anim = agent.AsComponent<Animator>();
				anim.SetBool("Cancel", false);
			}
		}

		public override BHS execute(Object agent) {
			if (conf.wait == 0u) {
				return BHS.SUCCESS;
			}

			Animator anim = agent.AsComponent<Animator>();

			// RUNNING lasts only until the Animator consumes the Cancel trigger.
			if (!anim.GetBool("Cancel")) {
				return BHS.SUCCESS;
			}

			return BHS.RUNNING;
		}
	}

	public class Node_Script_SetAnimLayerWeight : ScriptNode<Script_SetAnimLayerWeight> {
		int idx;
		float start_time;
		float start_weight;

		public override void init(Object agent) {
			Animator anim = agent.AsComponent<Animator>();
			idx = anim.GetLayerIdx(conf.layer);

			if (idx == -1) {
				D.Warn("Script.SetAnimLayerWeight: {0} layer {1} not found", anim.name, conf.layer);
			}

			// The start weight is sampled once so execute interpolates linearly from it to the
			// target.
			start_time = Time.time;
			start_weight = anim.GetLayerWeight(idx);
		}

		public override BHS execute(Object agent) {
			if (idx == -1) {
				return BHS.SUCCESS;
			}

			Animator anim = agent.AsComponent<Animator>();

			// With start 0, target 1 and time 0.5, at 0.25 s t = 0.5 and the weight is 0.5; a time
			// of 0 or less jumps straight to the target on the first tick.
			float t = 1f;
			if (conf.time > 0f) {
				t = Mathf.Clamp01((Time.time - start_time) / conf.time);
			}

			float weight = Mathf.Lerp(start_weight, conf.weight, t);
			anim.SetLayerWeight(idx, weight);

			// Clamp01 returns exactly 1 once the duration has elapsed, so this comparison ends the
			// node.
			return t != 1f ? BHS.RUNNING : BHS.SUCCESS;
		}
	}

	public class Node_Script_AnimIsBeingPlayed : ScriptNode<Script_AnimIsBeingPlayed> {
		AI ai;
		string trigger;

		public override void init(Object agent) {
			ai = agent.AsComponent<AI>();

			if (conf.action.Length > 0) {
				ConfScriptAction a = agent.AsComponent<ScriptActions>().GetAction(conf.action);
				trigger = a.trigger;
			} else {
				trigger = conf.trigger;
			}
		}

		public override void deinit(Object agent) {
			ai = null;
		}

		public override BHS execute(Object agent) {
			// An empty trigger turns this into a check for whether any tracked animation is
			// playing.
			if (trigger.Length > 0) {
				return ai.current_animation_trigger == trigger ? BHS.SUCCESS : BHS.FAILURE;
			} else {
				return ai.current_animation_trigger.Length > 0 ? BHS.SUCCESS : BHS.FAILURE;
			}
		}
	}

	public class Node_Script_EnsureSameWeapon : ScriptNode<Script_EnsureSameWeapon> {
		int prev_weapon;

		public override void init(Object agent) {
			// The stamp is captured at init and acts as a guard: RUNNING while it is unchanged.
			prev_weapon = agent.AsComponent<CombatUnit>().weapon_change_stamp;
		}

		public override void deinit(Object agent) {
			prev_weapon = 0;
		}

		public override BHS execute(Object agent) {
			int current_weapon = agent.AsComponent<CombatUnit>().weapon_change_stamp;
			// A zero stamp at either point fails without cancelling; a changed stamp cancels the
			// animation and fails.
			if (prev_weapon == 0 || current_weapon == 0) {
				return BHS.FAILURE;
			} else if (current_weapon == prev_weapon) {
				return BHS.RUNNING;
			}

			agent.AsComponent<Animator>().SetTrigger("Cancel");

			return BHS.FAILURE;
		}
	}
}
