/*
 * Dodges projectiles. A position counts a hit for each projectile whose flat start-to-destination
 * segment passes within 1 unit of it and whose target party group includes the unit's party. When
 * the unit's position has hits, up to 20 random nearby land points are tried, and the one with the
 * fewest hits is stored. The static helpers are also used by the projectile-attack condition node.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_GetProjectilesAvoidPos : ScriptNode<Script_GetProjectilesAvoidPos>
	{
    private const uint MAX_ITERATIONS = 20u;

    public override BHS execute(UnityEngine.Object agent)
    {
      var unit = agent.AsComponent<Unit>();
      var unit_pos = unit.transform.position;

      var hits = CalcProjectilesHits(unit_pos, unit.party);
      // With no threatening projectile there is nothing to dodge, so the node fails.
      if (hits == 0u)
        return BHS.FAILURE;

      var found_pos = Vector3.zero;
      var res = CalcProjectilesAvoidPos(unit, hits, ref found_pos);

      if (res == false)
        return BHS.FAILURE;
      unit.memory.Set((VarName)conf.var, found_pos);
      return BHS.SUCCESS;
    }

    public static bool IsUnitUnderProjectilesAttack(Unit unit)
    {
      var hits = CalcProjectilesHits(unit.transform.position, unit.party);
      return hits != 0u;
    }

    //Return hits
    public static uint CalcProjectilesHits(Vector3 pos, EnumParty party)
    {
      // The count is one per threatening projectile, so overlapping paths add up.
      uint hits = 0u;
      for (int i = 0; i < G.self.projectiles.Count; ++i)
      {
        var projectile = G.self.projectiles[i];
        if (IsProjectileHitPos(projectile, pos, party))
          hits++;
      }

      return hits;
    }

    /// <summary>
    /// The hits argument is the baseline to beat, and each improvement lowers it so later samples
    /// must do better than the best so far. The search stops at a zero-hit point or after 20
    /// samples. A false result means no sample improved, and avoid_pos is left untouched.
    /// </summary>
    public static bool CalcProjectilesAvoidPos(Unit unit, uint hits, ref Vector3 avoid_pos)
    {
      var unit_pos = unit.transform.position;
      uint iterations = 0u;
      var found = false;
      while (true)
      {
        ++iterations;
        var rot = Quaternion.AngleAxis(UnityEngine.Random.Range(0, 361), Vector3.up);
        // Candidates lie 0.5 to 2 units from the unit at a whole-degree angle and are snapped to
        // LAND navigation.
        var new_pos = PosUtils.CapNavPosition(unit_pos + rot * (Vector3.forward * UnityEngine.Random.Range(0.5f, 2.0f)), EnumNavTag.LAND);

        var new_hits = CalcProjectilesHits(new_pos, unit.party);
        if (new_hits < hits)
        {
          found = true;
          avoid_pos = new_pos;
          hits = new_hits;
        }
        if (new_hits == 0u || iterations >= MAX_ITERATIONS)
          return found;
      }
    }

    public static bool IsProjectileHitPos(Projectile projectile, Vector3 pos, EnumParty party)
    {
      // The y values of start, end and position are zeroed so the test runs on the ground plane
      // and height differences are ignored.
      var start = projectile.transform.position;
      start.y = 0.0f;
      var end = projectile.GetDest();
      end.y = 0.0f;
      pos.y = 0.0f;
      return Combat.IsPartyGroupMember(projectile.conf.target.party, party) && DistanceToSegment(start, end, pos) <= 1.0f; //DistanceToSegment = 1.0f = 1 meter around the highlighted line
    }

    //http://stackoverflow.com/questions/849211/shortest-distance-between-a-point-and-a-line-segment
    public static float DistanceToSegment(Vector3 start, Vector3 end, Vector3 point)
    {
      // Points behind start use their distance to start, points past end use their distance to end.
      // Other points use their distance to the line through start and end.
      if (Vector3.Dot(end - start, point - start) < 0.0f)
        return (point - start).magnitude;
      if (Vector3.Dot(start - end, point - end) < 0.0f)
        return (point - end).magnitude;
      // For example, start (0,0,0), end (10,0,0) and point (3,0,2) pass both dot tests, and the
      // cross product with the unit direction has magnitude 2. Point (-1,0,0) fails the first test
      // and returns 1.
      float distance = Vector3.Cross((end - start).normalized, point - start).magnitude;
      return distance;
    }
  }
}
