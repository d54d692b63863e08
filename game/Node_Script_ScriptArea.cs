/*
 * Injects a script into each matching unit inside a circle around a position fixed at init. Each
 * injected script is keyed by this node's hash code so it can be removed later. A completion
 * callback records units whose script finished. Each execute then drops those units and, with
 * stop_on_leave, units that left the circle, removing their script. deinit removes the script from
 * the remaining units when stop_on_deinit is 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class Node_Script_ScriptArea : ScriptNode<Script_ScriptArea>
	{
		Vector3 target_pos;
		public uint ability_id;
		/// <summary>
		/// Units currently carrying the injected script, held weakly.
		/// </summary>
		List<WeakRef<Unit>> affected = new List<WeakRef<Unit>>();
		/// <summary>
		/// Units whose injected script reported completion, filled by OnScriptComplete.
		/// </summary>
		List<WeakRef<Unit>> finished = new List<WeakRef<Unit>>();

		public override void init( UnityEngine.Object agent )
		{
			Transform t = agent.AsComponent<Transform>();
			target_pos = PosUtils.Apply( conf.pos, t );
			finished.Clear();
			affected.Clear();
		}

		public override void deinit( UnityEngine.Object agent )
		{
			// Without stop_on_deinit, the injected scripts keep running after this node ends.
			if( conf.stop_on_deinit == 1 )
			{
				for( int i = 0; i < affected.Count; i++ )
				{
					Unit u = affected[ i ].ptr;
					if( u != null )
						u.ai.RemoveByID( GetHashCode() );
				}
			}
			finished.Clear();
			affected.Clear();
		}

		public override BHS execute( UnityEngine.Object agent )
		{
			Unit u = agent.AsComponent<Unit>();

			HList<Unit> targets = ScriptUtils.GetUnitsByMatcher( u, conf.matcher );

			// find new targets
			for( int i = 0; i < targets.Count; i++ )
			{
				Unit target = targets[ i ];

				if( !IsInArea( target ) )
					continue;
				if( IsInAffected( target ) )
					continue;

				// Builds a fresh script instance per target, preprocessed for the ability when one
				// is set.
				BehaviorTreeNode script = Script.MakeSequence( conf.inject_script );
				if( ability_id != 0 )
					Abilities.PreprocessScript( script, ability_id );
				target.ai.AddUnique( script, GetHashCode(), run_now: false, cb: OnScriptComplete, inflictor: agent as GameObject );
				affected.Add( new WeakRef<Unit>( target ) );
			}

			// remove already out of range targets, who finished script
			for( int i = affected.Count; i-- > 0; )
			{
				Unit target = affected[ i ].ptr;
				if( target == null )
					affected.RemoveAt( i );
				else if( ( conf.stop_on_leave == 1 && !IsInArea( target ) ) || IsScriptFinished( target ) )
				{
					target.ai.RemoveByID( GetHashCode() );
					affected.RemoveAt( i );
					RemoveFromFinished( target );
				}
			}

			return BHS.RUNNING;
		}

		void OnScriptComplete( Brain brain )
		{
			// Matches the finishing brain against the brain of every affected unit.
			for( int i = 0; i < affected.Count; i++ )
			{
				Unit target = affected[ i ].ptr;
				if( target != null && target.ai.brain == brain )
				{
					finished.Add( new WeakRef<Unit>( target ) );
				}
			}
		}

		void RemoveFromFinished( Unit u )
		{
			for( int i = finished.Count; i-- > 0; )
			{
				if( finished[ i ].ptr == u )
					finished.RemoveAt( i );
			}
		}

		bool IsScriptFinished( Unit u )
		{
			for( int i = 0; i < finished.Count; i++ )
			{
				if( finished[ i ].ptr == u )
					return true;
			}

			return false;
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

		bool IsInArea( Unit u )
		{
			// A radius of 0 or less makes the area empty, so nothing is injected.
			return conf.radius > 0 && Combat.IsAttackDistanceOk( target_pos, conf.radius, 0, u.combat );
		}
	}
}
