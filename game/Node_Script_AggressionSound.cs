/*
 * Plays the agent unit's configured aggression sound at the unit's position, then succeeds.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_AggressionSound : ScriptNode<Script_AggressionSound>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            Sound.Play(agent as GameObject, u.transform.position, u.proto.sound_aggression);
            return BH.BHS.SUCCESS;
        }
    }
}
