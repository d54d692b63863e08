/*
 * Behavior tree nodes that drive combat units: each execute returns SUCCESS, FAILURE or RUNNING to
 * the tree. Target nodes store a chosen unit in unit.combat.target, and check nodes test range,
 * camera view, recent hits, weapon type, chance and cooldowns. Path nodes ask the unit's seeker
 * for paths into unit.nav_path, throttled by time, and sentinel nodes stay RUNNING until health,
 * gold or party state crosses a threshold. Nodes with init paired with deinit or defer apply a
 * change while they run and undo it afterwards. Most nodes read shared world state in G.self: the
 * camera, the unit list and the player.
 */
using UnityEngine;

namespace game {

using BHS = BehaviorTreeStatus;
using BTSELECTOR = BehaviorTreeSelectorType;

//====================================================================
// 
//
public class Node_Script_UnitFindTarget : ScriptNode<Script_UnitFindTarget>
{
 /// <summary>
 /// The found target is committed only when it exists and, with screen_check on, both units are at
 /// least partly on camera; otherwise combat.target keeps its previous value.
 /// </summary>
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  Unit combat_target = unit.combat.FindTarget();
  if (combat_target == null)
  {
   return BHS.FAILURE;
  }
  if (unit.combat.screen_check)
  {
   if (!G.self.wcamera.IsPartiallyInBounds(unit) ||
     !G.self.wcamera.IsPartiallyInBounds(combat_target))
   {
    return BHS.FAILURE;
   }
  }
  //--------------------
  unit.combat.target = combat_target;
  // The go-to position is cleared whenever a target is assigned, here and in UnitSetTarget.
  unit.UnsetGoPos();
  return BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_UnitSetTarget : ScriptNode<Script_UnitSetTarget>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  GameObject t = TargetUtils.Resolve(conf.target, agent as GameObject);
  if (t == null)
  {
   return BHS.FAILURE;
  }
  // A resolved object without a Unit component makes GetComponent return null, so combat.target
  // becomes null while the node still succeeds.
  unit.combat.target = t.GetComponent<Unit>();
  unit.UnsetGoPos();
  return BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_TargetInRange : ScriptNode<Script_TargetInRange>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  Unit t = unit.combat.FindTarget();
        
  // The unit's bounds are projected to a screen rectangle and scaled by unit_bounds_scale around
  // the same center. For example, scale 0.5 turns a 100x60 rect into 50x30, so only the middle
  // part of the unit counts toward being on screen.
  var rect = G.self.wcamera.GetScreenRect(unit.GetBounds());
  var rectsize = rect.size * conf.unit_bounds_scale;
  if (t == null ||
    !G.self.wcamera.IsPartiallyInBounds(rect.center, (Vector2)rectsize))
  {
   return BHS.FAILURE;
  }

  // A positive range on the node replaces the units' own attack distances with range and
  // range_min; otherwise Combat compares the two combat units directly.
  if (conf.range > 0.0f)
  {
   return Combat.IsAttackDistanceOk(unit.transform.position, conf.range, conf.range_min, t.combat) ?
    BHS.SUCCESS : BHS.FAILURE;
  }
    
  return Combat.IsAttackDistanceOk(unit.combat, t.combat) ?
   BHS.SUCCESS : BHS.FAILURE;
 }
};
//====================================================================
// 
//
public class Node_Script_IsInBattleMode : ScriptNode<Script_IsInBattleMode>
{
 override public BHS execute(Object agent)
 {
  return G.self.IsInBattleMode() ? BHS.SUCCESS : BHS.FAILURE;
 }
};

