/*
 * Stores a random point at exactly conf.radius from the player, at a whole-degree angle around the
 * vertical axis, in memory. It fails when there is no player. The point is not snapped to
 * navigation.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_GetRandomPosNearPlayer : ScriptNode<Script_GetRandomPosNearPlayer>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      if (G.self.player == null)
        return BHS.FAILURE;
      var player_pos = G.self.player.transform.position;
      var rot = Quaternion.AngleAxis(UnityEngine.Random.Range(0, 361), Vector3.up);
      var pos = player_pos + rot * (Vector3.forward * conf.radius);
      agent.AsComponent<Memory>().Set((VarName)conf.var, pos);
      return BHS.SUCCESS;
    }
  }
}
