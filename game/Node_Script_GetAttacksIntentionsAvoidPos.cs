/*
 * Looks for a nearby land position that no attack intention aimed at the unit covers and stores it
 * in memory. It fails if the unit is not under attack or all 20 random tries are still covered.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_GetAttacksIntentionsAvoidPos : ScriptNode<Script_GetAttacksIntentionsAvoidPos>
  {
    private const uint MAX_ITERATIONS = 20u;
    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();
      if (!G.self.attacks_intentions.IsUnitUnderAttack(unit))
        return BHS.FAILURE;

      for(var i = 0; i < MAX_ITERATIONS; ++i)
      {
        // The integer Random.Range excludes 361, so the angle is a whole degree from 0 to 360. The
        // candidate lies 1 to 4 units away and is then snapped to LAND navigation.
        var rot = Quaternion.AngleAxis(UnityEngine.Random.Range(0, 361), Vector3.up);
        var new_pos = PosUtils.CapNavPosition(unit.transform.position + rot * (Vector3.forward * UnityEngine.Random.Range(1.0f, 4.0f)), EnumNavTag.LAND);
        if (!G.self.attacks_intentions.IsUnitUnderAttack(unit, new_pos))
        {
          unit.memory.Set((VarName)conf.var, new_pos);
          return BHS.SUCCESS;
        }
      }
      return BHS.FAILURE;
    }
  }
}
