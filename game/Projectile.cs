/*
 * A pooled projectile that moves each physics step toward an object or a point, listed in
 * G.self.projectiles. Create reuses an instance and registers it, and Init must then be called
 * with a config before it flies. Hits and misses only set is_dead, and UpdateAll later removes and
 * releases the dead ones. When the target can no longer be targeted, or is reached while pierce
 * remains, the projectile switches to a free target far ahead; trigger contacts with units in the
 * target's party group then hit them until pierce runs out. Static helpers compute a lobbed
 * trajectory in fixed physics steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace game
{
	/// <summary>
	/// GetDest prefers obj over dest, and party filters which units trigger collisions may hit.
	/// </summary>
	public struct ProjectileTarget
	{
		public static readonly int NONE = 0, OBJ = 1, DEST = 2;
		public EnumParty party;
		public GameObject obj;
		public Vector3 dest;
	}

	public class Projectile : EntityRoot, IReleasable, IReusable
	{
		public ProjectileConf conf;
		/// <summary>
		/// Remaining hits: each accepted damaging hit decrements it, and the projectile dies once
		/// it is 0 or less.
		/// </summary>
		public int pierce = 0;
		public bool is_dead;

		public static Projectile Create(String prefab = "")
		{
			Projectile res = Reuse<Projectile>(prefab);
			G.self.projectiles.Add(res);
			return res;
		}

		public static void Remove(Projectile p)
		{
			G.self.projectiles.Remove(p);
			Release(p);
		}

		public void Purge() {}

		/// <summary>
		/// Clears particle systems so a reused instance does not show leftover particles.
		/// </summary>
		public override void OnRelease()
		{
			EntityComponent.Release(iso);
			gameObject.ForeachComponentR<ParticleSystem>(delegate(Component c)
			{
				(c as ParticleSystem).Clear();
			});
			Purge();
		}

		/// <summary>
		/// The rigidbody is made kinematic without gravity because motion comes entirely from
		/// MoveTowards in FixedUpdate. The attack sound plays through the inflictor's Unit.
		/// </summary>
		public void Init(ProjectileConf conf_)
		{
			conf = conf_;
			if (conf.ignore_obj_collide == null)
				conf.ignore_obj_collide = new List<GameObject>();
			is_dead = false;
			if (conf.sfx.attack.clip.Length > 0)
			{
				Unit u = conf.inflictor.ptr.GetComponent<Unit>();
				u.PlayAttackSfx(conf.inflictor.ptr, conf.sfx.attack);
			}
			if (null != rigidbody)
			{
				rigidbody.isKinematic = true;
				rigidbody.useGravity = false;
			}
			this.Transform(delegate(Transform t)
			{
				t.position = conf.start_pos;
				t.rotation = conf.start_rot;
			});
			iso = this.ReuseComponent<Iso>();

			if (conf.anim_trigger != null && conf.anim_trigger.Length > 0)
				GetComponent<Animator>().SetTrigger(conf.anim_trigger);
			pierce = conf.pierce;
		}

		Iso iso;

		/// <summary>
		/// Walks backwards because Remove shrinks the list during the loop.
		/// </summary>
		public static void UpdateAll()
		{
			int i = G.self.projectiles.Count;
			while (i-- > 0)
			{
				Projectile p = G.self.projectiles[i];
				if (!p.is_dead)
					continue;
				Remove(p);
			}
		}

		public static void DestroyAll()
		{
			int i = G.self.projectiles.Count;
			while (i-- > 0)
			{
				Projectile p = G.self.projectiles[i];
				Remove(p);
			}
			G.self.projectiles.Clear();
		}

		float GetDamageMultiplier(Unit u)
		{
			return u.combat.GetAbilVulnerability(conf.ability_id);
		}

		/// <summary>
		/// Damage is scaled by the unit's vulnerability to the ability. The unit is then ignored so
		/// later triggers cannot hit it again. An INVALID hit returns without spending pierce or
		/// killing the projectile. The script-only branch never decrements pierce, so it kills the
		/// projectile only if pierce was already 0 or less.
		/// </summary>
		void HitUnit(Unit u)
		{
			if (!CheckHitAllowed())
				return;

			if (conf.damage_units)
			{
				HitInfo hi = new HitInfo(EnumHit.ATTACK, conf.damage.Multiply(GetDamageMultiplier(u)),
					conf.inflictor.ptr, conf.knock_down, conf.prefab_hit, conf.sfx, true, false, conf.hit_script, conf.force_crit_hit, true);
				DamageInfo di = u.GetHit(hi);
				IgnoreUnit(u.gameObject);
				if (di.status != EnumStatus.INVALID)
					--pierce;
				else
					return;
			}
			else if (conf.hit_script != null && conf.hit_script.Count > 0)
				u.ai.AddUnique(Script.MakeSequence(conf.hit_script), conf.hit_script.GetHashCode(), false, null, conf.inflictor.ptr);
			is_dead = pierce <= 0;
		}

		/// <summary>
		/// Runs the hit script on a new ScriptTarget placed at the point, and the projectile dies
		/// either way.
		/// </summary>
		void HitDest(Vector3 dest)
		{
			if (!CheckHitAllowed())
				return;

			if (conf.hit_script != null && conf.hit_script.Count > 0)
			{
				ScriptTarget target = ScriptTarget.Create();
				target.transform.position = dest;
				BehaviorTreeNode tree = Script.MakeSequence(conf.hit_script);
				target.ai.Add(tree);
			}
			is_dead = true;
		}

		/// <summary>
		/// A hit attempted outside the camera's extra bounds kills the projectile without any
		/// effect.
		/// </summary>
		bool CheckHitAllowed()
		{
			if (!G.self.wcamera.IsInExtraFullBounds(transform.position))
			{
				is_dead = true;
				return false;
			}
			return true;
		}

		public Vector3 GetDest()
		{
			if (conf.target.obj != null)
				return conf.target.obj.GetCharacterCenter();
			return conf.target.dest;
		}

		/// <summary>
		/// The step length is speed times the fixed step, e.g. speed 10 at 0.02 s gives 0.2 units.
		/// Arrival is a squared distance under 0.6, about 0.77 units. If a hit leaves the
		/// projectile alive, it moves on and retargets ahead.
		/// </summary>
		public void FixedUpdate()
		{
			if (is_dead)
				return;
			Vector3 pos = transform.position;
			Vector3 dest = GetDest();
			float delta = conf.speed * Time.fixedDeltaTime;
			Vector3 new_pos = Vector3.MoveTowards(pos, dest, delta);
			Vector3 fwd = new_pos - pos;

			if (HasMissed(new_pos, dest))
			{
				is_dead = true;
				return;
			}

			if (conf.target.obj != null)
			{
				Unit u = conf.target.obj.GetComponent<Unit>();
				if (!u.can_be_target)
					MakeFreeTarget(fwd);
			}

			if (conf.auto_lookat)
				transform.LookAt(new_pos);

			if ((new_pos - dest).sqrMagnitude < 0.6f)
			{
				if (conf.target.obj != null)
				{
					Unit u = conf.target.obj.GetComponent<Unit>();
					if (u != null)
						HitUnit(u);
				}
				else if (conf.collide_mode == EnumProjectileCollideMode.DEST)
				{
					// currently we handle units only, because our iso level is too high, and obstacle are spread pretty far from target
					// while projectile iso collides { iso's are per grid per layer, so next layer wont trigger collision on projectile}
					HitDest(conf.target.dest);
				}
				if (!is_dead)
				{
					transform.position = new_pos;
					MakeFreeTarget(fwd); // hoping next target will be hit
				}
			}
			else
				transform.position = new_pos;
		}

		void IgnoreUnit(GameObject obj)
		{
			if (conf.ignore_obj_collide.IndexOf(obj) == -1)
				conf.ignore_obj_collide.Add(obj);
		}

		/// <summary>
		/// fwd is a single step's displacement, so a 0.2-unit step puts the new point 10 units
		/// ahead. The old target is ignored, and any eligible unit can now be hit.
		/// </summary>
		void MakeFreeTarget(Vector3 fwd)
		{
			conf.collide_mode = EnumProjectileCollideMode.ANYTHING;
			IgnoreUnit(conf.target.obj);
			conf.target.obj = null;
			conf.target.dest = transform.position + 50 * fwd;
		}


		/// <summary>
		/// 900 is 30 squared, so the projectile is lost beyond 30 units from its start or below y =
		/// -2.
		/// </summary>
		bool HasMissed(Vector3 new_pos, Vector3 dest)
		{
			if ((new_pos - conf.start_pos).sqrMagnitude > 900f)
				return true;
			if (new_pos.y < -2f)
				return true;
			return false;
		}

		/// <summary>
		/// Triggers only count in ANYTHING mode, or in OBJ mode once the target unit is dead. The
		/// other collider must be a targetable, non-ignored Unit in the target's party group that
		/// is not the inflictor.
		/// </summary>
		void OnTriggerEnter(Collider other)
		{
			if (is_dead)
				return;
			if (conf.collide_mode == EnumProjectileCollideMode.ANYTHING || 
				(conf.collide_mode == EnumProjectileCollideMode.OBJ && conf.target.obj != null && conf.target.obj.AsComponent<Unit>().is_dead))
			{
				// fwd collider is on root object, due to assumption that projectile is a main collider
				// additionaly, projectile shoot itself due walkthrough ignore rule is incorrect
				if (conf.ignore_obj_collide.IndexOf(other.gameObject) == -1 && 
					other.gameObject != conf.inflictor.ptr && 
					other.GetComponent<Unit>() != null && other.GetComponent<Unit>().can_be_target && 
					Combat.IsPartyGroupMember(conf.target.party, other.GetComponent<Unit>().party))
				{
					HitUnit(other.GetComponent<Unit>());
				}
			}
		}

		/// <summary>
		/// physicsFPS holds the fixed step length in seconds. Gravity adds (n^2 + n) / 2 * g * dt^2
		/// after n steps, the sum of the velocity it gains step by step.
		/// </summary>
		public static Vector3 GetTrajectoryPoint(Vector3 startingPosition, Vector3 initialVelocity, float timestep, float lob, Vector3 gravity)
		{
			float physicsFPS = Time.fixedDeltaTime;
			Vector3 stepVelocity = initialVelocity * physicsFPS;
			Vector3 gravityAccel = gravity * physicsFPS * physicsFPS;
			return startingPosition + timestep * stepVelocity + (timestep * timestep + timestep) * gravityAccel / 2f;
		}

		/// <summary>
		/// Inverts GetTrajectoryPoint for lob seconds' worth of steps: dt 0.02 gives 50 steps per
		/// second, so lob 2 gives 100 steps. b is first the per-step displacement and is then
		/// divided by dt to give a velocity.
		/// </summary>
		public static Vector3 GetTrajectoryVelocity(Vector3 startingPosition, Vector3 targetPosition, float lob, Vector3 gravity)
		{
			float physicsFPS = Time.fixedDeltaTime;
			float physicsFPSInverse = Mathf.Ceil(1f / physicsFPS);
			float numSteps = lob * physicsFPSInverse;
			Vector3 gravityAccel = physicsFPS * physicsFPS * gravity;
			Vector3 targetPos = targetPosition;
			Vector3 startingPos = startingPosition;
			Vector3 b = ((startingPos + (numSteps * numSteps + numSteps) * gravityAccel / 2f) - targetPos) * -1 / numSteps;
			b = b / physicsFPS;
			return b;
		}
	}
}
