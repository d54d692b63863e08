/*
 * Creates one item of the configured proto at the configured level and equips it on the resolved
 * target unit, always returning success.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_EquipUnitItem : ScriptNode<Script_EquipUnitItem>
  {
    public override BHS execute(UnityEngine.Object agent)
    {
      EquipUnitItem(TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent<Unit>());
      return BHS.SUCCESS;
    }

    void EquipUnitItem(Unit unit)
    {
      var item = LootSpawn.CreateItem(conf.proto_id, 1u, conf.level, 0u);
      unit.equipment.Equip(item);
    }
  }
}
