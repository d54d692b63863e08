/*
 * Estimates the player's gear level from the equipped armor and weapon, and turns it into a loot
 * level and a penalty for locations above that level. Both public results use the player's
 * experience level as a floor under the gear average. All three methods read the loot settings
 * through a lazily cached static config.
 */
using System;
using UnityEngine;

namespace game
{

public class LootCalculator
{
    private static ConfLootSettings _loot_config;

    private static int TOTAL_SLOTS = 7;


    static ConfLootSettings loot_config
    {
        get
        {
            if (_loot_config == null)
            {
                _loot_config = G.conf.Get<ConfLootSettings>("@config/loot");
            }

            return _loot_config;
        }
    }
    
    public static int GetLocationLootPenaltyAdjust(uint location_level)
    {
        var average = GetAverageLootLevel();

        if (average < G.self.player.xp.level)
            average = G.self.player.xp.level;
        
        var diff = location_level - average;
        if (diff <= loot_config.location_level_adjust_after)
            return 0;

        // With a location level of 12, an average of 8.5 and an allowance of 2, the difference is
        // 3.5, which gives ceil(1.5) = 2.
        return (int)Math.Ceiling(diff - loot_config.location_level_adjust_after);
    }

    public static uint GetPlayerNearestLootLevel()
    {
        uint result = (uint)Mathf.CeilToInt(GetAverageLootLevel());

        if (result < G.self.player.xp.level)
        {
            result = (uint)(G.self.player.xp.level);
        }

        return result;
    }

    public static float GetAverageLootLevel()
    {
        var player = G.self.player;

        float total = 0;

        player.equipment.ForeachArmor((p, item) =>
        {
            total += Armor.Make(item).GetActualLootLevel();
        });
        

        var w_item = player.equipment.GetWeaponItem();

        if (!w_item.IsEmpty())
        {
            total += Weapon.Make(w_item).GetActualLootLevel();
        }

        // Divides by the fixed slot count, not by the number of items found, so slots that
        // contribute nothing pull the average down.
        return (total / TOTAL_SLOTS);
    }

    
}

} // namespace game
