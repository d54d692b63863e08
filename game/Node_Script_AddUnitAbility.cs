/*
 * Creates one item of the configured proto and level and equips it as an ability of the resolved
 * target unit, in slot conf.index.
 */
using UnityEngine;
using System;

namespace game
{
  public class Node_Script_AddUnitAbility : ScriptNode<Script_AddUnitAbility>
	{
    public override BHS execute(UnityEngine.Object agent)
    {
      AddUnitAbility(TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent<Unit>());
      return BHS.SUCCESS;
    }

    void AddUnitAbility(Unit unit)
    {
      var item = LootSpawn.CreateItem(conf.proto_id, 1u, conf.level, 0u);
      // The ability category is taken from Abilities.GuessCategory on the new item's proto.
      unit.abilities.EquipUnsafe(item, conf.index, Abilities.GuessCategory(item.proto));
    }
	}
}
