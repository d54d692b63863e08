/*
 * Scores a candidate item against the player's gear and returns a signed difference where a
 * positive value favors the first item. CompareToEquipped is the entry point. It asks
 * FindEquippedEquivalent for the equipped item of the same slot, or for a matching ranged weapon
 * or ammo. Compare then measures armor by armor value and weapons by average damage, and falls
 * back to ItemUpgrades ratings on a tie. Every path reads the player's combat unit or equipment
 * from the global game state, so a loaded player is needed.
 */
using UnityEngine;

namespace game
{
    public static class CompareInventoryItems
    {
        /// <summary>
        /// Returns 0 when the two items are of different kinds, such as armor against a weapon, and
        /// callers cannot tell this from a true tie. With for_upgrade set, the items are scored by
        /// their own base value and average damage rather than by the totals the player's combat
        /// unit computes for them.
        /// </summary>
        public static float Compare(InventoryItem item1, InventoryItem item2, bool for_upgrade = false)
        {
            CombatUnit combat = G.self.player.combat;
            // compare armors
            if (item1.proto is ProtoArmor && item2.proto is ProtoArmor)
            {
                var a1 = Armor.Make(item1);
                var a2 = Armor.Make(item2);

                if (for_upgrade)
                {
                    return CompareInvItemsValues(item1, item2, a1.GetBaseValue(0), a2.GetBaseValue(0), 2);
                }

                return CompareInvItemsValues(item1, item2, combat.GetArmorItemTotalValue(a1, 0), combat.GetArmorItemTotalValue(a2, 0), 2);
            }
            // compare weapons
            else if (item1.proto is ProtoWeapon && item2.proto is ProtoWeapon)
            {
                // if one of these weapons is twohand and other not, return as not equal
                if (item1.proto.categories.IndexOf (EnumEquipmentCategory.hand_2h) >= 0 && item2.proto.categories.IndexOf (EnumEquipmentCategory.hand_2h) == -1) 
                {
                    // Reached only when item1 is two-handed and item2 is not; in the reverse order
                    // the pair goes on to the damage comparison, and the same holds for the
                    // main-gauche test below.
                    return 0;
                }
                if (item1.proto.categories.IndexOf (EnumEquipmentCategory.hand_1h_maingauche) >= 0 && item2.proto.categories.IndexOf (EnumEquipmentCategory.hand_1h_maingauche) == -1) 
                {
                    return 0;
                }
                Weapon w1 = Weapon.Make (item1);
                Weapon w2 = Weapon.Make (item2);

                if (for_upgrade)
                {
                    return CompareInvItemsValues(item1, item2, w1.GetAvgDamage(0), w2.GetAvgDamage(0), 2);
                }
                return CompareInvItemsValues(item1, item2, combat.GetWeaponAvgDamage(w1, 0), combat.GetWeaponAvgDamage(w2, 0), 2);
            }
            return 0;
        }
        
        /// <summary>
        /// Returns default(InventoryItem) when nothing comparable is equipped, so callers test
        /// IsValid(); eq falls back to the player's own equipment.
        /// </summary>
        public static InventoryItem FindEquippedEquivalent(ProtoItem item, Equipment eq = null)
        {
            Error.Verify(item != null);
            
            if (eq == null)
            {
                eq = G.self.player.equipment;
            }
            
            EquipmentSlot slot = eq.FindSlot(item.equipment_slot);
            if (slot == null || !slot.item.IsValid())
            {
                return default(InventoryItem);
            }

            // Non-weapons take whatever occupies their own slot.
            if (!(item is ProtoWeapon))
            {
                // ammo counts only beside the weapon that fires it
                if (item.categories.IndexOf(EnumEquipmentCategory.arrow) >= 0 || item.categories.IndexOf(EnumEquipmentCategory.quarrel) >= 0 || item.categories.IndexOf(EnumEquipmentCategory.ammo) >= 0)
                {
                    return CompareEquipment(slot.item);
                }
                return slot.item;
            }
            
            // here we have a weapon
            if (slot.item.proto is ProtoWeapon)
            {
                return EnsureCanCompareWeapon(item, slot.item);
            }

            // if trying to equip weapon, but weapon slot is busy by something other,
            // then try to find if any weapon is equipped.
            for (int i = 0; i < eq.slots.Count; i++)
            {
                // The first slot holding any weapon decides the result: if EnsureCanCompareWeapon
                // rejects it, later slots are not tried.
                if (eq.slots[i].item.proto is ProtoWeapon)
                {
                    return EnsureCanCompareWeapon(item, eq.slots[i].item);
                }
            }

            return default(InventoryItem);
        }

