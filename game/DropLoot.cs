/*
 * DropForRevive takes the extractable part of an agent's equipped items, inventory items and the
 * player's abilities and drops them as loot. A single running idx is passed to every Loot call
 * across all three sources. Node_Script_DropLoot takes one of three paths: revive mode, the
 * agent's LootItems, or the configured forced items.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{

public static class DropLootHelper
{
  public static void DropForRevive(Object agent)
  {
    int idx = 0;
    {
      Equipment equipment = agent.AsComponent<Equipment>();
      int n = equipment.slots.Count;
      while (n-- > 0)
      {
        if (equipment.slots[n].Empty())
        {
          continue;
        }
        var leader_item = equipment.slots[n].item;
        // ExtractNew splits the item in two. If nothing remains of the equipped item, the slot is
        // unequipped; otherwise the remainder is written back into the slot.
        var new_item = leader_item.ExtractNew();
        if (leader_item.IsEmpty())
        {
          equipment.Unequip(equipment.slots[n]);
        }
        else
        {
          equipment.slots[n].item = leader_item;
        }
        if (!new_item.IsEmpty())
        {
          Loot.DropForReviveFromEquipment(equipment.transform, new_item, idx);
          idx++;
        }
      }
    }

    {
      var inv = agent.AsComponent<Inventory>();
      // Stats events are opened and committed only when the agent's inventory is the player's own.
      bool is_player = inv == G.self.player.inventory;
      if (is_player)
      {
        NStats.EventBegin("loot/{0}/drop".Fmt(G.self.curr_loc.short_name));
      }
      inv.ForeachItem(delegate(Inventory.Index ii)
      {
        var item = inv.GetItem(ii);
        var new_item = item.ExtractNew();
        if (!new_item.IsEmpty())
        {
          inv.ConsumeItem(ii, new_item);
          Loot.DropForRevive(inv.transform, new_item, idx);
          idx++;
        }
        return true;
      });
      // Abilities are always taken from G.self.player, whatever the agent is.
      var abilities = G.self.player.abilities.ExtractNew();
      for (int i = 0; i < abilities.Count; i++)
      {
        Loot.DropForReviveFromEquipment(inv.transform, abilities[i], idx);
        idx++;
      }
      if (is_player)
      {
        NStats.EventCommitIfHasResources();
      }
    }
    
    Loot.pickup_opts &= ~2;
  }
}

public class Node_Script_DropLoot: ScriptNode<Script_DropLoot>
{
  public Node_Script_DropLoot()
  {}
  
  public override BHS execute(Object agent)
  {
    // revive == 1 takes the revive path and ignores force_items.
    if (conf.revive == 1)
    {
      DropLootHelper.DropForRevive(agent);
      return BHS.SUCCESS;
    }

    if (conf.force_items.Count == 0)
    {
      Loot.Drop(agent.AsComponent<LootItems>());
      return BHS.SUCCESS;
    }

    // Forced items require the agent to be a GameObject. Each drop index is offset by
    // start_angle_idx; for example, start 2 with three items gives 2, 3 and 4.
    var go = agent as GameObject;
    var tfm = go.transform;
    for (int i = 0; i < conf.force_items.Count; ++i)
    {
      var item = conf.force_items[i];
      var inv_item = LootSpawn.Spawn(item.proto_id, item.amount);
      Loot.Drop(tfm, inv_item, i + conf.start_angle_idx);
    }
    return BHS.SUCCESS;
  }
}

public class Node_Script_DropXP: ScriptNode<Script_DropXP>
{
  public Node_Script_DropXP()
  {}

  override public BHS execute(Object agent)
  {
    var unit = agent.AsComponent<Unit>();
    XP.CollectFromUnit(unit);
    return BHS.SUCCESS;
  }
}
  
}
