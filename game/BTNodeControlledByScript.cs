/*
 * Leaves for patrolling and aiming. The path object is named by a string in Memory and its points
 * come from a PolyTool. The current point index is stored in Memory as a float; one node advances
 * it and another turns it into a destination. A third writes a tilt weight from the distance to
 * the combat target.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{
public class Node_Script_PatrolNextPosIdx: ScriptNode<Script_PatrolNextPosIdx>
{
  public Node_Script_PatrolNextPosIdx()
  {}
  
  override public BHS execute(Object agent)
  {
    var unit = agent.AsComponent<Unit>();
    var memory = unit.memory;

    float proximity = 0.2f;
    Vector3 upos = unit.transform.position;

    var path = ((GameObject)ScriptUtils.ResolvePath(memory.Get(conf.var_path).s)).EnsureComponent<PolyTool>();

    float idx = -1;
    DynVal cur_idx;
    // With no stored index, the patrol starts from the nearest point instead of point 0.
    if (!memory.TryGet(conf.var_idx, out cur_idx))
    {
      idx = FindNearestIdx(path, upos);
      memory.Set(conf.var_idx, idx);
    }
    else
    {
      idx = (float)cur_idx;
    }

    Vector3 pos = path.points[(int)idx];
    // The threshold is a squared distance, so the unit must be within about 0.45 units. The index
    // then wraps, so with 4 points index 3 becomes 0.
    if ((pos - upos).sqrMagnitude < proximity)
    {
      idx = (((int)idx + 1) % path.points.Length);
    }
    memory.Set(conf.var_idx, idx);

    return BHS.SUCCESS;
  }

  private int FindNearestIdx(PolyTool path, Vector3 upos)
  {
    int nearest = -1;
    float dist = 0;
    for (int i = 0; i < path.points.Length; ++i)
    {
      float sqr_dist = (path.points[i] - upos).sqrMagnitude;
      // The first point is always taken and later ones only if strictly closer. An empty path
      // returns -1.
      if (nearest == -1 || sqr_dist < dist)
      {
        nearest = i;
        dist = sqr_dist;
      }
    }
    return nearest;
  }
}

public class Node_Script_PatrolGetPos: ScriptNode<Script_PatrolGetPos>
{
  public Node_Script_PatrolGetPos()
  {}
  
  override public BHS execute(Object agent)
  {
    var unit = agent.AsComponent<Unit>();

    DynVal path_node = unit.memory.Get(conf.var_path);
    var path = ((GameObject)ScriptUtils.ResolvePath(path_node.s)).EnsureComponent<PolyTool>();
    float idx = unit.memory.Get(conf.var_idx).f;
    Vector3 pos = path.points[(int)idx];

    unit.memory.Set(conf.var_dst, pos);
    return BHS.SUCCESS;
  }
}

public class Node_Script_GetTargetTiltWeight: ScriptNode<Script_GetTargetTiltWeight>
{
  public Node_Script_GetTargetTiltWeight()
  {}
  
  override public BHS execute(Object agent)
  {
    var unit = agent.AsComponent<Unit>();

    float tilt_weight = 0.0f;
    var target = unit.combat.target;
    if (target != null)
    {
      float max_dist = 24.0f;

      float sqr_dist = (target.transform.position - unit.transform.position).sqrMagnitude;
      // The weight is one minus the squared distance over 24. At 3 units it is 1 - 9/24 = 0.625,
      // and from about 4.9 units on it is 0. With no target it stays 0.
      tilt_weight = Mathf.Clamp01(1.0f - sqr_dist / max_dist);
    }

    unit.memory.Set(conf.var, tilt_weight);
    return BHS.SUCCESS;
  }
}

}
