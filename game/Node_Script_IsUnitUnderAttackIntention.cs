/*
 * Succeeds when the attack intentions registry reports the agent unit as under attack, otherwise
 * fails.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_IsUnitUnderAttackIntention : ScriptNode<Script_IsUnitUnderAttackIntention>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();
      if (G.self.attacks_intentions.IsUnitUnderAttack(unit))
        return BHS.SUCCESS;
      return BHS.FAILURE;
    }
  }
}
