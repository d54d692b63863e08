/*
 * Picks a retreat point for the unit by sampling a 5x5 grid over the camera viewport. Each grid
 * point is projected onto the ground and snapped to the unit's navigation tags. The point with the
 * largest summed distance to enemy targets fully inside the camera bounds wins and is stored in
 * the configured memory variable.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_GetEnemyUnitsBestAwayPos : ScriptNode<Script_GetEnemyUnitsBestAwayPos>
  {
    private const float CAM_BORDER_THRESHOLD = 0.1f; // Board offset to make most far points obtainable (if possible)
    private const int GRID_X = 5; // Grid width
    private const int GRID_Y = 5; // Grid height
    /// <summary>
    /// This gives 25 grid points in total.
    /// </summary>
    private const int POINTS_COUNT = GRID_Y * GRID_Y;
    private const float STEP_X = 1f / (GRID_X - 1); // X offset between points
    private const float STEP_Y = 1f / (GRID_Y - 1); // Y offset between points

    public Vector3 CalcPoint(int i)
    {
      // Indexes run row by row. For example, i = 7 gives x = 2 and y = 1, which is viewport (0.5,
      // 0.25).
      var x = i % GRID_X;
      var y = i / GRID_Y;

      return CalcPoint(STEP_X * x, STEP_Y * y);
    }

    public Vector3 CalcPoint(float x, float y)
    {
      // Viewport coordinates are clamped to 0.1 through 0.9, so the grid's edge points 0 and 1
      // land at 0.1 and 0.9.
      return G.self.wcamera.ViewportPointToGround(new Vector3(Mathf.Clamp(x, CAM_BORDER_THRESHOLD, 1.0f - CAM_BORDER_THRESHOLD), Mathf.Clamp(y, CAM_BORDER_THRESHOLD, 1.0f - CAM_BORDER_THRESHOLD), 1.0f));
    }

    public float CalcEnemyUnitsDistance(Unit agent_unit, Vector3 point)
    {
      // Distances are summed, not minimized, so a point far from most enemies can win even if one
      // enemy is close.
      var dist = 0.0f;

      for (int i = 0; i < G.self.units.Count; ++i)
      {
        var unit = G.self.units[i];
        if (!IsUnitSuitable(agent_unit, unit)) continue;
        dist += Vector3.Distance(point, unit.transform.position);
      }

      return dist;
    }

    bool IsUnitSuitable(Unit agent_unit, Unit unit)
    {
      var wcamera = G.self.wcamera;
      // An enemy counts only if it can be targeted, belongs to an enemy party, and is fully inside
      // the camera bounds.
      return unit.can_be_target && Combat.IsEnemy(agent_unit.party, unit.party) && wcamera.IsFullyInBounds(unit);
    }

    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();

      var max_dist = 0f;
      // A random grid point is chosen first. With no suitable enemies every sum is 0, none beats
      // the starting max of 0, and this random point is kept.
      var best_point = PosUtils.CapNavPosition(CalcPoint(UnityEngine.Random.Range(0, POINTS_COUNT)), unit.nav_tags_bits);
      for (int i = 0; i < POINTS_COUNT; ++i)
      {
        var point = PosUtils.CapNavPosition(CalcPoint(i), unit.nav_tags_bits);
        var dist = CalcEnemyUnitsDistance(unit, point);
        if(dist > max_dist)
        {
          best_point = point;
          max_dist = dist;
        }
      }

      unit.memory.Set((VarName)conf.var, best_point);
      return BHS.SUCCESS;
    }
  }
}
