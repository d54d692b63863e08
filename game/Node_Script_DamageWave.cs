/*
 * Sends an expanding arc of damage from an origin toward a target point. init fixes the geometry,
 * spawns one VFX per ray and computes the damage once. execute then advances the wave in fixed
 * time steps, growing its front radius and hitting each matching on-screen unit inside the swept
 * sector at most once. The wave ends after it has covered the full distance and then stayed for
 * stay_time. deinit removes manual ray effects and clears the per-run lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class Node_Script_DamageWave : ScriptNode<Script_DamageWave>
	{
		public struct VisualRay
		{
			public VFX vfx;
		}

		/// <summary>
		/// Damage range computed once in init from the unit's attack and reused for every hit.
		/// </summary>
		ConfRange dmg;
		/// <summary>
		/// Remaining travel time; it goes negative during the stay phase.
		/// </summary>
		float ttl;
		Vector3 origin_pos;
		Vector3 direction;
		/// <summary>
		/// Current front radius of the wave, grown by move_speed times the step for each fixed
		/// step.
		/// </summary>
		float radius;
		float distance;
		/// <summary>
		/// When nonzero, each hit is scaled by the target's vulnerability to this ability.
		/// </summary>
		public uint ability_id;

		List<VisualRay> rays = new List<VisualRay>();
		/// <summary>
		/// Units already damaged by this wave, so each one is hit once per run.
		/// </summary>
		List<Unit> hit_units = new List<Unit>();

		public override void init( UnityEngine.Object agent )
		{
			Unit u = agent.AsComponent<Unit>();
			Transform uTransform = u.transform;

			PosUtils.Apply( conf.origin, uTransform, ref origin_pos );
			Vector3 target_pos = Vector3.zero;
			PosUtils.Apply( conf.target, uTransform, ref target_pos );
			hit_units.Clear();

			radius = 0f;
			// Direction is flattened to the XZ plane after normalising; distance below still uses
			// the full 3D offset.
			direction = ( target_pos - origin_pos ).normalized;
			direction.y = 0f;
			distance = ( target_pos - origin_pos ).magnitude;

			// Travel time: for example, distance 10 at move_speed 5 gives 2 seconds before the
			// stay phase starts.
			ttl = distance / conf.move_speed;

			// Angle between neighbouring rays: sector 90, offset 10 and 5 rays give (90-10)/4 = 20
			// degrees. A single ray uses 0 so there is no division by zero.
			float sector = conf.rays != 1 ? ( conf.sector - conf.rays_sector_offset ) / ( float )( conf.rays - 1 ) : 0;
			float rays_angle = Mathf.Atan2( direction.z, direction.x ) * Mathf.Rad2Deg;

			// Rays start half the spread before the wave direction, so the example above places
			// them at -40, -20, 0, 20 and 40 degrees around it.
			float start_angle = rays_angle - ( conf.sector - conf.rays_sector_offset ) * 0.5f;

			for( int i = 0; i < conf.rays; ++i )
			{
				float angle = Mathf.Deg2Rad * ( start_angle + i * sector );

				// A point one unit out along this ray's angle, used only to aim the effect.
				Vector3 ray_tip_pos = origin_pos + new Vector3( Mathf.Cos( angle ), 0f, Mathf.Sin( angle ) );

				VisualRay ray = new VisualRay();

				// instantiate prefabs for the rays
				VFX vfx = VFX.Create( conf.prefab_ray );
				vfx.manual = conf.rays_manual == 1;
				vfx.ttl = conf.rays_ttl;
				vfx.Transform( ( Transform vt ) =>
				{
					vt.position = origin_pos;
					vt.LookAt( ray_tip_pos );
				} );

				ray.vfx = vfx;

				rays.Add( ray );
			}

			Sound.Play( uTransform.gameObject, uTransform.position, conf.sfx.attack );

			AttackInfo attack = u.NewAttack();
			// Damage is the attack value times multiply_damage plus the flat damage, fixed here
			// for the whole wave.
			dmg = attack.value.Multiply( conf.multiply_damage );
			dmg = dmg.Add( conf.damage );

			// Resets the fixed-step accumulator so leftover time from an earlier run is not
			// replayed.
			time_accum = 0;
		}

		public override void deinit( UnityEngine.Object agent )
		{
			for( int i = 0; i < rays.Count; i++ )
			{
				VisualRay ray = rays[ i ];
				// Only effects flagged manual are removed here; the others are not touched.
				if( ray.vfx.manual )
					VFX.Remove( ray.vfx );
			}
			rays.Clear();
			hit_units.Clear();
		}

		float time_accum;

		public override BHS execute( UnityEngine.Object agent )
		{
			// Frame time is banked and spent in fixed_delta slices, and any remainder is kept for
			// the next frame. For example, 0.05 s banked with 0.02 s steps runs two steps and
			// keeps 0.01 s.
			time_accum += Time.deltaTime;
			float fixed_delta = Time.fixedDeltaTime;

			BHS status;

			while( time_accum >= fixed_delta )
			{
				status = FixedExecute( agent, fixed_delta );
				// A finished step ends the node at once without consuming its slice.
				if( status != BHS.RUNNING )
					return status;

				time_accum -= fixed_delta;
			}

			return BHS.RUNNING;
		}

		BHS FixedExecute( UnityEngine.Object agent, float dt )
		{
			Unit unit = agent.AsComponent<Unit>();
			Transform transform = agent.AsComponent<Transform>();
			bool isStaying = false;

			// After the travel time the wave stays in place until ttl has gone stay_time below
			// zero, then it succeeds.
			if( ttl <= 0f )
			{
				if( ttl + conf.stay_time <= 0 )
					return BHS.SUCCESS;
				else
					isStaying = true;
			}
			ttl -= dt;

			// update forward postion of vfx on the rays
			if( !isStaying )
			{
				float fps = conf.move_speed * dt;
				radius += fps;

				for( int i = 0; i < rays.Count; i++ )
				{
					VisualRay ray = rays[ i ];
					Transform rayTransform = ray.vfx.transform;
					rayTransform.position += rayTransform.forward * fps;
				}
			}
			else
				radius = distance;

			// Until the front reaches min_radius, hits use min_radius as reach, no inner bound and
			// min_sector as the arc.
			bool use_minRadius = conf.min_radius > 0f && radius < conf.min_radius;
			float radius_min = use_minRadius ? conf.min_radius : radius;
			// Otherwise, with front_width set, only a band behind the front is hit: a radius of 6
			// with front_width 2 passes 6 and 4. Without front_width the inner bound is 0.
			float radius_max = use_minRadius ? 0f : ( conf.front_width > 0 ? Mathf.Max( radius - conf.front_width, 0f ) : 0f );
			float calc_sector = use_minRadius ? conf.min_sector : conf.sector;

			WorldCamera wcam = G.self.wcamera;

			HList<Unit> targets = ScriptUtils.GetUnitsByMatcher( unit, conf.matcher );
			for( int i = 0; i < targets.Count; i++ )
			{
				Unit target = targets[ i ];
				if( hit_units.Contains( target ) )
					continue;

				// Units that are not at least partly in the camera view are skipped.
				if( wcam.IsPartiallyInBounds( target ) == false )
					continue;

				if( !Combat.IsAttackSectorOk( origin_pos, direction, radius_min, radius_max, calc_sector, target.combat ) )
					continue;

				hit_units.Add( target );

				ConfRange calc_dmg = dmg;
				if( ability_id != 0 )
					calc_dmg = calc_dmg.Multiply( target.combat.GetAbilVulnerability( ability_id ) );

				target.GetHit( new HitInfo
				( conf.hit_type
				, calc_dmg
				, transform.gameObject
				, conf.knock_down != 0
				, conf.prefab_hit
				, conf.sfx
				, conf.silent == 0
				, false
				, conf.hit_script
				, false
				, false
				) );
			}

			return BHS.RUNNING;
		}
	}
}
