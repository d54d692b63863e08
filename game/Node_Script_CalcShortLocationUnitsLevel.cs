/*
 * Asks PlayerPowerCalculator for a level based on the configured base level, stores it in the
 * configured memory variable, and always succeeds.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_CalcShortLocationUnitsLevel : ScriptNode<Script_CalcShortLocationUnitsLevel>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      var lvl = PlayerPowerCalculator.CalcPlayerLevel((int)conf.base_level);
      agent.AsComponent<Memory>().Set((VarName)conf.var, lvl);
      return BHS.SUCCESS;
    }
  }
}
