/*
 * Succeeds only when the unit's spawn arena equals the current location's active arena, otherwise
 * fails.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_IsSpawnedOnActiveArena : ScriptNode<Script_IsSpawnedOnActiveArena>
  {
    public override BHS execute (UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();

      if (unit.spawn_arena == G.self.curr_loc.active_arena)
        return BHS.SUCCESS;
      return BHS.FAILURE;
    }
  }
}
