/*
 * Closes the UI floaters through UI.CloseFloaters and always succeeds.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_CloseFloaters : ScriptNode<Script_CloseFloaters>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      UI.CloseFloaters();
      return BHS.SUCCESS;
    }
  }
}
