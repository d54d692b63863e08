/*
 * Sets up an equipment slot with the configured prefab, optionally aiming it at the bone of
 * another slot.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_EquipmentSlotSet : ScriptNode<Script_EquipmentSlotSet>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            Transform look_at = null;

            if(conf.look_at_slot != EnumEquipmentSlot.NONE)
            {
                var look_at_slot = u.equipment.EnsureSlot(conf.look_at_slot);
                // The look-at slot must name a bone; this is verified before that bone is searched
                // for in the unit's hierarchy.
                Error.Verify(look_at_slot.conf.bone.Length > 0);
                look_at = u.transform.FindRecursive(look_at_slot.conf.bone);
            }

            var slot = u.equipment.SetupSlot(conf.slot, conf.prefab);
            // With no look-at slot configured, null is assigned here.
            slot.obj_look_at = look_at;
            return BH.BHS.SUCCESS;
        }
    }
}
