/*
 * Fills a list in memory with conf.count points evenly spaced on a horizontal circle of
 * conf.radius around a centre position. The list already stored under the variable is cleared and
 * reused when one exists.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace game {
    public class Node_Script_GetPositionsAroundPointInRadius : ScriptNode<Script_GetPositionsAroundPointInRadius> {
        public override BHS execute( UnityEngine.Object agent ) {
            Unit self = agent.AsComponent<Unit>();
            Memory mem = self.memory;

            Vector3 pos = self.transform.position;

            if ( conf.pos.type != EnumPos.SELF )
                pos = PosUtils.Apply(conf.pos, self.transform);


            // Zero or negative counts fail before any list is touched, which also prevents a
            // division by zero below.
            if ( conf.count <= 0 ) {
                return BHS.FAILURE;
            }
               

            List<DynVal> arr = (List<DynVal>)mem.GetOr( conf.var, DynVal.zero );
            if ( arr == null ) {
                arr = new List<DynVal>();
                mem.Set( conf.var, arr );
            } else {
                arr.Clear();
            }

            // Example: a count of 4 gives 90-degree steps, so a radius of 2 yields the offsets
            // (0,0,2), (2,0,0), (0,0,-2) and (-2,0,0).
            float delta = 2*Mathf.PI / conf.count;

            for ( int i= 0; i < conf.count; i++ ) {
                var deltaPos = new Vector3( Mathf.Sin( i*delta ) * conf.radius, 0, Mathf.Cos( i*delta ) * conf.radius );
                var resPos = pos + deltaPos;
                arr.Add( resPos );
            }

            return BHS.SUCCESS;
        }
    }

} // namespace game
