/*
 * Succeeds when at least one projectile threatens the agent unit, using the hit test from
 * Node_Script_GetProjectilesAvoidPos.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_IsUnitUnderProjectilesAttack : ScriptNode<Script_IsUnitUnderProjectilesAttack>
	{
    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();
      if (Node_Script_GetProjectilesAvoidPos.IsUnitUnderProjectilesAttack(unit))
        return BHS.SUCCESS;
      return BHS.FAILURE;
    }
  }
}
