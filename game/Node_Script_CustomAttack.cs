/*
 * Runs the AI's custom_attack script list as its only child sequence. It rebuilds that child when
 * the list changes and fails when there is nothing to run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{

public class Node_Script_CustomAttack : SequentialNode
{
  List<ScriptBase> curr_attack;

  public Node_Script_CustomAttack(Script_CustomAttack conf)
  {
  }
  
  static public void Register()
  {
    ScriptRegistrator.Register<Node_Script_CustomAttack, Script_CustomAttack>();
  }
  
  override public void init(Object agent)
  {
    var ai = agent.AsComponent<AI>();
    // The list is compared by reference, so a new list rebuilds the child but edits to the same
    // list do not. The old child is stopped before it is freed.
    if (!ReferenceEquals(curr_attack, ai.custom_attack))
    {
      var node = Script.MakeSequence(ai.custom_attack);
      if (children.Count > 0)
      {
        children[0].stop(agent);
      }
      freeChildren();
      children.Add(node);
      curr_attack = ai.custom_attack;
    }

    base.init(agent);
  }
  
  override public void deinit(Object agent)
  {
    // Clearing the reference forces a rebuild on the next init.
    curr_attack = null;
    base.deinit(agent);
  }

  override public BHS execute(Object agent)
  {
    if (children.Count == 0)
    {
      return BHS.FAILURE;
    }
    var ret = base.execute(agent);
    return ret;
  }
}

}
