/*
 * Keeps a static registry of combat units and, once per Update, gives each unit that has a current
 * target a 2D spot to attack it from, so attackers of one target spread around it instead of
 * stacking. Update groups attacker–target pairs by target and puts the nearest attackers first, so
 * they claim spots before farther ones and later searches steer around those claims. Party helpers
 * decide hostility through bit masks, FindClosestTarget picks a target, and the IsAttack*Ok tests
 * check reach by circle, rectangle or sector. Init must supply the camera before Update does any
 * work, and RequestTargetInfo reports the spot Update chose.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace game {



public static class Combat
{
    /// <summary>
    /// Camera used for on-screen tests; stays null until Init, and Update returns early while it
    /// is.
    /// </summary>
    static WorldCamera wcam;
    /// <summary>
    /// Every registered unit; Update, target search and conflict checks all scan this list, and
    /// Register keeps duplicates out of it.
    /// </summary>
    static List<CombatUnit> units = new List<CombatUnit>();

    public static void Init(WorldCamera wcam_)
    {
        wcam = wcam_;
    }

    public static void Register(CombatUnit u)
    {
        // IndexOf is a linear scan, so registering costs O(n), and registering the same unit again
        // changes nothing.
        if(units.IndexOf(u) == -1)
            units.Add(u);
    }

    // Returns true if something have unregistered
    public static bool Unregister(CombatUnit u)
    {
        // Find all units which targetting this unit and disable target there
        // NOTE: N^2 
        for(int i = 0; i < units.Count; ++i)
        {
            // Clearing cutarget on each attacker of u means Update and
            // FindConflictingAttackPositionUnit no longer reach the removed unit through another
            // unit.
            if(units[i].cutarget == u)
            {
                units[i].cutarget = null;
            }
        }
        // Returns false when u was never registered; the target clearing above runs in that case
        // too.
        return units.Remove(u);
    }

    public static bool IsEnemy(EnumParty src, EnumParty dst)
    {
        // Neutral sources treat only the player side as hostile; for example src NEUTRAL with dst
        // OPPONENT gives false.
        if(src == EnumParty.NEUTRAL)
            return IsPartyGroupMember(EnumParty.PLAYER | EnumParty.PLAYER_ALLY, dst);
        // For src PLAYER_ALLY the enemy group is OPPONENT | OPPONENT_ALLY, so dst OPPONENT gives
        // true; a src on neither side gets NONE and has no enemies.
        return IsPartyGroupMember(GetEnemiesPartyGroup(src), dst);
    }

    // Resolve relative and abstract parties
    public static EnumParty ResolveParty(EnumParty unit_party, EnumParty party)
    {
        // ALLY and ENEMY are relative values turned into a concrete group for unit_party; any
        // other value, whether a single party or a mask, passes through unchanged.
        if(party == EnumParty.ALLY)
            return GetAlliesPartyGroup(unit_party);
        if(party == EnumParty.ENEMY)
            return GetEnemiesPartyGroup(unit_party);
        return party;
    }

    public static bool IsPartyGroupMember(EnumParty group_party, EnumParty party)
    {
        // True when the masks share any bit, so a multi-bit party counts as a member if just one
        // of its bits is in the group.
        return (group_party & party) != EnumParty.NONE;
    }

    public static EnumParty GetEnemiesPartyGroup(EnumParty party)
    {
        if(IsPartyGroupMember(EnumParty.PLAYER | EnumParty.PLAYER_ALLY, party))
            return EnumParty.OPPONENT | EnumParty.OPPONENT_ALLY;
        if(IsPartyGroupMember(EnumParty.OPPONENT | EnumParty.OPPONENT_ALLY, party))
            return EnumParty.PLAYER | EnumParty.PLAYER_ALLY;
        // A party on neither side, such as NEUTRAL or NONE, has no enemy group.
        return EnumParty.NONE;
    }

    public static EnumParty GetAlliesPartyGroup(EnumParty party)
    {
        if(IsPartyGroupMember(EnumParty.PLAYER | EnumParty.PLAYER_ALLY, party))
            return EnumParty.PLAYER | EnumParty.PLAYER_ALLY;
        if(IsPartyGroupMember(EnumParty.OPPONENT | EnumParty.OPPONENT_ALLY, party))
            return EnumParty.OPPONENT | EnumParty.OPPONENT_ALLY;
        return EnumParty.NONE;
    }

    // Is party mask member contains party
    public static bool IsMatch(EnumParty mask, EnumParty p)
    {
        return (mask & p) != EnumParty.NONE;
    }

    /// <summary>
    /// Candidate for FindClosestTarget; dist2 is the squared distance, which is enough for ordering
    /// without a square root.
    /// </summary>
    struct PotentialTarget
    {
        public CombatUnit t;
        public float dist2;
    }
    /// <summary>
    /// Shared buffer, cleared at the start of each FindClosestTarget call.
    /// </summary>
    static List<PotentialTarget> potential_targets = new List<PotentialTarget>();
    class TargetsComparer : IComparer<PotentialTarget>
    {
        public TargetsComparer() {}

        /// <summary>
        /// Orders by fewer attackers first, then by smaller squared distance; a target with 1
        /// attacker at dist2 100 sorts before one with 2 attackers at dist2 4.
        /// </summary>
        public int Compare(PotentialTarget a, PotentialTarget b) 
        {
            if(a.t.attackers == b.t.attackers)
            {
                return b.dist2 <= a.dist2 ? 1 : -1;
            }
            return b.t.attackers <= a.t.attackers ? 1 : -1;
        }
    }
    static TargetsComparer targets_cmp = new TargetsComparer();
    /// <summary>
    /// Returns the registered enemy with the fewest attackers, the nearest among ties, or null when
    /// none qualify; with screen_check, candidates not at least partly in the camera view are
    /// skipped.
    /// </summary>
    public static CombatUnit FindClosestTarget(CombatUnit u, bool screen_check)
    {
        potential_targets.Clear();
        for(int i = 0; i < units.Count; ++i)
        {
            var t = units[i];
            var p = t.gameObject.GetComponent<Unit>();
            if(!p.can_be_target)
                continue;
            if(!IsEnemy(u.party, t.party))
                continue;
            if(screen_check && !wcam.IsPartiallyInBounds(p))
                continue;

            float dist2 = (t.pos2D - u.pos2D).sqrMagnitude;
            potential_targets.Add(new PotentialTarget{
                  t = t
                , dist2 = dist2
            });
        }
        if(potential_targets.Count == 0)
            return null;

        potential_targets.Sort(targets_cmp);
        var new_target = potential_targets[0];
        return new_target.t;
    }

    public static bool IsAttackDistanceOk(CombatUnit u, CombatUnit t)
    {
        return IsAttackDistanceOk(u.transform.position, u.attack_radius, u.attack_radius_min, t);
    }

    public static bool IsAttackDistanceOk(Vector3 pos, float radius, float radius_min, CombatUnit t)
    {
        // Passes when the target circle, widened by ATTACK_DIST_THRESHOLD, meets the attack circle
        // widened by the same amount and, for a nonzero radius_min, does not meet the inner circle
        // shrunk by the threshold on both sides; radius_min 0 turns the inner test off, and a
        // radius of 0 or less always fails.
        return radius > 0 &&
            Collision.TestCircles(pos.FromXZ(), radius + Settings.ATTACK_DIST_THRESHOLD, t.pos2D, t.radius + Settings.ATTACK_DIST_THRESHOLD) &&
            (radius_min == 0 || !Collision.TestCircles(pos.FromXZ(), radius_min - Settings.ATTACK_DIST_THRESHOLD, t.pos2D, t.radius - Settings.ATTACK_DIST_THRESHOLD));
    }

    /// <summary>
    /// Same ring test as the CombatUnit overload, but with a raw target position and radius, both
    /// projected to the XZ plane.
    /// </summary>
    public static bool IsAttackDistanceOk(Vector3 pos, float radius, float radius_min, Vector3 t_pos, float t_radius)
    {
        return radius > 0 &&
            Collision.TestCircles(pos.FromXZ(), radius + Settings.ATTACK_DIST_THRESHOLD, t_pos.FromXZ(), t_radius + Settings.ATTACK_DIST_THRESHOLD) &&
            (radius_min == 0 || !Collision.TestCircles(pos.FromXZ(), radius_min - Settings.ATTACK_DIST_THRESHOLD, t_pos.FromXZ(), t_radius - Settings.ATTACK_DIST_THRESHOLD));
    }

    public static bool IsAttackRectangleOk(Vector3 pos, Vector3 heading, float width, float length, CombatUnit t)
    {
        var center = pos;
        var r = t.radius + Settings.ATTACK_DIST_THRESHOLD;
        // The heading becomes an angle around the up axis measured from world +Z, which orients
        // the rectangle centered on pos.
        var angle = MathUtils.AngleAroundAxis(new Vector3(0,0,1), heading, Vector3.up);

        return width > 0 && length > 0 &&
            Collision.SimpleOBBvsCircle(center, width, length, angle, t.pos2D, r);
    }

    public static bool IsAttackSectorOk(Vector3 pos, Vector3 heading, float radius, float radius_offset, float angle, CombatUnit t)
    {
        // Same ring idea as IsAttackDistanceOk, limited to the sector of the given angle around
        // heading; a nonzero radius_offset cuts out the inner part.
        return radius > 0 &&
            Collision.TestSectorVsCircle(pos.FromXZ(), radius + Settings.ATTACK_DIST_THRESHOLD, heading.FromXZ(), angle, t.pos2D, t.radius + Settings.ATTACK_DIST_THRESHOLD) &&
            (radius_offset == 0 || !Collision.TestSectorVsCircle(pos.FromXZ(), radius_offset - Settings.ATTACK_DIST_THRESHOLD, heading.FromXZ(), angle, t.pos2D, t.radius - Settings.ATTACK_DIST_THRESHOLD));
    }

    /// <summary>
    /// One attacker u with its current target t and their squared distance, rebuilt on every
    /// Update.
    /// </summary>
    struct CombatPair
    {
        public CombatUnit u;
        public CombatUnit t;
        public float dist2;
    }
    /// <summary>
    /// Sentinel for "no attack spot this update"; Update writes it into every unit first, and
    /// conflict checks and RequestTargetInfo treat it as unclaimed.
    /// </summary>
    static Vector2 NULL_POS = new Vector2(float.PositiveInfinity, float.PositiveInfinity);
    static List<CombatPair> pairs = new List<CombatPair>();
    class AttackersComparer : IComparer<CombatPair>
    {
        public AttackersComparer() {}
        /// <summary>
        /// Groups pairs by target, higher instance ID first, and within a group puts smaller dist2
        /// first, so the nearest attacker of each target is handled before the rest.
        /// </summary>
        public int Compare(CombatPair a, CombatPair b) 
        {
            if(a.t == b.t)
            {
                return b.dist2 <= a.dist2 ? 1 : -1;
            }
            return a.t.gameObject.GetInstanceID() <= b.t.gameObject.GetInstanceID() ? 1 : -1;
        }
    }
    static AttackersComparer pairs_cmp = new AttackersComparer();
    public static void Update()
    {
        // NOTE: WorldCamera is null before loading of the first level
        if(wcam == null)
            return;

        pairs.Clear();

        // reset positions and prepare pairs for the sorting
        for(int i = 0; i < units.Count; ++i)
        {
            var u = units[i];
            // The reset covers every unit, including those skipped below, so no spot from an
            // earlier update survives.
            u.target_pos2D = NULL_POS;

            // Only units with both target and cutarget set get a pair; the others keep NULL_POS.
            if(u.target == null)
                continue;

            var t = u.cutarget;
            if(t != null)
            {
                var pair = new CombatPair{
                      u = u
                    , t = t
                    , dist2 = (u.pos2D - t.pos2D).sqrMagnitude
                };
                pairs.Add(pair);
            }
        }

        // Because of this order, nearer attackers claim spots first;
        // FindConflictingAttackPositionUnit sees only spots already written during this pass.
        pairs.Sort(pairs_cmp);

        CombatUnit prev_target = null;
        uint prev_target_pairs_count = 0;
        for(int i = 0; i < pairs.Count; ++i)
        {
            var pair = pairs[i];

            if(prev_target != pair.t) 
                prev_target_pairs_count = 0;
            ++prev_target_pairs_count;

            bool found = false;

            // If the unit can already attack from where it stands, its own position becomes the
            // spot and no search runs.
            if(pair.u.CanAttack(pair.u.target, false))
            {
                found = true;
                pair.u.target_pos2D = pair.u.pos2D;
            }

            if(!found)
            {
                int flags = 0;
                if(pair.u.screen_check)
                    flags |= (int)Flags.ScreenCheck;

                float radius = pair.u.attack_radius;
                // The plain check has failed at this point; if the check passes once the minimum
                // radius is set to 0, the search uses attack_radius_min and sets MinRadius, so the
                // first candidate is pushed out from the target.
                if(pair.u.CanAttack(pair.u.target, pair.u.attack_radius, 0, false))
                {
                    flags |= (int)Flags.MinRadius;
                    radius = pair.u.attack_radius_min;
                }

                const int max_angle_counter = 6;
                // Each round treats the target as 0.5 larger, widening the ring of candidates; for
                // a target of radius 1 the rounds use 1, 1.5 and so on up to 3.5.
                for(int j = 0; j < max_angle_counter; ++j)
                {
                    Vector2 attack_pos;
                    if(FindAttackPos(pair.u, radius, pair.t, pair.t.radius + 0.5f * j, flags, out attack_pos))
                    {
                        found = true;
                        pair.u.target_pos2D = attack_pos;
                        break;
                    }
                }
            }

            // A unit with no spot keeps NULL_POS, so RequestTargetInfo reports error 3 for it.
            if(!found) 
                continue;

            pairs[i] = pair;

            prev_target = pair.t;
        }
    }

    /// <summary>
    /// Bit flags passed as int; ScreenCheck makes candidates stay on screen while the attacker is
    /// off screen, and MinRadius forces the first candidate out from the target.
    /// </summary>
    public enum Flags
    {
        None        = 0,
        ScreenCheck = 1 << 0,
        MinRadius   = 1 << 1,
    }

    /// <summary>
    /// Searches each rotation sense around the target separately; when both succeed, the spot
    /// nearer the attacker wins, and false means neither sense found a spot.
    /// </summary>
    static bool FindAttackPos(CombatUnit a, float a_attack_radius, CombatUnit t, float t_radius, int flags, out Vector2 result)
    {
        result = Vector2.zero;

        Vector2 res_p = Vector2.zero;
        Vector2 res_n = Vector2.zero;

        int max_attempts = 5;
        bool ok_p = FindAttackPosWidthDir(a, a_attack_radius, t, t_radius, 1, flags, max_attempts, out res_p);
        bool ok_n = FindAttackPosWidthDir(a, a_attack_radius, t, t_radius, -1, flags, max_attempts, out res_n);

        if(ok_p && !ok_n)
        {
            result = res_p;
            return true;
        }
        else if(!ok_p)
        {
            if(ok_n)
            {
                result = res_n;
                return true;
            }
        }
        else if(ok_p)
        {
            if(ok_n)
            {
                var ap_p = res_p - a.pos2D;
                var ap_n = res_n - a.pos2D;
                result = ap_p.sqrMagnitude < ap_n.sqrMagnitude ? res_p : res_n;
                return true;
            }
        }

        return false;
    }

    static bool FindAttackPosWidthDir(CombatUnit a, float a_attack_radius, CombatUnit t, float t_radius, float dir, int flags, int max_attempts, out Vector2 result)
    {
        result = Vector2.zero;

        var pos2D = GetDirectAttackPos(a, a_attack_radius, flags, t, t_radius);

        uint counter = 0;

        var account = a.GetComponent<CharacterController>();

        var noff = a.GetComponent<Unit>();
        var screen_size = wcam.GetScreenRect(noff.GetBounds()).size;
        // Computed once: if the attacker itself is already on screen, the screen test never
        // rejects a candidate.
        var is_on_screen = IsOnScreen(noff);
        bool test_on_screen = (flags & (int)Flags.ScreenCheck) != 0;

        Vector2 oppos = Vector2.zero;
        CombatUnit conflicting_unit = null;
        // A candidate is rejected while it is off screen under ScreenCheck, overlaps a spot
        // already claimed by a unit with the same cutarget, or is not traversable for units; with
        // max_attempts 5 the sixth rejection returns false.
        while((test_on_screen && !is_on_screen && !IsOnScreen(pos2D.FromXY() + account.center, screen_size)) ||
              (conflicting_unit = FindConflictingAttackPositionUnit(a, pos2D, t, out oppos)) != null ||
              !PosUtils.IsTraversablePosition(pos2D.FromXY(), (EnumNavTag.UNIT).ToBit()))
        {
            if(++counter > max_attempts)
            {
                return false;
            }

            float angle_tweak = 0;
            // After a conflict the candidate is rotated away from the other unit's claimed spot
            // using that unit's radius; otherwise it is rotated from the current candidate using
            // the attacker's own radius.
            if(conflicting_unit != null)
                pos2D = GetNearestAttackPosition(a, a_attack_radius, conflicting_unit.radius, oppos, t, t_radius, dir, angle_tweak);
            else
                pos2D = GetNearestAttackPosition(a, a_attack_radius, a.radius, pos2D, t, t_radius, dir, angle_tweak);
        }

        result = pos2D;
        return true;
    }

    static bool IsOnScreen(Unit u)
    {
        return wcam.IsPartiallyInBounds(u);
    }

    static bool IsOnScreen(Vector3 pos, Vector2 screen_size)
    {
        return wcam.IsPartiallyInBounds(pos, screen_size, true);
    }

    /// <summary>
    /// Returns the point at distance c from the target, found by rotating the direction from the
    /// target to opos by the angle the law of cosines gives for sides a, b and c; dir +1 or -1
    /// picks the rotation sense. Example: target_radius 1, other_radius 0.5 and self_attack_radius
    /// 2 give a 1.55, b 2.55, c 3.05 and a cos of about 0.55, a turn of about 57 degrees.
    /// </summary>
    static Vector2 GetNearestAttackPosition(CombatUnit self, float self_attack_radius, float other_radius, Vector2 opos, CombatUnit target, float target_radius, float dir = 1f, float angle_tweak = 0f)
    {
        // Small margin added to each side, so neighbouring circles end up just apart instead of
        // exactly touching.
        const float phi = 0.05f;
        var t_pos = target.pos2D;
        var apos = opos - t_pos;

        var a = target_radius + other_radius + phi;
        var b = self_attack_radius + other_radius + phi;
        var c = target_radius + self_attack_radius + phi;

        // Law of cosines
        float cos = (c*c + a*a - b*b) / (2.0f*c*a);

        // Check if we need tweak angle
        if(angle_tweak != 0)
        {
            float angle = Mathf.Acos(cos);
            angle  += angle_tweak;
            cos = Mathf.Cos(angle);
        }

        // Computer projection of apos direction vector to angle between ap and at
        float sin = Mathf.Sqrt(1.0f - cos*cos);
        // Standard 2D rotation of apos by the angle; dir flips the sign of the sine term.
        var dir2 = new Vector2(apos.x*cos - dir*(apos.y*sin),
                               apos.y*cos + dir*(apos.x*sin));

        var p = dir2.normalized * c;
        var res = t_pos + p;

        return res;
    }

    /// <summary>
    /// With MinRadius set, or when the attack circle does not reach the target circle, returns the
    /// point on the line from the target toward the unit at distance u_attack_radius + t_radius;
    /// otherwise returns the unit's own position. If the two positions coincide, Unity's normalized
    /// gives a zero vector and the result is the target's position.
    /// </summary>
    static Vector2 GetDirectAttackPos(CombatUnit u, float u_attack_radius, int flags, CombatUnit t, float t_radius)
    {
        if((flags & (int)Flags.MinRadius) != 0 || !Collision.TestCircles(u.pos2D, u_attack_radius, t.pos2D, t_radius))
        {
            Vector2 dir = (u.pos2D - t.pos2D).normalized;
            Vector2 pos = t.pos2D + dir*(u_attack_radius + t_radius);
            return pos;
        }

        return u.pos2D;
    }

    /// <summary>
    /// Returns the first other unit that shares self's cutarget, can be targeted, already holds a
    /// spot in this update, and whose spot circle meets a circle of self.radius at attack_pos; opos
    /// receives that unit's spot.
    /// </summary>
    static CombatUnit FindConflictingAttackPositionUnit(CombatUnit self, Vector2 attack_pos, CombatUnit target, out Vector2 opos)
    {
        opos = Vector2.zero;
        for(int i = 0; i < units.Count; ++i)
        {
            var unit = units[i];
            if(unit == self || unit == target) 
                continue;
            if(unit.cutarget != self.cutarget)
                continue;
            if(!unit.can_be_target)
                continue;
            if(unit.target_pos2D.IsEqual(NULL_POS))
                continue;

            opos = unit.target_pos2D;
            if(Collision.TestCircles(attack_pos, self.radius, unit.target_pos2D, unit.radius))
                return unit;
        }
        return null;
    }

    /// <summary>
    /// Error codes: 1 for a null unit, 2 for no cutarget, 3 when the last Update gave no spot; 0
    /// means target and target_pos2D are filled.
    /// </summary>
    public static CombatInfo RequestTargetInfo(CombatUnit u)
    {
        CombatInfo res = new CombatInfo();

        if(u == null)
        {
            res.err = 1;
            return res;
        }

        var t = u.cutarget;
        if(t == null)
        {
            res.err = 2;
            return res;
        }

        if(u.target_pos2D.IsEqual(NULL_POS))
        {
            res.err = 3;
            return res;
        }

        res.err = 0;
        res.target = t;
        res.target_pos2D = u.target_pos2D;

        return res;
    }

}

}
