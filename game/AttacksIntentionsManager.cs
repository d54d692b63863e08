/*
 * Keeps a list of short-lived attack zones, each tied to a party, and answers whether a unit would
 * stand inside any zone hostile to it. Zones are added either as a circle at a fixed point or as a
 * sector that follows a transform. Update counts them down once per tick and drops them when their
 * time runs out. IsUnitUnderAttack can test the unit's current spot or any other position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace game
{
    public class AttacksIntentionsManager
    {
        struct AttackIntention
        {
            public enum Type { CIRCLE, SECTOR };

            Type type;
            EnumParty party;

            Transform parent_transform;
            float radius;
            float angle;

            /// <summary>
            /// Time left, in the same units as the dt passed to Update. A zone stays in the list
            /// until Update sees it at or below zero, so one added with ttl 0 still counts in
            /// checks until the next Update.
            /// </summary>
            float remaining_ttl;

            Vector3 pos;

            public bool Update(float dt)
            {
                remaining_ttl -= dt;
                return (remaining_ttl > 0f);
            }

            public bool IsUnitUnderAttack(Unit unit, Vector3 position)
            {
                // This is the offset from the unit's real spot to the tested one. The zone origin
                // is moved back by it instead of moving the unit, which keeps their relative
                // offset. Example: with the unit at x=10, tested x=12 and a circle at x=5, the
                // offset is 2, the circle is treated as at x=3, and the gap is 7, the same as from
                // 12 to 5.
                var plus_pos = position - unit.transform.position;
                // Zones whose party is not hostile to the unit are skipped.
                if (!Combat.IsEnemy(party, unit.party))
                    return false;
                // A sector reads its parent's live position and forward on each call, so it moves
                // and turns with its owner. A destroyed parent compares equal to null in Unity,
                // and the sector then never hits.
                if (type == Type.SECTOR)
                    return (parent_transform != null) && Combat.IsAttackSectorOk(parent_transform.position - plus_pos, parent_transform.forward, radius, 0, angle, unit.combat);
                else if (type == Type.CIRCLE)
                    return Combat.IsAttackDistanceOk(pos - plus_pos, radius, 0, unit.combat);
                else
                    return false;
            }

            public static AttackIntention CreateSector(EnumParty party, Transform parent_transform, float radius, float angle, float ttl)
            {
                return new AttackIntention {
                    parent_transform = parent_transform,
                    radius = radius,
                    angle = angle,
                    type = Type.SECTOR,
                    party = party,
                    remaining_ttl = ttl,
                };
            }

            public static AttackIntention CreateCircle(EnumParty party, Vector3 pos, float radius, float ttl)
            {
                return new AttackIntention {
                    pos = pos,
                    radius = radius,
                    type = Type.CIRCLE,
                    party = party,
                    remaining_ttl = ttl,
                };
            }
        }

        /// <summary>
        /// The list holds structs by value, so any change to an element must be written back by
        /// index.
        /// </summary>
        List<AttackIntention> highlights = new List<AttackIntention>();

        public AttacksIntentionsManager() { }

        public void AddAttackCircle(EnumParty party, Vector3 pos, float radius, float ttl)
        {
            highlights.Add(AttackIntention.CreateCircle(party, pos, radius, ttl));
        }

        public void AddAttackSector(EnumParty party, Transform parent_transform, float radius, float angle, float ttl)
        {
            highlights.Add(AttackIntention.CreateSector(party, parent_transform, radius, angle, ttl));
        }

        public void Update(float dt)
        {
            int i = 0;
            while (i < highlights.Count)
            {
                // high is a copy; without the write-back below, the lowered ttl would be lost and
                // zones would never expire.
                var high = highlights[i];
                if (!high.Update(dt))
                {
                    // Removing shifts the next zone into index i, so i is not advanced. Example: a
                    // ttl of 0.5 with dt 0.3 leaves 0.2; the next such step gives -0.1 and removes
                    // the zone.
                    highlights.RemoveAt(i);
                    continue;
                }
                highlights[i] = high;

                ++i;
            }
        }

        public bool IsUnitUnderAttack(Unit unit)
        {
            return IsUnitUnderAttack(unit, unit.transform.position);
        }

        public bool IsUnitUnderAttack(Unit unit, Vector3 position)
        {
            for (int i = 0; i < highlights.Count; ++i)
            {
                var high = highlights[i];
                // The first matching zone ends the scan.
                if (high.IsUnitUnderAttack(unit, position))
                    return true;
            }
            return false;
        }

        public void Reset()
        {
            highlights.Clear();
        }
    }
}
