/*
 * Starts a script on a resolved target's AI and succeeds, or fails when the target is missing.
 * With an ability set, it also records a started script on the target's Abilities and removes that
 * record when the script completes.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_StartScript : ScriptNode<Script_StartScript>
	{
		public uint ability_id;
		/// <summary>
		/// Abilities of the last target started with an ability, used by OnComplete.
		/// </summary>
		Abilities abs;

		public override BHS execute( UnityEngine.Object agent )
		{
			GameObject go = agent as GameObject;
			GameObject target = TargetUtils.Resolve( conf.target, go );

			if( target == null )
				return BHS.FAILURE;

			BaseAI ai = target.GetComponent<BaseAI>();
			BehaviorTreeNode script = Script.MakeSequence( conf.script );

			if( ability_id != 0 )
				Abilities.PreprocessScript( script, ability_id );

			bool has_force_update = conf.force_update == 1;
			// Keeps the inflictor of the current brain context when one exists, otherwise uses the
			// agent.
			GameObject inf = Brain.context.inflictor.ptr ?? go;

			// id 0 adds the script without a key, -1 keys it by the script config's hash, and any
			// other id is used as the key.
			if( conf.id == 0 )
				ai.Add( script, has_force_update, cb: OnComplete, inflictor: inf );
			else if( conf.id == -1 )
				ai.AddUnique( script, conf.script.GetHashCode(), has_force_update, cb: OnComplete, inflictor: inf );
			else
				ai.AddUnique( script, conf.id, has_force_update, cb: OnComplete, inflictor: inf );

			if( ability_id != 0 )
			{
				abs = ai.EnsureComponent<Abilities>();
				abs.PushStartedScript( ability_id );
			}

			return BHS.SUCCESS;
		}

		void OnComplete( Brain brain )
		{
			if( abs != null )
				abs.PopStartedScript( ability_id );
		}
	}
}
