/*
 * Succeeds when the agent unit matches the configured unit filter, which is built relative to the
 * agent itself.
 */
using System;
using UnityEngine;

namespace game
{

    public class Node_Script_UnitCorrespondsByFilter : ScriptNode<Script_UnitCorrespondsByFilter>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();
            UnitMatcher ms = UnitMatcher.Create( self, conf.matcher );

            return  ms.Match(self) == false ? BHS.FAILURE : BHS.SUCCESS;
        }
    }

} // namespace game
