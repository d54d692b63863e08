/*
 * Averages the positions of matched units that are below the health threshold and fully on screen,
 * and stores the centre point in memory.
 */
using UnityEngine;

namespace game
{

    public class Node_Script_GetAveragedDamagedUnitsPos: ScriptNode<Script_GetAveragedDamagedUnitsPos>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();

            Vector3 p = Vector3.zero;
            int c = 0;
            // take only units which on the screen
            var wc = G.self.wcamera;

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);
            for ( int i = 0; i < units.Count; i ++ ) {
                Unit u = units[ i ];
                if ( u.combat.HP_PERCENT >= conf.hp_percent )
                    continue;

                if ( !wc.IsFullyInBounds( u ) ) {
                    continue;
                }

                p += u.transform.position;
                c ++;
            }

            // Guards the division below, and with no qualifying units nothing is written to
            // memory.
            if ( c == 0 ) {
                return BHS.FAILURE;
            }

            // Example: units at (0,0,0) and (4,0,2) give an average of (2,0,1).
            Vector3 p2 = p / c;

            self.memory.Set( conf.var, p2 );

            return BHS.SUCCESS;
        }
    }
} // namespace Game
