/*
 * Makes sure each listed slot exists on the agent unit and resets it, in list order; an empty list
 * simply succeeds.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_EquipmentSlotsReset : ScriptNode<Script_EquipmentSlotsReset>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            for(int i=0; i<conf.slots.Count; ++i)
            {
                var slot = u.equipment.EnsureSlot(conf.slots[i]);
                slot.Reset();
            }
            return BH.BHS.SUCCESS;
        }
    }
}