//====================================================================
// 
//
public class Node_Script_IsInView : ScriptNode<Script_IsInView>
{
 override public BHS execute(Object agent)
 {
  GameObject go = TargetUtils.Resolve(conf.target, agent as GameObject); 
  Unit u = go.AsComponent<Unit>();
  
  var rect = G.self.wcamera.GetScreenRect(u.GetBounds());
  // partially equal to 1 selects a partial-overlap test, and any other value requires the scaled
  // rect to be fully on screen.
  bool is_ok = conf.partially == 1 ?
   G.self.wcamera.IsPartiallyInBounds(rect.center, rect.size * conf.size_coeff) :
   G.self.wcamera.IsFullyInBounds(rect.center, rect.size * conf.size_coeff);
  return is_ok ? BHS.SUCCESS : BHS.FAILURE;
 }
};
//====================================================================
// 
//
public class Node_Script_IsBeingAttacked : ScriptNode<Script_IsBeingAttacked>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  GameObject hitter_go = unit.combat.last_hitter.ptr;
  
  if (hitter_go == null)
  {
   return BHS.FAILURE;
  }
        
  // Only a hit recorded in this frame or the previous one counts. With last_hit_frame 100, the
  // node can succeed at frames 100 and 101 and fails from 102 on.
  if (Time.frameCount - unit.combat.last_hit_frame > 1)
  { 
   return BHS.FAILURE;
  }
        
  Unit attacker = hitter_go.GetComponent<Unit>();
  if (attacker == null)
  {
   return BHS.FAILURE;
  }

  if (!attacker.can_be_target)
  {
   return BHS.FAILURE;
  }

  // With by_my_target set, hits from anyone other than the current combat target are ignored.
  if (conf.by_my_target == 1 && attacker != unit.combat.target)
  {
   return BHS.FAILURE;
  }

  //-------------------
  return BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_WaitBeingAttacked : ScriptNode<Script_WaitBeingAttacked>
{
 /// <summary>
 /// Snapshot of last_hit_frame taken in init; execute stays RUNNING until the unit records a hit on
 /// a different frame after the node started.
 /// </summary>
 private int hit_frame;

 override public void init(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  hit_frame = unit.combat.last_hit_frame;
 } 

 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  if (unit.combat.last_hit_frame == hit_frame)
  {
   //no one hit yet
   return BHS.RUNNING;
  }
  //--------------------
  
  return BHS.SUCCESS;
 } 
};

//====================================================================
// 
//
public class Node_Script_CheckAttackStreak : ScriptNode<Script_CheckAttackStreak>
{
 override public BHS execute(Object agent)
 {
  CombatUnit combat = agent.AsComponent<CombatUnit>();
  // The agent is read directly as a CombatUnit here rather than through Unit; any nonzero streak
  // counts as success.
  return combat.attacks_streak != 0 ? BHS.SUCCESS : BHS.FAILURE;
 }
};
//====================================================================
// 
//
public class Node_Script_CheckWeaponType : ScriptNode<Script_CheckWeaponType>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  GameObject t = TargetUtils.Resolve(conf.target, unit.gameObject);
  if (t == null)
  {
   return BHS.FAILURE;
  }
  Unit target = t.AsComponent<Unit>();
  // The weapon type is taken from the resolved target, not from the agent, and the node fails on a
  // mismatch.
  return target.combat.weapon.GetAttackType() != conf.type ? BHS.FAILURE : BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_UnitUpdateAttackNavPath : ScriptNode<Script_UnitUpdateAttackNavPath>
{
 private float last_request_time;

 /// <summary>
 /// Resetting to 0 lets the first execute request a path right away once Time.time is past the
 /// interval.
 /// </summary>
 override public void init(Object agent)
 {
  last_request_time = 0;
 } 

 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  // Immobile units end the node with SUCCESS, so the tree does not wait on movement that cannot
  // happen.
  if (!unit.flags.is_mobile.Yes())
  {
   return BHS.SUCCESS;
  }
  //-----
  CombatInfo info = unit.combat.RequestTargetInfo();
  if (info.err != 0)
  {
   return BHS.FAILURE;
  }
  //----
  Vector3 target_pos = info.target_pos2D.FromXY();
  float new_path_interval = 0.8f;
  // A new path is requested at most every 0.8 seconds; between requests the unit keeps following
  // the existing path.
  if (Time.time - last_request_time > new_path_interval)
  {
   last_request_time = Time.time;
   unit.nav_path.Set(unit.seeker.StartPath(unit.transform.position, target_pos));
  }
  
  // Once the seeker has returned the path, its last point is overwritten with the current target
  // position. The path end therefore tracks a moving target between requests.
  if (unit.nav_path.IsReturned() && unit.nav_path.Length > 0)
  {
   unit.nav_path[unit.nav_path.Length - 1] = target_pos;
  }

  // The node never succeeds by itself: it runs until the target info reports an error or the tree
  // stops it.
  return BHS.RUNNING;
 }

 override public string inspect(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  CombatInfo info = unit.combat.RequestTargetInfo();
  // Target info is requested again here only to show its error code.
  return "(resp:" + info.err + ")";
 }
};
//====================================================================
// 
//
public class Node_Script_UpdateGoToViewNavPath : ScriptNode<Script_UpdateGoToViewNavPath>
{
 private float last_request_time;

