/*
 * Turns lighting on when conf.value is exactly 1 and off for any other value.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_SetLighting : ScriptNode<Script_SetLighting>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      G.self.SetLighting(conf.value == 1);
      return BHS.SUCCESS;
    }
  }
}
