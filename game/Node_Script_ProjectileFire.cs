/*
 * Fires one projectile for a unit from a behavior tree node. execute asks the unit for a new
 * attack, picks a prototype and a prefab, and creates the projectile. InitProjectile then fills a
 * ProjectileConf from this node's settings, falling back to the prototype wherever a setting is
 * left empty. GetStartPos supplies the launch point and GetTarget supplies the target or
 * destination that go into that configuration.
 */
using UnityEngine;
using System.Collections.Generic;

namespace game {

using BHS = BehaviorTreeStatus;
using BTSELECTOR = BehaviorTreeSelectorType;

////- Projectiles ----------------------
//

public class Node_Script_ProjectileFire : ScriptNode<Script_ProjectileFire>
{
 /// <summary>
 /// Copied into every projectile configuration this node builds and not read anywhere else here.
 /// </summary>
 public uint ability_id = 0;
//---
 private void GetStartPos(Unit u, ref Vector3 start_pos, ref Quaternion start_rot)
 {
  // The sources are checked in a fixed order: configured position, then equipment slot, then bone,
  // then the unit's own position, and the first one that is set wins. Only the slot case takes a
  // rotation from the object; all the others use identity.
  if (conf.from_pos.type != POSITION.NONE)
  {
   PosUtils.Apply(conf.from_pos, u.transform, ref start_pos);
   start_rot = Quaternion.identity;
   return;
  } 
  if (conf.from_slot != EnumEquipmentSlot.None)
  {
   EquipmentSlot s = u.equipment.EnsureSlot(conf.from_slot);
   Error.Verify(s.obj != null, "No object in slot {0}", conf.from_slot);
   start_pos = s.obj.transform.position;
   start_rot = s.obj.transform.rotation;
   return;
  }
  //--------------
  if (conf.from_bone.Length > 0)
  {
   // The bone is looked up by name through the unit's whole transform hierarchy, not only its
   // direct children.
   Transform bone = u.transform.FindRecursive(conf.from_bone);
   Error.Verify(bone != null, "No such bone {0}", conf.from_bone);
   start_pos = bone.position;
   start_rot = Quaternion.identity;
   return;
  }
  //--------------
  start_pos = u.transform.position;
  start_rot = Quaternion.identity;
 }
//---
 private ProjectileTarget GetTarget(Projectile p, Unit u)
 {
  CombatUnit combat = u.combat;
  ProjectileTarget t = new ProjectileTarget();

  //target or destination
  t.obj = TargetUtils.Resolve(conf.target, u.gameObject);
  //set a party
  if (t.obj != null)
  {
   // With a resolved target object, the projectile's party is the allied group of that target's
   // party, which relies on the object carrying a Unit component.
   t.party = Combat.GetAlliesPartyGroup(t.obj.GetComponent<Unit>().party);
  } else
  {
   t.party = Combat.ResolveParty(u.party, conf.party);
  }
  //destination is priority
  if (conf.pos.type != POSITION.NONE)
  {
   Vector3 dest = Vector3.zero;
   PosUtils.Apply(conf.pos, u.transform, ref dest);
   t.dest = dest;
   t.obj = null;
  } else if (conf.target.type != TARGET.NONE)
  {
   // A target was configured but resolved to nothing, so the destination falls back to a point 50
   // units ahead of the unit.
   if (t.obj == null)
   {
    //forward  
    t.dest = combat.transform.position + 50.0f * combat.transform.forward;
   }
  } else
  {
   //default                          
   t.obj = null;
   t.dest = combat.transform.position + 50.0f * combat.transform.forward;
  }
  return t;
 }
//---
 private void InitProjectile(Projectile p, ProtoProjectile proto, Unit u, AttackInfo attack)
 {
  ProjectileTarget target = GetTarget(p, u);
 
  Vector3 start_pos = Vector3.zero;
  Quaternion start_rot = Quaternion.identity;
  GetStartPos(u, ref start_pos, ref start_rot);

  // The node's hit scripts replace the prototype's only when the node lists at least one; with no
  // prototype, the node's list is used even if it is empty.
  List<ScriptBase> hit_scripts = proto!=null && conf.hit_script.Count <= 0 ?
   proto.hit_script : conf.hit_script;

  //init
  ProjectileConf c = new ProjectileConf();

  ConfAttackSoundFX sfx1 = new ConfAttackSoundFX();
  ConfAttackSoundFX sfx2 = new ConfAttackSoundFX();
  // Sound is resolved in two layers: the node's sfx against the prototype's into sfx2, then sfx2
  // against the default weapon's into sfx1. Only sfx1 reaches the projectile.
  Sound.ResolveConfSfx(conf.sfx, proto != null ? proto.sfx : null, ref sfx2);
  Sound.ResolveConfSfx(sfx2, u.equipment.default_weapon != null ?
    u.equipment.default_weapon.sfx : null, ref sfx1);
  
  c.sfx = sfx1;

  c.damage = attack.value;

  // A multiplier at or below 0.001 is treated as unset, so the attack value is kept whole
  // before fixed_damage is added; 0.5 with attack 20 and fixed 3 gives 13.
  float multiply_damage = 1.0f;
  if (conf.multiply_damage > 0.001f)
  {
   multiply_damage = conf.multiply_damage;
  }

  c.damage = c.damage.Multiply(multiply_damage);
    
  c.damage = c.damage.Add(conf.fixed_damage);

  c.collide_mode = conf.collide_mode;
  c.auto_lookat = conf.auto_lookat == 1;
  c.prefab_hit = proto != null && conf.prefab_hit.Length <= 0 ? proto.prefab_hit : conf.prefab_hit;
  c.inflictor = new WeakRef<GameObject>(u.gameObject);
  c.start_pos = start_pos;
  c.start_rot = start_rot;
  c.target = target;
  c.damage_units = conf.damage_units == 1;
  c.hit_script = hit_scripts;
  // A node speed of zero or less falls back to the prototype's speed when a prototype exists.
  c.speed = proto != null && !(conf.speed > 0.0f) ? proto.speed : conf.speed;
  c.pierce = (int)conf.pierce;
  c.knock_down = conf.knock_down == 1;
  c.anim_trigger = conf.anim_trigger;
  c.force_crit_hit = conf.force_crit_hit != 0;
  c.ability_id = ability_id;


  p.Init(c);
 }
//---
 override public BHS execute(Object agent)
 {
  Unit u = agent.AsComponent<Unit>();
  AttackInfo attack = u.NewAttack();
  // Without a usable attack nothing is fired, yet the node still reports SUCCESS so the tree moves
  // on.
  if (attack.status != AttackStatus.OK)
  {
   return BHS.SUCCESS;
  }
  
  string prefab = string.Empty;
  ProtoProjectile proto = null;
  //get prefab from asset
  if (conf.projectile != 0)
  {
   proto = G.conf.Get<ProtoProjectile>(conf.projectile);
  }

  //get a prefab name
  if (conf.prefab.Length > 0)
  {
   prefab = conf.prefab;
  } else if (proto != null && proto.prefab.Length > 0)
  {
   prefab = proto.prefab;
  }

  Projectile p = Projectile.Create(prefab);
  InitProjectile(p, proto, u, attack);
  return BHS.SUCCESS;
 }
};

}//namespace game