 override public void init(Object agent)
 {
  last_request_time = 0;
 } 

 override public BHS execute(Object agent)
 {
  if (G.self.wcamera == null)
  {
   //nothing to do, keep waiting
   return BHS.RUNNING;
  }
    
  if (G.self.wcamera.Busy())
  {
   //end iteration, wait one more frame 
   return BHS.SUCCESS;
  }


  Unit unit = agent.AsComponent<Unit>();
      
  //nothing to do on world screen
  if (!unit.combat.screen_check)
  {
   return BHS.SUCCESS;
  }
     
  if (!unit.flags.is_mobile.Yes())
  {
   return BHS.SUCCESS;
  }

  //---
  

  if ((conf.fully_in_bounds == 1 && G.self.wcamera.IsFullyInBounds(unit)) ||
    (conf.fully_in_bounds == 0 && G.self.wcamera.IsPartiallyInBounds(unit)))
  {
   return BHS.SUCCESS;
  }
      
  Vector3 unit_pos = unit.transform.position;
  Vector3 target_pos = G.self.wcamera.GetCenter();
        
  //---
  float new_path_interval = 0.7f;
  // The path to the camera center is re-requested at most every 0.7 seconds, and its end is pinned
  // to the current center below.
  if (Time.time - last_request_time > new_path_interval)
  {
   last_request_time = Time.time;
         
   unit.nav_path.Set(unit.seeker.StartPath(unit_pos, target_pos));
  }
    
  if (unit.nav_path.IsReturned() && unit.nav_path.Length > 0)
  {
   unit.nav_path[unit.nav_path.Length - 1] = target_pos;
  }
      
  return BHS.RUNNING;
 }
};

//====================================================================
// 
//
public class Node_Script_UpdateGoToNonSpawnNavPath : ScriptNode<Script_UpdateGoToNonSpawnNavPath>
{
 private float last_request_time;

 /// <summary>
 /// Both nav tags are set here and cleared in deinit, so they apply only while this node runs.
 /// </summary>
 override public void init(Object agent)
 {
  last_request_time = 0;
  Unit unit = agent.AsComponent<Unit>();
  unit.SetNavTag(EnumNavTag.NonDestSpawn, true);
  unit.SetNavTag(EnumNavTag.NearDestSpawn, true);
 } 

 override public void deinit(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  unit.SetNavTag(EnumNavTag.NonDestSpawn, false);
  unit.SetNavTag(EnumNavTag.NearDestSpawn, false);
 } 

 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
    
  //already near or in the non dest spawn
  if (unit.HasNavTag(EnumNavTag.NonDestSpawn))
  {
   var ninfo = unit.GetNavTile(0.25f);
   if (ninfo.node != null && ninfo.node.Tag == 1)
   {
    
    if (!unit.combat.screen_check ||
      G.self.wcamera.IsInBounds(unit.controller.GetCenter()))
    {
     //break loop
     return BHS.SUCCESS;
    }
   }
  }
   
  Vector3 unit_pos = unit.transform.position;
  Vector3 target_pos = Vector3.zero;
  PosUtils.Apply(conf.pos, unit.transform, ref target_pos);

  // A squared distance under 1.1 means within about 1.05 units of the configured position, which
  // also ends the node.
  if ((target_pos - unit_pos).sqrMagnitude < 1.1f)
  {
   return BHS.SUCCESS;
  }
        
  //---
  float new_path_interval = 0.7f;
  if (Time.time - last_request_time > new_path_interval)
  {
   last_request_time = Time.time;
   unit.nav_path.Set(unit.seeker.StartPath(unit_pos, target_pos));
  }
    
  if (unit.nav_path.IsReturned() && unit.nav_path.Length > 0)
  {
   unit.nav_path[unit.nav_path.Length - 1] = target_pos;
  }
      
  return BHS.RUNNING;
 }
};

