/*
 * Holds helpers for equipment and ability hints, plus a behaviour-tree condition built on them.
 * AbilityToEquip pairs an inventory slot with an ability slot and uses -1 for none.
 * FindSlotForHint accepts an item only if its equipment slot is empty, compatible and not masked
 * out in memory. FindAbilityToEquip pairs the first empty ability slot with the first gem that
 * fits it. CountInventoryValue sums a chosen per-item value across the inventory. The node at the
 * end succeeds as soon as any inventory item passes CanShowHint.
 */
namespace game 
{
using UnityEngine;
/// <summary>
/// A default-constructed value has both indexes at 0 and counts as valid, so FindAbilityToEquip
/// calls Clear first.
/// </summary>
public struct AbilityToEquip
{
    public int inventory_idx;
    public int ability_idx;

    public void Clear() 
    {
        inventory_idx = -1;
        ability_idx = -1;
    }

    public bool IsValid()
    {
        return inventory_idx >= 0 && ability_idx >= 0;
    }
}

public static class EquipUtils
{
    public static EquipmentSlot FindSlotForHint(InventoryItem item, Equipment eq, Memory mem, VarName mask_var)
    {
        if (item.proto == null || !item.RequiresSlot())
            return null;

        // Each equipment slot kind maps to one bit. For example, slot value 3 gives 1<<2 = 4, and
        // a set bit in the memory mask suppresses hints for that kind.
        int slot_mask = 1 << ((int)item.proto.equipment_slot - 1);
        int eq_hints = (int)mem.GetOr(mask_var, (DynVal)0);

        if ((eq_hints & slot_mask) != 0)
            return null;

        EquipmentSlot eq_slot = eq.FindSlot(item.proto.equipment_slot);
        // The slot must exist, be empty and accept the item.
        if (eq_slot != null && eq_slot.Empty() && eq.CheckCompat(item))
        {
            return eq_slot;
        }

        return null;
    }

    public static bool CanShowHint(InventoryItem item, Equipment eq, Memory mem, VarName mask_var)
    {
        return FindSlotForHint(item, eq, mem, mask_var) != null;
    }

    static int GetItemValue(InventoryItem item, EnumInventoryValue val)
    {
        switch(val)
        {
            // Slotted non-gem items count their rating at their current level, and everything else
            // counts as 0.
            case EnumInventoryValue.NUMBER_OF_ARMOR_ITEMS:
                if (!item.RequiresSlot() || item.proto is ProtoGem)
                    return 0;
                else
                    return (int)ItemUpgrades.GetRating(item, (int)item.level);
            case EnumInventoryValue.NUMBER_OF_GEM_ITEMS:
                if (!item.RequiresSlot() || !(item.proto is ProtoGem))
                    return 0;
                else
                    return (int)ItemUpgrades.GetRating(item, (int)item.level);
            // Adds each item's sell price, or 0 when it has no prototype.
            case EnumInventoryValue.SELL_VALUE_ITEM_PROTOS:
                if (item.proto == null)
                    return 0;
                else
                    return (int)CostCalc.GetSellPrice(item);
            case EnumInventoryValue.SELL_VALUE_STOCKS:
                // there are 2 ways to asking about coin amount
                // see DefaultUnitHasValue
                if(item.stock == null)
                    return 0;
                else if(item.stock.id == XpGoldLootGenerator.GOLD_ID)
                    return item.amount;
                else
                {
                    if (item.proto == null)
                        return 0;
                    else
                        return (int)CostCalc.GetSellPrice(item);
                }
        }
        return 0;
    }
    public static int CountInventoryValue(Inventory inv, EnumInventoryValue value)
    {
        // The three slot-count values are answered without visiting the items.
        if (value == EnumInventoryValue.NUMBER_OF_TOTAL_SLOTS)
            return inv.TOTAL_SLOTS;
        else if (value == EnumInventoryValue.NUMBER_OF_EMPTY_SLOTS)
            return inv.TOTAL_SLOTS - inv.CountBusySlots();
        else if (value == EnumInventoryValue.NUMBER_OF_USED_SLOTS)
            return inv.CountBusySlots();
        else 
        {
            int val = 0;
            inv.ForeachItem((Inventory.Index ii) =>
            {
                val += GetItemValue(inv.GetItem(ii), value);
                return true;
            });
            return val;
        }        
    }

    public static bool EnoughRatingToUpgrade(InventoryItem item, bool is_in_inventory, int inventory_rating)
    {
        // For example, a level-2 item needs the level-3 rating. If it is in the inventory, it
        // needs the level-2 rating added on top.
        uint new_level_rating = ItemUpgrades.GetRating(item, (int)item.level + 1);
        if (is_in_inventory)
        {
            //Include rating of item before applying upgrade
            new_level_rating += ItemUpgrades.GetRating(item, (int)item.level);
        }
        return inventory_rating >= new_level_rating;
    }

    private static int FindEmptyAbilitySlot(Abilities abs)
    {
        for (int i = 0; i < Abilities.SET_SIZE; i++) {
            // A slot counts as empty when it holds no valid item in any category.
            if (!abs.GetAsItem(i, EnumEquipmentCategory.ANY).IsValid()) {
                return i;
            }
        }
        return -1;
    }

    public static AbilityToEquip FindAbilityToEquip(Abilities abs, Inventory inv)
    {

        AbilityToEquip res;
        res = new AbilityToEquip();
        res.Clear();
        if (abs == null || inv == null) {
            return res;
        }

        // Only the first empty slot is tried. If there is none, ability_idx is -1 and the result
        // is invalid.
        res.ability_idx = FindEmptyAbilitySlot(abs);
        if (res.ability_idx < 0) {
            return res;
        }

        for (int i = 0; i < inv.TOTAL_SLOTS; i++) {
            InventoryItem item = inv.GetSlot(i);
            ProtoGem gem = item.proto as ProtoGem;
            if (gem == null) {
                continue;
            }
            // The gem's guessed category must match the current category and pass the group check
            // for that slot. The first match wins.
            if ((Abilities.GuessCategory(gem) == abs.current_category) && abs.CheckGroup(item, res.ability_idx)) {
                res.inventory_idx = i;
                break;
            }
            
        }

        return res;
    }
}


public class Node_Script_UnitHasItemToEquip : ScriptNode<Script_UnitHasItemToEquip>
{
    public override BHS execute(UnityEngine.Object agent)
    {
        if (G.self.IsInBattleMode() && UI.Find<VictoryUI>() == null)       //Hide for battlemode exept Victory screen
            return BHS.FAILURE;

        GameObject target = TargetUtils.Resolve(conf.target, agent as GameObject);
        if (target == null) {
            return BHS.FAILURE;
        }
        Inventory target_inv = target.GetComponent<Inventory>();
        if (target_inv == null) {
            return BHS.FAILURE;
        }

        Equipment target_eq = target.GetComponent<Equipment>();
        if (target_eq == null) {
            return BHS.FAILURE;
        }

        Memory mem = target.GetComponent<Memory>();

        // Succeeds on the first inventory item for which a hint could be shown.
        for (int i = 0; i < target_inv.TOTAL_SLOTS; i++)
        {
            InventoryItem item = target_inv.GetSlot(i);
            if (EquipUtils.CanShowHint(item, target_eq, mem, (VarName)conf.mask_var))
                return BHS.SUCCESS;
        }

        return BHS.FAILURE;
    }
}
}
