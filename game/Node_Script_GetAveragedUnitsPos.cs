/*
 * Averages the positions of matched units near a configured position, optionally counting only
 * those fully on screen. The average is then pushed away from the agent past any units overlapping
 * it, and the result is stored in memory. MakePosReachable runs only after a non-empty average has
 * been found.
 */
using UnityEngine;

namespace game
{
    public class Node_Script_GetAveragedUnitsPos : ScriptNode<Script_GetAveragedUnitsPos>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();

            Vector3 pos = Vector3.zero;

            // SELF positions are not supported and make the node fail.
            if ( conf.pos.type != EnumPos.SELF ) {
                PosUtils.Apply( conf.pos, self.transform, ref pos);
            } else {
                return BHS.FAILURE;
            }


            Vector3 p = Vector3.zero;
            int c = 0;
            // take only units which on the screen
            var wc = G.self.wcamera;

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);
            for ( int i = 0; i < units.Count; i ++ ) {
                Unit u = units[ i ];

                // A radius of zero or less accepts matched units at any distance.
                if (conf.radius > 0 && !Combat.IsAttackDistanceOk(pos, conf.radius, 0, u.combat))
                    continue;

                // Only the value 1 turns on the on-screen filter.
                if ( conf.only_in_screen_targets == 1 ) {
                    if ( !wc.IsFullyInBounds( u ) ) {
                        continue;
                    }
                }

                p += u.transform.position;
                c ++;
            }

            if ( c == 0 ) {
                return BHS.FAILURE;
            }

            Vector3 p2 = p / c;

            Vector3 reachablePos = MakePosReachable( self, p2 );

            self.memory.Set( conf.var, reachablePos );

            return BHS.SUCCESS;
        }

        /// <summary>
        /// For each targetable unit whose sphere overlaps a sphere of the agent's radius at the
        /// average point, the result is moved further along the agent-to-point direction by that
        /// unit's radius. Overlap is tested at the original point, not the shifted one, so each
        /// overlapping unit adds exactly one push. For example, two overlapping units of radius 0.5
        /// move the point 1 unit further. If the point equals the agent's position, the direction
        /// is zero and the point does not move.
        /// </summary>
        private Vector3 MakePosReachable( Unit self, Vector3 pos ) {
            Vector3 resPos = pos;
            Vector3 deltaDir = (pos - self.transform.position).normalized;

            for ( int i = 0; i < G.self.units.Count; i++ ) {
                Unit u = G.self.units[i];
                if (!u.can_be_target)
                    continue;

                if (!Collision.TestSpheres(pos, self.combat.radius, u.transform.position, u.combat.radius))
                    continue;
                
                resPos += deltaDir.normalized * u.combat.radius;       
            }

            return resPos;
        }
    }

} // namespace game