//====================================================================
// 
//
public class Node_Script_UnitFindScatterNavPath : ScriptNode<Script_UnitFindScatterNavPath>
{
 /// <summary>
 /// MAX_TRIES caps path attempts, MIN_PATH_LEN is the shortest accepted path, and each retry turns
 /// the escape direction a further ANGLE_DELTA degrees.
 /// </summary>
 private const uint MAX_TRIES = 6;
 private const float MIN_PATH_LEN = 4.5f;
 private const float ANGLE_DELTA = 35.0f;

 /// <summary>
 /// upos and ppos are captured once in init, so every retry uses the unit and player positions from
 /// when the node started.
 /// </summary>
 private Vector3 upos;
 private Vector3 ppos;
 private Pathfinding.Path path;
 private uint tries;

 override public void init(Object agent)
 {
  path = null;
  tries = 0;

  Unit unit = agent.AsComponent<Unit>();
  upos = unit.transform.position;
  ppos = G.self.player.transform.position;

  TryPath(unit);
 } 

 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  if (path == null || !path.IsDone())
  {
   return BHS.RUNNING;
  }
   
  // A finished path shorter than MIN_PATH_LEN is rejected and retried until tries reaches
  // MAX_TRIES; then the node fails.
  if (path.GetTotalLength() < MIN_PATH_LEN)
  {
   if (tries >= MAX_TRIES)
   {
    return BHS.FAILURE;
   }
   TryPath(unit);
   return BHS.RUNNING;
  }

  // Only an accepted path is handed to the unit's nav_path.
  unit.nav_path.Set(path);

  return BHS.SUCCESS;
 }

 void TryPath(Unit unit)
 {
  // This direction points from the player toward the unit, that is, away from the player.
  Vector3 dir = (upos - ppos).normalized;

  // A random sign picks the side, and the angle grows with tries: try 0 goes straight away from
  // the player, and try 2 turns 70 degrees to a random side.
  int sign = Random.Range(0.0f, 1.0f) > 0.5f ? -1 : 1;
  dir = Quaternion.Euler(0,  sign * tries * ANGLE_DELTA, 0) * dir;

  //check exact point where unit will stay
  Vector3 end_test = Vector3.zero;
  // The candidate end is ppos plus dir times conf.dist. A path is started from upos only when
  // LinecastBounds returns true, using the end_test it fills with y set to 0.
  bool is_ok = G.self.wcamera.LinecastBounds(unit.transform.position,
    ppos + dir * conf.dist, ref end_test);

  if (is_ok)
  {
   end_test.y = 0;
   path = unit.seeker.StartPath(upos, end_test);
  }
  //--------
  ++tries;
 }

 override public string inspect(Object agent)
 {
  return "(path is " + (path != null ? "defined" : "null") + "; "
    + (path != null ? path.IsDone() ? "is done" : "in progress" : string.Empty) + ")";
 }
};

//====================================================================
//
//
public class Node_Script_UnitFindAvoidPointNavPath : ScriptNode<Script_UnitFindAvoidPointNavPath>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
    
  Vector3 src = unit.transform.position;
  Vector3 src_bias = Vector3.zero;
  // Without a configured position the node fails; a position that cannot be resolved is logged and
  // also fails.
  if (conf.pos.type != POSITION.NONE)
  {
   if (!PosUtils.TryApply(conf.pos, unit.transform, ref src_bias))
   {
    Log.Error("Could not resolve pos");
    return BHS.FAILURE;
   }
  } else
  {
   return BHS.FAILURE;
  }
    

  Vector3 end = Vector3.zero;
  // The path starts at the unit, but the boundary point is searched from the resolved position.
  // When no point is found, no path is set, yet the node still succeeds.
  if (PosUtils.NearestScreenBoundaryPos(src_bias, conf.screen_offset, false, ref end))
  {
   unit.nav_path.Set(unit.seeker.StartPath(src, end));
  }

  return BHS.SUCCESS;
 }
};
//====================================================================
//
//
public class Node_Script_UnitFindOffscreenNavPath : ScriptNode<Script_UnitFindOffscreenNavPath>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
    
  Vector3 src = unit.transform.position;
  Vector3 end = Vector3.zero;
  // The same boundary search, here from the unit's own position and with the flag set to true; the
  // node succeeds whether or not a path was started.
  if (PosUtils.NearestScreenBoundaryPos(src, conf.screen_offset, true, ref end))
  {
   unit.nav_path.Set(unit.seeker.StartPath(src, end));
  }
  return BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_UnitScatterSelf : ScriptNode<Script_UnitScatterSelf>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  if (unit.is_interactive && unit.flags.is_responsive.Yes())
  {
   // The count includes this unit itself, since it is interactive here, so a count of 1 means no
   // other interactive unit shares its party.
   int partymates = 0;
   for (int i = 0; i < G.self.units.Count; ++i)
   {
    Unit u = G.self.units[i];
    if (u.combat.party == unit.combat.party && u.is_interactive)
    {
     partymates++;
    }
   }

   if (partymates == 1)
   {
    unit.ai.state = EnumScriptState.Scatter;
   }
  }
  return BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_UnitSetState : ScriptNode<Script_UnitSetState>
{
 override public BHS execute(Object agent)
 {
  for (int i = 0; i < G.self.units.Count; ++i)
  {
   Unit u = G.self.units[i];
   // Every unit in the world whose ntag matches gets the new state, not just the agent; the node
   // succeeds even with no match.
   if (u.ntag == conf.tag)
   {
    u.ai.state = conf.state;
   } 
  }
  return BHS.SUCCESS;
 }
};

