/*
 * Registers a circular attack intention at a position read from the agent's memory. It uses the
 * configured radius and ttl, for the party resolved from the agent's party and conf.party.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_AddAttackIntentionCircle : ScriptNode<Script_AddAttackIntentionCircle>
	{
    public override BHS execute(UnityEngine.Object agent)
    {

      var mem = agent.AsComponent<Memory>();
      G.self.attacks_intentions.AddAttackCircle(Combat.ResolveParty(agent.AsComponent<Unit>().party, conf.party),
        (Vector3)mem.Get((VarName)conf.pos_var), conf.radius, conf.ttl);
      return BHS.SUCCESS;
    }
  }
}
