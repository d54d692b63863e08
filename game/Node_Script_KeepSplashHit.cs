/*
 * Applies a splash hit every frame around a position, damaging each matching unit at most once per
 * run and counting the hits. defer stores that count in the agent's memory under hits_counter_var.
 * Between frames the hit is repeated at points interpolated from the previous position, so a
 * moving area also checks the ground it crossed. init resets the counter, the affected list and
 * the first-run flag and plays the attack sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class Node_Script_KeepSplashHit : ScriptNode<Script_KeepSplashHit>
	{
		public uint ability_id;

		int get_hit_counter = 0;
		Vector3 last_pos;
		/// <summary>
		/// Units already hit during this run, held weakly and matched by the unit they point to.
		/// </summary>
		List<WeakRef<Unit>> affected = new List<WeakRef<Unit>>();
		/// <summary>
		/// The first execute has no previous position to interpolate from.
		/// </summary>
		bool first_run = true;

		public override void init( UnityEngine.Object agent )
		{
			Transform transform = agent.AsComponent<Transform>();
			Sound.Play( transform.gameObject, transform.position, conf.sfx.attack );

			get_hit_counter = 0;
			affected.Clear();
			first_run = true;
		}

		public override void defer( UnityEngine.Object agent )
		{
			Memory memory = agent.AsComponent<Memory>();
			memory.Set( ( VarName )conf.hits_counter_var, get_hit_counter );
		}

		public override void deinit( UnityEngine.Object agent )
		{
			// Clears the counter and the affected list; the count reaches memory only through
			// defer.
			get_hit_counter = 0;
			affected.Clear();
		}

		public override BHS execute( UnityEngine.Object agent )
		{
			GameObject go = agent as GameObject;
			Transform t = agent.AsComponent<Transform>();
			Vector3 target_pos = Vector3.zero;
			Quaternion target_rotation = t.rotation;

			// An undefined pos falls back to the agent's own position.
			if( conf.pos.type != PosUtils.TypeValue.Undefined )
			{
				PosUtils.Apply( conf.pos, t, ref target_pos );
			}
			else
			{
				target_pos = t.position;
			}

			if( first_run )
				first_run = false;
			else
			{
				float delta = Time.deltaTime;
				float fixed_delta = Time.fixedDeltaTime;
				// Sub-steps walk back from the current position. With deltaTime 0.05 and fixed
				// 0.02, hits land at lerp factors 0.6 and 0.2, then the final hit below uses the
				// current position.
				while( delta > fixed_delta )
				{
					delta -= fixed_delta;
					DoHit( go, Vector3.Lerp( last_pos, target_pos, delta / Time.deltaTime ), target_rotation, t.forward );
				}
			}

			DoHit( go, target_pos, target_rotation, t.forward );

			last_pos = target_pos;
			return BHS.RUNNING;
		}

		void DoHit( GameObject go, Vector3 target_pos, Quaternion target_rot, Vector3 forward )
		{
			Unit u = go.AsComponent<Unit>();
			const int imunity_limit = 2;

			HList<Unit> targets = ScriptUtils.GetUnitsByMatcher( u, conf.matcher );
			for( int i = 0; i < targets.Count; i++ )
			{
				Unit target = targets[ i ];

				if( IsInAffected( target ) )
					continue;

				// With radius 0 or less there is no spatial test, and every matched unit not yet
				// hit is hit.
				if( conf.radius > 0 )
				{
					// width selects a rectangle; a sector of 360 or more selects a plain circle;
					// any other sector selects a cone along forward.
					if( conf.width > 0 )
					{
						if( Combat.IsAttackRectangleOk( target_pos, forward, conf.width, conf.radius, target.combat ) == false )
							continue;
					}
					else if( conf.sector >= 360 )
					{

						if( Combat.IsAttackDistanceOk( target_pos, conf.radius, 0, target.combat ) == false )
							continue;
					}
					else
						if( Combat.IsAttackSectorOk( target_pos, forward, conf.radius, 0, conf.sector, target.combat ) == false )
							continue;
				}

				// Recorded and counted before the hit is built, so the counter already includes
				// this unit.
				affected.Add( new WeakRef<Unit>( target ) );
				++get_hit_counter;

				ConfRange damage; GameObject attacker = null;
				// With use_attack 0, the flat damage is used, scaled only by a positive
				// multiplier, and the agent object is the attacker. Otherwise the unit's fresh
				// attack value is multiplied and the flat damage added.
				if( conf.use_attack == 0 )
				{
					damage = conf.damage;
					float multiply = conf.multiply_damage;
					if( multiply > 0 ) damage = damage.Multiply( multiply );
					attacker = go;
				}
				else
				{
					attacker = u.gameObject;
					damage = u.NewAttack().value.Multiply( conf.multiply_damage );
					damage = damage.Add( conf.damage );
				}

				if( ability_id != 0 )
					damage = damage.Multiply( target.combat.GetAbilVulnerability( ability_id ) );

				// Because the counter was raised above, the eighth argument is true from the third
				// unit hit onward.
				HitInfo hit = new HitInfo( conf.hit_type,
					damage,
					attacker,
					conf.knock_down > 0,
					conf.prefab_hit,
					conf.sfx,
					conf.silent == 0, (
					get_hit_counter > imunity_limit ),
					conf.inject_script,
					false,
					conf.inject_force == 1 );
				target.GetHit( hit );
			}
		}

		bool IsInAffected( Unit u )
		{
			for( int i = 0; i < affected.Count; i++ )
			{
				if( affected[ i ].ptr == u )
					return true;
			}

			return false;
		}
	}
}
