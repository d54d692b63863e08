/*
 * Leaves that drive a unit's weapon trail and its ability system. The trail node turns the trail
 * on in init, keeps running, and in deinit removes its optional effect and stops emission. The
 * ability nodes pass conf fields to Abilities and finish in one tick, failing only when a lookup
 * comes back empty.
 */
using UnityEngine;

namespace game
{

public class Node_Script_KeepWeaponTrail: ScriptNode<Script_KeepWeaponTrail>
{
  MeleeWeaponTrail trail;
  /// <summary>
  /// Weak handle to the optional effect, so deinit removes it only if it still exists.
  /// </summary>
  WeakRef<VFX> wvfx = new WeakRef<VFX>();

  public Node_Script_KeepWeaponTrail()
  {}

  public override BHS execute(Object agent)
  {
    return BHS.RUNNING;
  }

  public override void init(Object agent)
  {
    Unit unit = agent.AsComponent<Unit>();
    trail = unit.GetComponentInChildren<MeleeWeaponTrail>();
    // With no trail under the unit the node does nothing, and deinit skips the trail cleanup
    // because trail stays null.
    if (trail == null)
    {
      return;
    }

    if (conf.prefab != string.Empty)
    {
      var vfx = VFX.Create(conf.prefab);
      // The effect takes the trail's parent and local pose, so it sits where the trail does and
      // moves with the same parent.
      vfx.Transform(delegate(Transform dst) {
        dst.parent = trail.transform.parent;
        dst.localPosition = trail.transform.localPosition;
        dst.localRotation = trail.transform.localRotation;
      });
      vfx.Init();
      wvfx.ptr = vfx;
    }

    if (conf.use_color == 1)
    {
      var c = new Color(conf.color.r, conf.color.g, conf.color.b, conf.color.a);
      trail.SetColor(c);
    }

    trail.enabled = true;
    trail.Emit = true;
  }

  override public void deinit(Object agent)
  {
    VFX vfx = wvfx.ptr;
    if (vfx != null)
    {
      VFX.Remove(wvfx.ptr);
    }

    // Emission stops and the custom color is cleared, but enabled is left as init set it.
    if (trail != null)
    {
      trail.ClearColor();
      trail.Emit = false;
      trail = null;
    }
  }
}

public class Node_Script_StopAllActiveAbilities: ScriptNode<Script_StopAllActiveAbilities>
{
  public Node_Script_StopAllActiveAbilities()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities abilities = agent.AsComponent<Abilities>();
    abilities.StopAllActive();
    return BHS.SUCCESS;
  }
}

public class Node_Script_StopAbility: ScriptNode<Script_StopAbility>
{
  public Node_Script_StopAbility()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    // The integer flags become true only when equal to 1.
    a.StopActive(conf.ability, conf.force_reset_cooldown == 1, conf.force_reset_mods == 1);
    return BHS.SUCCESS;
  }
}

public class Node_Script_SetAbilityStatus: ScriptNode<Script_SetAbilityStatus>
{
  public Node_Script_SetAbilityStatus()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    a.SetAbilityStatus(conf.ability, conf.status);
    return BHS.SUCCESS;
  }
}

public class Node_Script_ActiveAbilityIsAutopilot: ScriptNode<Script_ActiveAbilityIsAutopilot>
{
  public Node_Script_ActiveAbilityIsAutopilot()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    // Having no active instance of the ability counts as not autopilot.
    if (a.FindActive(conf.ability) == null)
    {
      return BHS.FAILURE;
    }
    return a.FindActive(conf.ability).is_autopilot ? BHS.SUCCESS: BHS.FAILURE;
  }
}

public class Node_Script_IsAbilityRunning: ScriptNode<Script_IsAbilityRunning>
{
  public Node_Script_IsAbilityRunning()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    // The ability counts as running if it has an active instance or at least one script still
    // running for it.
    if (a.FindActive(conf.ability) != null)
    {
      return BHS.SUCCESS;
    }
    if (a.GetRunningScriptsCount(conf.ability) > 0)
    {
      return BHS.SUCCESS;
    }
    return BHS.FAILURE;
  }
}

public class Node_Script_CheckAbilityStatus: ScriptNode<Script_CheckAbilityStatus>
{
  public Node_Script_CheckAbilityStatus()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    return a.CheckAbilityStatus(conf.ability, conf.status) ? BHS.SUCCESS : BHS.FAILURE;
  }
}

public class Node_Script_SetAbilityCooldown: ScriptNode<Script_SetAbilityCooldown>
{
  public Node_Script_SetAbilityCooldown()
  {}
  
  public override BHS execute(Object agent)
  {
    Abilities a = agent.AsComponent<Abilities>();
    a.SetAbilityCooldown(conf.ability, conf.value, conf.multiply);
    return BHS.SUCCESS;
  }
}

public class Node_Script_HoldAbility: ScriptNode<Script_HoldAbility>
{
  public Node_Script_HoldAbility()
  {}

  public override BHS execute(Object agent)
  {
    // The target is resolved relative to the agent, and an unresolved target fails before
    // Abilities is touched.
    var go = TargetUtils.Resolve(conf.target, agent as GameObject);
    if (go == null)
    {
      return BHS.FAILURE;
    }
    Abilities a = go.GetComponent<Abilities>();
    a.HoldAbility(conf.ability, conf.hold == 1);
    return BHS.SUCCESS;
  }
}

}
