/*
 * Rebuilds a list in memory with the instance IDs of all matched units, reusing any list already
 * stored under the variable. The node succeeds only when at least one unit matched.
 */
using UnityEngine;
using System.Collections.Generic;

namespace game
{

    public class Node_Script_GetUnitsArray : ScriptNode<Script_GetUnitsArray>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Unit self = agent.AsComponent<Unit>();
            var mem = agent.AsComponent<Memory>();

            List<DynVal> arr = (List<DynVal>)mem.GetOr( conf.var, DynVal.zero );
            if ( arr == null ) {
                arr = new List<DynVal>();
                mem.Set( conf.var, arr );
            }

            // The list is cleared on every run, so a run with no matches leaves an empty list
            // rather than old IDs.
            arr.Clear();

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);
            for (int i = 0; i < units.Count; i++) {
                Unit u = units[i];
                arr.Add( u.GetInstanceID() );
            }

            return units.Count > 0 ? BHS.SUCCESS : BHS.FAILURE;
        }
    }

} // namespace Game
