// Memory node implementations

using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{
public class Node_Script_SetVar : ScriptNode<Script_SetVar>
{
  public Node_Script_SetVar()
  {}

  public override BHS execute(Object agent)
  {
    var go = TargetUtils.Resolve(conf.target, agent as GameObject);
    if (go == null)
    {
      return BHS.FAILURE;
    }
    
    var unit = go.GetComponent<Unit>();
    // A nonempty str is stored as text; otherwise the numeric value is stored. An unresolved
    // target fails before anything is written.
    if (conf.str.Length > 0)
    {
      unit.memory.Set(conf.name, conf.str);
    }
    else
    {
      unit.memory.Set(conf.name, conf.value);
    }
    return BHS.SUCCESS;
  }
}

public class Node_Script_CheckVar : ScriptNode<Script_CheckVar>
{
  public Node_Script_CheckVar()
  {}
  
  public override BHS execute(Object agent)
  {
    Memory m = agent.AsComponent<Memory>();
    // A missing variable reads as 0, so it is compared as zero rather than failing.
    float val = (float)m.GetOr(conf.name, 0);
    return ScriptUtils.Compare(val, conf.value, conf.op) ? BHS.SUCCESS : BHS.FAILURE;
  }
}

}