//====================================================================
// 
//
public class Node_Script_ScatterSentinel : ScriptNode<Script_ScatterSentinel>
{
 /// <summary>
 /// -1 means this node has not triggered a scatter yet.
 /// </summary>
 private float last_scatter_time = -1.0f;
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
        
  // While the unit is inactive, already scattering, in a spawn, activation, deactivation or death
  // state, or outside the camera view, the node only waits. The view test uses a 1-unit box at the
  // unit's position.
  if (!unit.is_active ||
      unit.ai.state == EnumScriptState.Scatter ||
      unit.ai.state == EnumScriptState.Spawn ||
      unit.ai.state == EnumScriptState.Activation ||
      unit.ai.state == EnumScriptState.Deactivation ||
      unit.ai.state == EnumScriptState.Death ||
      !G.self.wcamera.IsInView(new Bounds(unit.transform.position, Vector3.one)))
  {
   return BHS.RUNNING;
  }
  //-----
  if (last_scatter_time == -1.0f ||
    Time.time - last_scatter_time > 0.7f)
  {
   for (int i = 0; i < G.self.units.Count; ++i)
   {
    Unit u = G.self.units[i];
    if (u == unit || u.combat.party != unit.combat.party)
    {
     continue;
    }
    if (u.ai.state == EnumScriptState.Attack)
    {
     last_scatter_time = Time.time; 
     //--
     unit.ai.state = EnumScriptState.Scatter;
     break;
    }
   }
  }
   
  return BHS.RUNNING;
 }
};
//====================================================================
// 
//
public class Node_Script_RollRandom : ScriptNode<Script_RollRandom>
{
 static private readonly System.Random random = new System.Random();
 override public BHS execute(Object agent)
 {
  // r is in 0..99 and the node succeeds when r <= p. With p = 30, 31 of 100 outcomes succeed; with
  // p >= 99 every roll succeeds.
  var r = random.Next(100);
  return conf.p < r ? BHS.FAILURE : BHS.SUCCESS;
 }
};

//====================================================================
// 
//
public class Node_Script_GoldSentinel : ScriptNode<Script_GoldSentinel>
{
 private uint gold_clicks;
 private uint gold;
 private uint last_gold;
  
 override public void init(Object agent)
 {
  gold_clicks = 0;
  // is_click selects the click counter, which starts at 0, or the inventory amount of this item as
  // the baseline. last_gold is never updated afterwards, so the gain counts from the moment the
  // node started.
  gold = (conf.is_click == 1 ? gold_clicks :
   G.self.player.inventory.GetTotalAmount(0x67A61F6));
  last_gold = gold;

  // The handler is attached here and detached in deinit; without deinit it would stay attached to
  // G.self and keep counting.
  G.self.OnLootClick += OnLootClick;
 }

 override public void deinit(Object agent)
 {
  G.self.OnLootClick -= OnLootClick;
 }

 void OnLootClick(Loot loot)
 {
  // Only loot whose proto_id equals the item id used for the inventory count increments the click
  // counter.
  if (loot.item.proto_id == 0x67A61F6)
  {
   gold_clicks++;
  }
 }

