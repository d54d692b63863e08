/*
 * Points the world camera at the resolved target's position. It fails when the target resolves to
 * null.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_FocusCamera : ScriptNode<Script_FocusCamera>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      GameObject target = TargetUtils.Resolve(conf.target, agent as GameObject);
      if (target == null)
        return BHS.FAILURE;
      G.self.wcamera.Focus(target.transform.position);
      return BHS.SUCCESS;
    }
  }
}
