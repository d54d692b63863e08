/*
 * Sets the agent unit's alpha to the configured value and succeeds in the same tick.
 */
using UnityEngine;

namespace game
{
	public class Node_Script_AlphaSet : ScriptNode<Script_AlphaSet>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.SetAlpha( conf.value );

			return BHS.SUCCESS;
		}
	}
}
