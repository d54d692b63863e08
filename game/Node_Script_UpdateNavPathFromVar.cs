/*
 * Keeps the agent's navigation path aimed at a position stored in memory, requesting a new path at
 * most once per time threshold. The node returns RUNNING while the unit is mobile and returns
 * SUCCESS at once otherwise.
 */
using UnityEngine;

namespace game
{

    public class Node_Script_UpdateNavPathFromVar : ScriptNode<Script_UpdateNavPathFromVar>
    {
        /// <summary>
        /// Together these fields throttle path requests and remember the target used for the latest
        /// one.
        /// </summary>
        private float last_request_time;
        private Vector3 last_pos;

        public override void init( UnityEngine.Object agent )
        {
            // Resetting the timer to zero lets the first execute request a path immediately, once
            // game time exceeds the threshold.
            last_request_time = 0f;
        }

        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();

            if ( !self.flags.is_mobile.Yes() ) {
                return BHS.SUCCESS;
            }

            if ( Time.time - last_request_time > conf.time_threshold ) {
                last_pos = (Vector3)self.memory.Get( conf.var );
                last_request_time = Time.time;
                self.nav_path.Set( self.seeker.StartPath( self.transform.position, last_pos ) );
            }

            if ( self.nav_path.IsReturned() && self.nav_path.Length > 0 ) {
                // Pins the path's final point to the exact stored position.
                self.nav_path[ self.nav_path.Length - 1 ] = last_pos;
            }

            return BHS.RUNNING;
        }
    }

} // namespace game
