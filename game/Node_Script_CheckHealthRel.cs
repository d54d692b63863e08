/*
 * Resolves a subject unit and succeeds when its health percentage passes conf.op against
 * conf.percent. It fails when the subject type is NONE or resolves to nothing.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_CheckHealthRel : ScriptNode<Script_CheckHealthRel>
    {
        /// <summary>
        /// Holds the outcome of the last resolution, or the unit's strid, so that inspect can show
        /// which unit was checked.
        /// </summary>
        String unit_info = "null";

        public override BH.BHS execute(UnityEngine.Object agent)
        {
            GameObject unit = null;
            if(conf.subject.type != EnumTargetType.NONE)
            {
                unit_info = "not NONE";
                unit = TargetUtils.Resolve(conf.subject, agent as GameObject);
                if(unit == null)
                {
                    unit_info = "NULL";
                    return BH.BHS.FAILURE;
                }
            }
            else
            {
                unit_info = "NONE";
                return BH.BHS.FAILURE;
            }

            CombatUnit cu = unit.GetComponent<CombatUnit>();
            Unit u = unit.GetComponent<Unit>();
            unit_info = u.proto.strid;

            // The value from GetHPPercent is multiplied by 100 before comparing, so 0.35 is
            // compared as 35 against conf.percent.
            float hp_percent = cu.GetHPPercent() * 100;
            if(ScriptUtils.Compare(hp_percent, conf.percent, conf.op))
                return BH.BHS.SUCCESS;

            return BH.BHS.FAILURE;
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return "(Check health: "+conf.op+" "+conf.percent+" for unit: "+unit_info+")";
        }
    }
}
