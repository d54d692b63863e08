/*
 * Leaves that read or write a float Animator parameter named by conf.name. They wait for it to
 * pass a comparison, copy it into Memory, set it, or test whether a curve drives it. The waiting
 * and copying nodes keep per-activation state in fields that init resets.
 */
using UnityEngine;

namespace game
{

public class Node_Script_WaitAnimParam: ScriptNode<Script_WaitAnimParam>
{
  float not_changed_timer;
  /// <summary>
  /// Negative infinity marks that nothing has been read yet, so the first tick never counts as
  /// unchanged.
  /// </summary>
  float last_param = float.NegativeInfinity;

  public Node_Script_WaitAnimParam()
  {}
  
  public override void init(Object agent)
  {
    last_param = float.NegativeInfinity;
    not_changed_timer = 0;
  }
  
  public override BHS execute(Object agent)
  {
    var anim = agent.AsComponent<Animator>();
    float param = anim.GetFloat(conf.name);
    // Only ticks where the value equals the previous read add animator-scaled time. A change does
    // not reset the timer; only init and the error report do. At speed 0 the timer never grows.
    if (last_param != float.NegativeInfinity && last_param == param)
    {
      // Some purely mecanim animation don't want to change their parameter value for some time at the begginging.
      // This is hack.
      not_changed_timer += anim.speed * Time.deltaTime; 
    }
    // After more than 5 scaled seconds unchanged (about 300 ticks at 60 fps and speed 1) it logs
    // once and restarts the count while the node keeps running.
    if (not_changed_timer > 5.0f)
    {
      Log.Error("Parameter '" + conf.name + "'(" + param + ") is not changed for way too long!");
      not_changed_timer = 0.0f;
    }
    last_param = param;
    if (ScriptUtils.Compare(last_param, conf.val, conf.op))
    {
      return BHS.SUCCESS;
    }
    return BHS.RUNNING;
  }
  
  public override string inspect(Object agent)
  {
    return "(" + conf.name + ":" + last_param + ", " + not_changed_timer + ")";
  }
}

public class Node_Script_AnimParam2Var: ScriptNode<Script_AnimParam2Var>
{
  float prev_value;

  public Node_Script_AnimParam2Var()
  {}
  
  public override void init(Object agent)
  {
    var anim = agent.AsComponent<Animator>();
    prev_value = anim.GetFloat(conf.name);
  }

  public override BHS execute(Object agent)
  {
    var anim = agent.AsComponent<Animator>();
    float value = anim.GetFloat(conf.name);
    // Mode 1 keeps the running maximum, -1 the running minimum, and any other mode the raw read.
    // For example, with prev 0.3 and a read of 0.2, mode 1 stores 0.3.
    if (conf.mode == 1) // max
    {
      value = ((value > prev_value)? value: prev_value);
    }
    else if (conf.mode == -1) // min
    {
      value = ((value < prev_value)? value: prev_value);
    }

    agent.AsComponent<Memory>().Set(conf.var, value);
    prev_value = value;
    // The node always reports running, so the variable is refreshed every tick until the parent
    // stops the node.
    return BHS.RUNNING;
  }
}

public class Node_Script_SetAnimParam: ScriptNode<Script_SetAnimParam>
{
  public Node_Script_SetAnimParam()
  {}
  
  public override BHS execute(Object agent)
  {
    var anim = agent.AsComponent<Animator>();      
    anim.SetFloat(conf.name, conf.val);
    return BHS.SUCCESS;
  }
}

public class Node_Script_CheckAnimParamExists: ScriptNode<Script_CheckAnimParamExists>
{
  public Node_Script_CheckAnimParamExists()
  {}
  
  public override BHS execute(Object agent)
  {
    var anim = agent.AsComponent<Animator>();      
    return anim.IsParameterControlledByCurve(conf.name)? BHS.SUCCESS: BHS.FAILURE;
  }
}

}