        /// <summary>
        /// Tests the equipped ammo (candidate) against the player's current combat weapon: arrows
        /// need a bow, quarrels a crossbow and ammo a gun, and any other pairing gives
        /// default(InventoryItem).
        /// </summary>
        private static InventoryItem CompareEquipment(InventoryItem candidate)
        {
            var weapon = G.self.player.combat.weapon.proto;

            if (weapon.categories.IndexOf(EnumEquipmentCategory.bow) >= 0 && candidate.proto.categories.IndexOf(EnumEquipmentCategory.arrow) >= 0)
            {
                return candidate;
            }
            if (weapon.categories.IndexOf(EnumEquipmentCategory.crossbow) >= 0 && candidate.proto.categories.IndexOf(EnumEquipmentCategory.quarrel) >= 0)
            {
                return candidate;
            }
            if (weapon.categories.IndexOf(EnumEquipmentCategory.gun) >= 0 && candidate.proto.categories.IndexOf(EnumEquipmentCategory.ammo) >= 0)
            {
                return candidate;
            }

            return default(InventoryItem);
        }

        /// <summary>
        /// Pairs weapons only within the bow, crossbow and gun categories, so a source weapon
        /// outside all three always yields default(InventoryItem).
        /// </summary>
        public static InventoryItem EnsureCanCompareWeapon(ProtoItem source, InventoryItem candidate)
        {
            if (source.categories.IndexOf(EnumEquipmentCategory.bow) >= 0 && candidate.proto.categories.IndexOf(EnumEquipmentCategory.bow) >= 0)
            {
                return candidate;
            }
            if (source.categories.IndexOf (EnumEquipmentCategory.crossbow) >= 0 && candidate.proto.categories.IndexOf (EnumEquipmentCategory.crossbow) >= 0) 
            {
                return candidate;
            }
            if (source.categories.IndexOf (EnumEquipmentCategory.gun) >= 0 && candidate.proto.categories.IndexOf (EnumEquipmentCategory.gun) >= 0) 
            {
                return candidate;
            }

            return default(InventoryItem);
        }
        
        // compare inventory item to equipped items and existing abilities
        // return difference value, bigger is better
        public static float CompareToEquipped(InventoryItem item)
        {
            // Items with no proto or in the Untradeable slot score 0.
            if (item.proto == null)
            {
                return 0.0f;
            }
            
            if (item.proto.equipment_slot == EnumEquipmentSlot.Untradeable)
            {
                return 0.0f;
            }
            
            InventoryItem equipped = FindEquippedEquivalent(item.proto);
            // With a comparable item equipped, the score is Compare(item, equipped) using
            // combat-adjusted values.
            if (equipped.IsValid())
            {
                return Compare(item, equipped);
            }

            // check weapon. If no weapon equipped, return weapon damage
            if (item.proto is ProtoWeapon)
            {
                // Any equipped weapon makes the score 0, even one that FindEquippedEquivalent
                // would not pair with this item; only with no weapon at all does the score become
                // the damage gain over the player's current average damage.
                Weapon w = G.self.player.combat.weapon;
                if (w.item.IsValid())
                {
                    return 0.0f;
                }

                return G.self.player.combat.GetWeaponAvgDamage(Weapon.Make(item)) -
                       G.self.player.combat.GetAvgDamage();
            }
            
            // check armor. If arrows and weapon is not a bow, return 0
            if (item.proto is ProtoArmor)
            {
                if (item.proto.categories.IndexOf(EnumEquipmentCategory.arrow) >= 0)
                {
                    if (G.self.player.combat.weapon.proto.categories.IndexOf(EnumEquipmentCategory.bow) == -1)
                    {
                        return 0.0f;
                    }
                }
                // Every armor item that reaches this point scores its full total value rather than
                // a difference, since nothing equivalent is equipped.
                return G.self.player.combat.GetArmorItemTotalValue(Armor.Make(item));
            }
            
            return 0.0f;
        }

        /// <summary>
        /// Compares two values rounded to dp decimals. Example with dp 2: 10.004 and 10.001 both
        /// round to 10.00, so the difference is 0 and the ratings decide.
        /// </summary>
        private static float CompareInvItemsValues(InventoryItem item1, InventoryItem item2, float value1, float value2, int dp = 2)
        {
            float _difference = CompareFloat(value1, value2, dp);
            if (_difference < 0.001f && _difference > -0.001f)
            {
                // items equals limited by dp
                // check for rating then
                return CompareFloat(ItemUpgrades.GetRating(item1), ItemUpgrades.GetRating(item2), dp);
            }

            return _difference;
        }

        private static float CompareFloat(float f1, float f2, int dp = 2)
        {
            // Each side is rounded before subtracting, so a gap smaller than the rounding step
            // reads as 0: 1.234 and 1.231 give 1.23 − 1.23 = 0. System.Math.Round by default
            // rounds halves to even.
            return (float)(System.Math.Round(f1, dp) - System.Math.Round(f2, dp));
        }
    }
}
