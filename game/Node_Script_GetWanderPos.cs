/*
 * Picks a random wander point around a configured centre, clamps it to the navigation area, and
 * stores it in memory.
 */
using UnityEngine;

namespace game {


    public class Node_Script_GetWanderPos : ScriptNode<Script_GetWanderPos>
    {

        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();

            Vector3 center = PosUtils.Apply(conf.center, self.transform);
            Vector3 pos = center;

            // Rejection sampling keeps only points whose squared distance lies between 0.2 and 1
            // times the squared radius, that is, farther than about 0.45 of the radius from the
            // centre. A zero radius skips the loop and uses the centre.
            while ( conf.radius != 0f ) {
                pos = center + Random.insideUnitCircle.FromXY() * conf.radius;

                float diff = (pos - center).sqrMagnitude;

                if ( diff > conf.radius * conf.radius * 0.2f && diff <= conf.radius * conf.radius ) {
                    break;
                }
            }

            pos = PosUtils.CapNavPosition( self, pos );

            self.memory.Set( conf.var, pos );

            return BHS.SUCCESS;
        }
    }

} // namespace game
