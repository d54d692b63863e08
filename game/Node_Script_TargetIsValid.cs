/*
 * Succeeds only when the configured target resolves to a Unit that can be targeted. An undefined
 * target type, a missing object, or an object without a Unit all fail.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_TargetIsValid : ScriptNode<Script_TargetIsValid>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();

			Unit target = null;

			if( conf.target.type != TargetUtils.TypeValue.Undefined )
			{
				GameObject go = TargetUtils.Resolve( conf.target, unit.gameObject );
				target = ( go != null ) ? go.GetComponent<Unit>() : null;
			}

			if( target != null && target.can_be_target )
				return BHS.SUCCESS;

			return BHS.FAILURE;
		}
	}
}
