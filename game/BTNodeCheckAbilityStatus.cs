/*
 * Leaves that test ability state: one checks readiness, the other waits for a matching use.
 */
using UnityEngine;

namespace game
{

public class Node_Script_IsAbilityReady: ScriptNode<Script_IsAbilityReady>
{
  public Node_Script_IsAbilityReady()
  {}

  override public BHS execute(Object agent)
  {
    var a = agent.AsComponent<Abilities>();
    return a.Get(conf.ability).is_cooling? BHS.FAILURE: BHS.SUCCESS;
  }
}

public class Node_Script_WaitAbilityUsed: ScriptNode<Script_WaitAbilityUsed>
{
  public Node_Script_WaitAbilityUsed()
  {}
  
  private bool used;

  /// <summary>
  /// The handler is attached in init and detached in deinit, so uses are seen only while the node
  /// is active and the flag starts false each time.
  /// </summary>
  override public void init(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    a.OnUse += OnUse;
    used = false;
  }

  override public void deinit(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    a.OnUse -= OnUse;
    used = false;
  }

  private void OnUse(Ability ab)
  {
    // A nonzero ability_id can match by id, and the ability field is checked as well, so either
    // match sets the flag.
    if (conf.ability_id != 0)
    {
      uint id = ab.proto.id;
      if (id == conf.ability_id)
      {
        used = true;
      }
    }
    if (ab.proto.ability == conf.ability)
    {
      used = true;
    }
  }
  
  public override BHS execute(Object agent)
  {
    return used ? BHS.SUCCESS : BHS.RUNNING;
  }
}

}
