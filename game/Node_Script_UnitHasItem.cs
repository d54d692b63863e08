/*
 * Behaviour-tree condition that succeeds when the target holds at least conf.amount of an item.
 * The inventory is checked first. After that, equipment is checked when the spec names no gem, and
 * ability slots are checked when it does. A non-zero proto_id matches the exact prototype by
 * count; otherwise items are matched against conf.spec.
 */
namespace game
{
using UnityEngine;
using System.Collections.Generic;

public class Node_Script_UnitHasItem : ScriptNode<Script_UnitHasItem>
{
    /// <summary>
    /// Reused buffer that GetAllAsItems fills on each ability count.
    /// </summary>
    private List<InventoryItem> abs_cache = new List<InventoryItem>(3 * Abilities.SET_SIZE);

    uint GetInvItemAmount(Inventory inv)
    {
        // A non-zero proto_id takes priority, and conf.spec is ignored.
        if (conf.proto_id != 0)
        {
            return inv.GetTotalAmount(conf.proto_id);
        }

        uint sum = 0;
        for (int i = 0; i < inv.TOTAL_SLOTS; i++)
        {
            InventoryItem item = inv.GetSlot(i);
            if (CraftIngredient.ItemMatchSpec(item, conf.spec))
            {
                sum += (uint)item.amount;
            }
        }

        return sum;
    }

    uint GetEqItemAmount(Equipment eq)
    {
        if (conf.proto_id != 0)
        {
            return eq.GetAmount(conf.proto_id);
        }

        uint sum = 0;
        for (int i = 0; i < eq.slots.Count; i++)
        {
            if (CraftIngredient.ItemMatchSpec(eq.slots[i].item, conf.spec))
            {
                sum += (uint)eq.slots[i].item.amount;
            }
        }
        return sum;
        
    }

    uint GetAbsItemAmount(Abilities abs)
    {
        
        abs.GetAllAsItems(abs_cache);
        uint sum = 0;
        for(int i=0;i<abs_cache.Count;i++) {
            if (CraftIngredient.ItemMatchSpec(abs_cache[i], conf.spec) ) {
                sum += (uint)abs_cache[i].amount;
            }
        }
        return sum;
    }

    public override BHS execute(UnityEngine.Object agent)
    {
        GameObject target = TargetUtils.Resolve(conf.target, agent as GameObject);

        var inv = target.GetComponent<Inventory>();
        if (inv != null && (float)GetInvItemAmount(inv) >= conf.amount)
            return BHS.SUCCESS;
        
        // A gem spec is looked up in the ability slots instead of the equipment.
        if ( conf.spec.gem == EnumSocketType.NONE ) {
            var eq = target.GetComponent<Equipment>();
            if (eq != null && (float)GetEqItemAmount(eq) >= conf.amount)
                return BHS.SUCCESS;
        } else {
            var abs = target.GetComponent<Abilities>();

            if (abs != null && (float)GetAbsItemAmount(abs) >= conf.amount)
                return BHS.SUCCESS;
        }

        return BHS.FAILURE;
    }
}

}
