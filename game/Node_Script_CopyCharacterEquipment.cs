/*
 * Makes the agent unit equip the armor pieces and the weapon item of the resolved target unit. It
 * fails when either side lacks a Unit component.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_CopyCharacterEquipment : ScriptNode<Script_CopyCharacterEquipment>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      var character = agent.AsComponent<Unit>();
      var friend = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent<Unit>();
      if (character == null || friend == null)
        return BHS.FAILURE;

      friend.equipment.ForeachArmor((ProtoArmor p, InventoryItem item) => {
        // Each armor item the target has is passed to the agent's Equip.
        character.equipment.Equip(item);
      });
      // The weapon is equipped last, after all armor pieces.
      character.equipment.Equip(friend.equipment.GetWeaponItem());

      return BHS.SUCCESS;
    }
  }
}
