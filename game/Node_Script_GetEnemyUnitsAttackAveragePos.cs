/*
 * Picks an attack point among enemy units that are targetable and fully on screen. The point is
 * the average of their positions snapped to the nearest pathfinding node. If no such enemy is
 * within the radius of that node, a randomly chosen qualifying enemy's position is used instead.
 * The result is stored in memory, and the node fails when no enemy qualifies.
 */
using UnityEngine;

namespace game {

    public class Node_Script_GetEnemyUnitsAttackAveragePos : ScriptNode<Script_GetEnemyUnitsAttackAveragePos> {
        public override BHS execute( UnityEngine.Object agent ) {
            Unit self = agent.AsComponent<Unit>();

            Vector3 pos = Vector3.zero;
            int c = 0;

            Unit firstEnemyUnit = null;

            for( int i = 0; i < G.self.units.Count; i++ ) {
                Unit u = G.self.units[i];

                if ( !IsUnitSuitable(self, u) ) {
                    continue;
                }

                // Remembers the first qualifying enemy as the fallback for the random pick below.
                if ( !(firstEnemyUnit) ) {
                    firstEnemyUnit = u;
                }

                pos += u.transform.position;
                c ++;
            }

            if ( c == 0 ) {
                return BHS.FAILURE;
            }

            pos /= c;

            // Snapping keeps the point on the navigation graph, but it can move the point away
            // from every enemy, which is why the check below follows.
            pos  = (Vector3)G.self.astar.GetNearest( pos ).node.position;

            if ( c > 0 && !IsAnyEnemyUnitDamaged( pos, self ) ) {
                pos = GetRandomEnemyUnitPosition( self, firstEnemyUnit );
            }

            self.memory.Set( conf.var, pos );

            return BHS.SUCCESS;
        }

        private bool IsUnitSuitable(Unit agent_unit, Unit unit) {
            var wc = G.self.wcamera;
            return unit.can_be_target
                && Combat.IsEnemy( agent_unit.party, unit.party )
                && wc.IsFullyInBounds( unit );
        }

        /// <summary>
        /// Only tests whether some qualifying enemy is within conf.radius of the snapped point;
        /// health is not examined.
        /// </summary>
        private bool IsAnyEnemyUnitDamaged( Vector3 pos, Unit agent_unit ) {
            for ( int i = 0; i < G.self.units.Count; i++ ) {
                Unit u = G.self.units[i];

                if ( !IsUnitSuitable(agent_unit, u) ) { continue; }

                if ( Combat.IsAttackDistanceOk( pos, conf.radius, 0, u.combat ) ) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries up to ten random picks from all units and falls back to the first qualifying
        /// enemy. That enemy exists whenever this runs, because execute has already failed when
        /// none qualified.
        /// </summary>
        private Vector3 GetRandomEnemyUnitPosition( Unit agent_unit, Unit first_enemy_unit ) {
            for ( int i = 0; i < 10; i++ ) {
                Unit u = G.self.units[Random.Range(0, G.self.units.Count)];
                if ( IsUnitSuitable( agent_unit, u ) ) {
                    return u.transform.position;
                }
            }
            return first_enemy_unit.transform.position;
        }
    }

} // namespace game