 override public BHS execute(Object agent)
 {
  gold = (conf.is_click == 1 ? gold_clicks :
   G.self.player.inventory.GetTotalAmount(0x67A61F6));
  uint gain = gold - last_gold;
  // For example, with threshold 50, last_gold 120 and gold 175, the gain is 55 and the node
  // succeeds.
  if (gain >= conf.threshold)
  {
   return BHS.SUCCESS;
  }
  //---
  return BHS.RUNNING;
 }

 override public string inspect(Object agent)
 {
  return "(" + (conf.is_click == 1 ? "watch click " : "watch count ")
   + gold + "/" + conf.threshold + "; saved:" + last_gold + " )";
 }
};
//====================================================================
// 
//
public class Node_Script_DamageSentinel : ScriptNode<Script_DamageSentinel>
{
 private uint health;
 private uint last_health;
 private uint total_health;
 private bool relative;

 override public void init(Object agent)
 {
  // is_percent equal to 1 measures health as HP_PERCENT times 100, rounded, so 0.374 becomes 37;
  // any other value uses raw HP.
  health = (conf.is_percent != 1?
   agent.AsComponent<CombatUnit>().HP :
   (uint)Mathf.Round(agent.AsComponent<CombatUnit>().HP_PERCENT * 100));
  last_health = health;
  // Relative mode applies only when the absolute threshold is effectively zero and a relative
  // threshold is set.
  relative = conf.threshold < 0.001f && conf.threshold_rel > 0.001f;
 }

 override public BHS execute(Object agent)
 {
  CombatUnit combat = agent.AsComponent<CombatUnit>();
  health = (conf.is_percent != 1 ? 
   combat.HP : (uint)Mathf.Round(combat.HP_PERCENT * 100));
  total_health = (uint)(conf.is_percent != 1 ?
   combat.HP_MAX : 100);
  
  // The baseline resets when health rises, as after healing, or when the baseline exceeds the
  // maximum. This keeps last_health at or above health, so the unsigned subtraction below cannot
  // wrap.
  if (last_health < health || last_health > total_health)
  {
   last_health = health;
  }

  uint gain = last_health - health;
  // Relative example: HP_MAX 200, baseline 180, health 150 gives a gain of 30 and a ratio of 0.15,
  // which meets threshold_rel 0.1. The baseline then moves to current health, so the next trigger
  // needs fresh damage.
  if (!relative && gain >= conf.threshold ||
    relative && (float)gain/(float)total_health >= conf.threshold_rel)
  {
   last_health = conf.is_percent != 1 ? combat.HP :
     (uint)Mathf.Round(combat.HP_PERCENT * 100);
   return BHS.SUCCESS;
  }
  //---
  return BHS.RUNNING;
 }

 override public string inspect(Object agent)
 {
  return "(" + (conf.is_percent != 1 ? "watch points " : "watch perc ")
   + conf.threshold + " - " + health + "/" + total_health
   + " hp/last_hp" + health + " /" + last_health + ")";
 }
};
//====================================================================
// 
//
public class Node_Script_HealGuard : ScriptNode<Script_HealGuard>
{
 private float freq_call_timer;
 private float hp_accum;

 override public void init(Object agent)
 {
  freq_call_timer = 0.0f;
  hp_accum = 0.0f;
 }

 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  
  // The timer counts down by frame time and fires every 1/freq_per_sec seconds. With freq 2 and
  // value 0.4, the accumulator goes 0.4, 0.8, 1.2 over 1.5 seconds, then heals 1 point and resets
  // to 0, dropping the 0.2.
  freq_call_timer -= Time.deltaTime;
  if (freq_call_timer <= 0)
  {
   freq_call_timer = 1.0f / conf.freq_per_sec;
   hp_accum += conf.value;
   if (hp_accum >= 1.0f)
   {
    unit.combat.Heal((uint)hp_accum, 0.0f);
    hp_accum = 0.0f;
   }
  }

  return BHS.RUNNING;
 }
};
//====================================================================
// 
//
public class Node_Script_CheckCooldown : ScriptNode<Script_CheckCooldown>
{
 /// <summary>
 /// last_time stays 0 until the first success, so the first execute succeeds at once. init leaves
 /// it untouched, so the cooldown carries over between runs of the same node.
 /// </summary>
 private float last_time;

 override public void init(Object agent)
 {
 }

