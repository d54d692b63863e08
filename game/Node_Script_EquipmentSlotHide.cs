/*
 * Makes sure the configured equipment slot exists on the agent unit, hides it for conf.time_sec
 * seconds, then succeeds.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_EquipmentSlotHide : ScriptNode<Script_EquipmentSlotHide>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            var slot = u.equipment.EnsureSlot(conf.slot);
            slot.Hide(conf.time_sec);
            return BH.BHS.SUCCESS;
        }
    }
}
