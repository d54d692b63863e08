/*
 * Registers a sector attack intention anchored to the unit's transform, with configured radius,
 * angle and ttl, for the party resolved against the unit's own party.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_AddAttackIntentionSector : ScriptNode<Script_AddAttackIntentionSector>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();     
      G.self.attacks_intentions.AddAttackSector(Combat.ResolveParty(unit.party, conf.party), unit.transform, conf.radius, conf.angle, conf.ttl);
      return BHS.SUCCESS;
    }
  }
}
