using UnityEngine;
using System;

namespace game
{
  /// <summary>
  /// Chooses where the unit should aim a line attack. For each suitable enemy it simulates an
  /// attack from the unit toward that enemy, extended toward the camera bounds. It counts how many
  /// suitable enemies the attack rectangle covers and keeps the aim point with the most hits. With
  /// no suitable enemies the unit's own position is stored.
  /// </summary>
  public class Node_Script_GetEnemyUnitsBestLineAttackPos : ScriptNode<Script_GetEnemyUnitsBestLineAttackPos>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();
      var pos = unit.transform.position;
      uint best_damaged = 0u;
      var best_pos = pos;
      for (int i = 0; i < G.self.units.Count; ++i)
      {
        var enemy_unit = G.self.units[i];
        if(IsUnitSuitable(unit,enemy_unit) == false)
          continue;

        var attack_pos = Vector3.zero;
        uint damged = 0u;
        CalcAttack(unit, enemy_unit, ref attack_pos, ref damged);

        // While the best count is still 0, every new candidate replaces it, so the last zero-hit
        // target wins. Once hits exist, only a strictly higher count replaces, so ties keep the
        // earlier one.
        if (damged > best_damaged || best_damaged == 0u)
        {
          best_damaged = damged;
          best_pos = attack_pos;
        }
      }

      unit.memory.Set((VarName)conf.var, best_pos);
      return BHS.SUCCESS;
    }

    bool IsUnitSuitable(Unit agent_unit, Unit unit)
    {
      var wcamera = G.self.wcamera;
      return unit.can_be_target && Combat.IsEnemy(agent_unit.party, unit.party) && wcamera.IsFullyInBounds(unit);
    }

    void CalcAttack(Unit agent_unit, Unit unit, ref Vector3 res, ref uint units_damaged)
    {
      // The count is reset here because callers pass in their own counter.
      units_damaged = 0u;
      var attack_start = agent_unit.transform.position;
      var attack_dest = unit.transform.position;
      var attack_end = CapPosition(attack_start, attack_dest, agent_unit.nav_tags_bits);

      for (int i = 0; i < G.self.units.Count; ++i)
      {
        var damaged_unit = G.self.units[i];
        if (IsUnitSuitable(agent_unit, damaged_unit) == false)
          continue;

        // The rectangle starts at the attacker, runs to the capped end point, uses conf.radius as
        // its width parameter, and tests each suitable unit's combat component.
        if (Combat.IsAttackRectangleOk(attack_start,attack_end-attack_start,conf.radius,Vector3.Distance(attack_start,attack_end),damaged_unit.combat))
        {
          units_damaged++;
        }
      }

      // When nothing would be hit, the target's own position is used rather than the capped end
      // point.
      if (units_damaged == 0u)
      {
        res = attack_dest;
      }
      else
      {
        res = attack_end;
      }
    }

    Vector3 CapPosition(Vector3 from, Vector3 to, int nav_tags)
    {
      // The probe runs 30 units from the attacker through the target.
      var pos_far = from + (to - from).normalized * 30; // Long range target at most
      var pos_new = to;

      // When TryCapBounds succeeds, the 2-unit pull toward the attacker applies to whatever it
      // left in pos_new. Otherwise pos_new stays at the target.
      if (G.self.wcamera.TryCapBounds(from, pos_far, ref pos_new))
      {
        // Move target pos aside to reveal exact direction to attack with
        pos_new += (from - pos_new).normalized * 2;
      }

      // The final point is always snapped onto the attacker's navigation area.
      return PosUtils.CapNavPosition(pos_new, nav_tags);
    }
  }
}