 override public BHS execute(Object agent)
 {

  if (last_time == 0.0f ||
    Time.time - last_time > conf.cooldown)
  {
   last_time = Time.time;
   return BHS.SUCCESS;
  }

  return BHS.FAILURE;
 }
};

//====================================================================
// 
//
public class Node_Script_FireCircleCheck : ScriptNode<Script_FireCircleCheck>
{
 private float last_time;

 override public void init(Object agent)
 {
 }

 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  Unit target = unit.combat.target;
  // Same cooldown rule, plus a percent chance roll (Random.Range gives 0..99) and a minimum
  // distance compared in squared form. A failed roll or too close a target does not start the
  // cooldown.
  if (last_time == 0.0f ||
    Time.time - last_time > conf.cooldown)
  {
   //-----------------------------
   if (Random.Range(0, 100) < conf.chance && target != null && 
     (target.transform.position - unit.transform.position).sqrMagnitude >=
    conf.min_distance * conf.min_distance)
   {
    last_time = Time.time;
    return BHS.SUCCESS;
   }
   
  }
  //-----------------------------
  return BHS.FAILURE;
 }
};

//====================================================================
// 
//
public class Node_Script_UnitWorldUnregister : ScriptNode<Script_UnitWorldUnregister>
{
 override public void init(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  // Unregistration happens once, when the node is initialised; the node has no execute logic of
  // its own here.
  unit.RegisterInWorld(false);
 }
};
//====================================================================
// 
//
public class Node_Script_MarkNonTarget : ScriptNode<Script_MarkNonTarget>
{
	override public void init(Object agent)
	{
		Unit unit = agent.AsComponent<Unit>();
		// set equal to 1 makes the unit targetable, and any other value makes it untargetable.
		unit.MarkCanBeTarget(conf.set == 1);
	}
};
//====================================================================
// 
//
public class Node_Script_MarkNonTargetTemp : ScriptNode<Script_MarkNonTargetTemp>
{
	override public void init(Object agent)
	{
		Unit unit = agent.AsComponent<Unit>();
		unit.MarkCanBeTarget(false);
	}

	/// <summary>
	/// defer always restores targetable, not whatever value the unit had before init.
	/// </summary>
	override public void defer(Object agent)
	{
		Unit unit = agent.AsComponent<Unit>();
		unit.MarkCanBeTarget(true);
	}
};
//====================================================================
// 
//
public class Node_Script_SetMassTemp : ScriptNode<Script_SetMassTemp>
{
 /// <summary>
 /// Mass before init, restored in defer so the change lasts only while the node is active.
 /// </summary>
 private float prev_mass;
	override public void init(Object agent)
	{
	 Unit unit = agent.AsComponent<Unit>();
	 prev_mass = unit.mass;
  unit.mass = conf.mass;
 }

	override public void defer(Object agent)
	{
	 Unit unit = agent.AsComponent<Unit>();
  unit.mass = prev_mass;
 }
};
//====================================================================
// 
//
public class Node_Script_UnitHideShadow : ScriptNode<Script_UnitHideShadow>
{
 override public BHS execute(Object agent)
 {
  Unit unit = agent.AsComponent<Unit>();
  unit.ShowShadow(false);
  return BHS.SUCCESS;
 }
};
//====================================================================
// 
//
public class Node_Script_EnableChild : ScriptNode<Script_EnableChild>
{
 override public BHS execute(Object agent)
 {
  GameObject targ = TargetUtils.Resolve(conf.target, agent as GameObject); 
  GameObject child = null;
  // The path "/" means the resolved target itself; otherwise the child is looked up by path,
  // recursively when recurse is 1.
  if (conf.path.Equals("/"))
  {
   child = targ;
  } else
  {
   child = conf.recurse == 1 ? targ.GetChildRecursive(conf.path) :
    targ.GetChild(conf.path);
  }
  var enable = conf.enable == 1;
  // On enable, the particle systems visited by ForeachComponentR are cleared first, so they start
  // without particles left from before.
  if (enable)
  {
   //----
   child.ForeachComponentR<ParticleSystem>(c =>
   {
    (c as ParticleSystem).Clear();
   });
  }
  child.SetActive(enable);
  return BHS.SUCCESS;
 }

 override public string inspect(Object agent)
 {
  // inspect shows only the configured child path.
  return conf.path;
 }
};

}//ns
