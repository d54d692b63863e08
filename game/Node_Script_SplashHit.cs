/*
 * Deals one splash hit around a position and succeeds in the same tick. The number of units hit is
 * stored in the agent's memory under hits_counter_var.
 */
using UnityEngine;

namespace game
{
	public class Node_Script_SplashHit : ScriptNode<Script_SplashHit>
	{
		public uint ability_id;

		public override BHS execute( UnityEngine.Object agent )
		{
			GameObject go = agent as GameObject;
			Unit u = agent.AsComponent<Unit>();
			Transform t = agent.AsComponent<Transform>();
			Vector3 target_pos = Vector3.zero;
			const int imunity_limit = 2;
			int get_hit_counter = 0;

			// An undefined pos means the agent's own position; the attack sound still plays at the
			// agent.
			if( conf.pos.type != PosUtils.TypeValue.Undefined )
			{
				PosUtils.Apply( conf.pos, t, ref target_pos );
			}
			else
			{
				target_pos = t.position;
			}

			Sound.Play( t.gameObject, t.position, conf.sfx.attack );

			HList<Unit> targets = ScriptUtils.GetUnitsByMatcher( u, conf.matcher );
			for( int i = 0; i < targets.Count; i++ )
			{
				Unit target = targets[ i ];
				// width selects a rectangle, a sector of 360 or more a circle, and any other
				// sector a cone along the agent's forward. A radius of 0 or less skips the test,
				// so every matched unit is hit.
				if( conf.radius > 0 )
				{
					if( conf.width > 0 )
					{
						if( Combat.IsAttackRectangleOk( target_pos, t.forward, conf.width, conf.radius, target.combat ) == false )
							continue;
					}
					else if( conf.sector >= 360 )
					{

						if( Combat.IsAttackDistanceOk( target_pos, conf.radius, 0, target.combat ) == false )
							continue;
					}
					else
						if( Combat.IsAttackSectorOk( target_pos, t.forward, conf.radius, 0, conf.sector, target.combat ) == false )
						continue;
				}

				// Counted before the hit is built, so the eighth HitInfo argument is true from the
				// third unit onward.
				++get_hit_counter;
				ConfRange damage;

				// With use_attack 0, the flat damage is used, multiplied only when multiply_damage
				// is positive. Otherwise the unit's fresh attack value is multiplied by
				// multiply_damage and the flat damage is added.
				if( conf.use_attack == 0 )
				{
					damage = conf.damage;
					float multiply = conf.multiply_damage;
					if( multiply > 0 ) damage = damage.Multiply( multiply );
				}
				else
				{
					damage = u.NewAttack().value.Multiply( conf.multiply_damage );
					damage = damage.Add( conf.damage );
				}

				if( ability_id != 0 )
					damage = damage.Multiply( target.combat.GetAbilVulnerability( ability_id ) );

				HitInfo hit = new HitInfo( conf.hit_type,
					damage,
					go,
					conf.knock_down > 0,
					conf.prefab_hit,
					conf.sfx,
					conf.silent == 0, ( get_hit_counter > imunity_limit ),
					conf.inject_script,
					false,
					conf.inject_force == 1 );
				target.GetHit( hit );
			}

			Memory memory = agent.AsComponent<Memory>();
			// Written even when nothing was hit, so a later node reads 0.
			memory.Set( ( VarName )conf.hits_counter_var, get_hit_counter );

			return BHS.SUCCESS;
		}
	}
}
