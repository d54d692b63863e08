/*
 * Resolves the configured spawn zone by its enum name to a scene object and stores that object's
 * position in memory. A zone of NONE makes the node fail.
 */
using System;
using UnityEngine;

namespace game
{

    public class Node_Script_GetSpawnZonePos : ScriptNode<Script_GetSpawnZonePos>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();

            EnumSpawnZone zone = conf.zone;

            if ( zone != EnumSpawnZone.NONE ) {
                GameObject go = ScriptUtils.ResolvePath(zone.ToString());
                self.memory.Set(conf.var, go.transform.position);
                return BHS.SUCCESS;
            }

            return BHS.FAILURE;
        }
    }

} // namespace game
