/*
 * Snaps the position stored in a memory variable onto the navigation area using the unit's nav tag
 * bits, then writes it back to the same variable.
 */
using System;
using UnityEngine;
using game;

namespace game
{
	public class Node_Script_CapPosition : ScriptNode<Script_CapPosition>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      var go = agent.As<GameObject>();
      var unit = go.GetComponent<Unit>();
      var mem = unit.memory;
      var pos = unit != null
        ? PosUtils.CapNavPosition((Vector3)mem.Get((VarName)conf.var), unit.nav_tags_bits)
        : PosUtils.CapNavPosition((Vector3)mem.Get((VarName)conf.var), EnumNavTag.LAND);
      mem.Set((VarName)conf.var, pos);
      return BHS.SUCCESS;
    }
  }
}
