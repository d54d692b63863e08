/*
 * Turns item ratings into gold prices and gold into gem costs, using the gold and prices configs
 * that EnsureConfig loads on first use. CalcRating is the shared curve that maps a stat value to a
 * rating. The gold-cost and sell-price methods scale a rating by a config multiplier and round up.
 * GetGemsToBuyGold converts gold into gems based on the player's level.
 */
using System;
using UnityEngine;

namespace game
{
    public static class CostCalc
    {
        static ConfGoldCalc gold_config = null;
        static ConfExtraPrices extra_config = null;
        
        /// <summary>
        /// Fetches each config once and caches it in a static field.
        /// </summary>
        static void EnsureConfig()
        {
            if(gold_config == null)
                gold_config = G.conf.Find<ConfGoldCalc>("@config/gold");
            if(extra_config == null)
                extra_config = G.conf.Find<ConfExtraPrices>("@config/prices");
        }

        /// <summary>
        /// Values below min_value are raised to it, and the result is scaled down by value /
        /// min_value. With speed at or below 1.001 the value itself is the power rating; otherwise
        /// it is the log base speed of value / disc, floored at 0. The result is round((power / 4)²
        /// × mult × rating_mult). Example with speed 1, min_value 10 and mult 1: value 20 gives
        /// (20/4)² = 25, and value 5 gives 0.5 × (10/4)² = 3.125, rounded to 3.
        /// </summary>
        public static uint CalcRating(ConfRatingCoeffItem conf, float value)
        {
            float min_value = conf.min_value;
            float rating_mult = (value < min_value) ? (value / min_value) : 1f;
            value = Mathf.Clamp(value, min_value, value);
            float _power_rating = (conf.speed <= 1.001f) ? value : Mathf.Log((value / conf.disc) , conf.speed);
            _power_rating = Mathf.Clamp(_power_rating, 0, _power_rating);
            return (uint)(Mathf.Round (Mathf.Pow (_power_rating / 4, 2) * conf.mult * rating_mult));
        }
        
        public static uint CalcManaRating(uint mana_value)
        {
            EnsureConfig();
            return CalcRating(gold_config.rating.mana, mana_value);
        }
        
        public static uint CalcWeaponRating(float dps)
        {
            EnsureConfig();
            return CalcRating(gold_config.rating.weapon, dps);
        }

        /// <summary>
        /// Values at or below min_value give 1; above it the result is the log base speed of value
        /// / disc times upgrade_delta_speed, never below 1.
        /// </summary>
        public static float CalcUpgradeMultDelta(ConfRatingCoeffItem conf, float value)
        {
            if (value <= conf.min_value)
            {
                return 1f;
            }

            EnsureConfig();
            float _power_rating = Mathf.Log(value / conf.disc, conf.speed);
            _power_rating = Mathf.Clamp(_power_rating, 0, _power_rating);
            return Mathf.Clamp((_power_rating * gold_config.upgrade_delta_speed), 1f, (float)Int32.MaxValue);
        }

        /// <summary>
        /// These three costs scale a rating by their own gold-config multiplier and round up, so
        /// any positive product costs at least 1.
        /// </summary>
        public static uint GetAbilUpgradeGoldCost(uint rating)
        {
            return (uint)Math.Ceiling(rating * gold_config.enchant_gold_mult);
        }

        public static uint GetUpgradeGoldCost(uint rating)
        {
            return (uint)Math.Ceiling(rating * gold_config.upgrade_gold_mult);
        }
        
        public static uint GetManaDrainGoldCost(uint rating)
        {
            return (uint)Math.Ceiling(rating * gold_config.mana_drain_gold_mult);
        }

        /// <summary>
        /// Resources sell at their fixed sell_price; every other item sells at its base rating for
        /// its own level times sell_item_mult, rounded up.
        /// </summary>
        public static uint GetSellPrice(this InventoryItem item)
        {
            EnsureConfig();
            var _res = item.proto as ProtoResource;
            if (_res != null)
            {
                return _res.sell_price;
            }

            return (uint)Math.Ceiling(ItemUpgrades.GetBaseRating(0, item)* gold_config.sell_item_mult);
        }

        public static uint GetSellPrice(float rating)
        {
            EnsureConfig();
            return (uint)Math.Ceiling(rating * gold_config.sell_item_mult);
        }

        /// <summary>
        /// Prices the next gem level (item.level + 1), so that entry must exist in gem.levels. With
        /// abs_level v clamped to at least 1, base = min_value × speed^(v−1) × mult, which is then
        /// multiplied by (1 + v × enchant_delta_speed), the level's mana_mult and the evolve-class
        /// multiplier, and rounded up. Example: min_value 10, speed 2, mult 1, v 3, delta speed 0.1
        /// and both multipliers 1 give 40 × 1.3 = 52.
        /// </summary>
        public static uint GetAbilityUpgradeCostInMana(InventoryItem item, ProtoGem gem)
        {
            EnsureConfig();
            float mana_mult = gem.levels[(int)item.level + 1].mana_mult;
            float evolveRatingMul = ItemUpgrades.GetAbilityEvolveRatingMult(item);
            float val = gem.levels[(int)item.level + 1].abs_level;
            val = Mathf.Clamp(val, 1, val);
            var config = gold_config.rating.enchant;
            float pow = Mathf.Pow(config.speed, val - 1);
            float baseCost = config.min_value * pow * config.mult;
            float delta_mult = 1f + (val * gold_config.enchant_delta_speed);
            return (uint)Math.Ceiling(baseCost * delta_mult * mana_mult * evolveRatingMul);
        }
        
        public static uint GetGemsToBuyMana(uint mana_amount)
        {
            EnsureConfig();
            // Mana is priced in gold through its mana rating, and that gold is then converted to
            // gems.
            uint price = (uint)Math.Ceiling((double)CostCalc.CalcManaRating(mana_amount) * gold_config.mana_buy_gold_mult);
            return CostCalc.GetGemsToBuyGold(price);
        }

        public static uint GetGemsToBuyUpgrageRating(uint rating)
        {
            EnsureConfig();
            uint level = G.self.player.xp.level;
            // The rating is first scaled by the player's level, with a factor of at least 1: level
            // 10 with upgrade_delta_speed 0.5 gives a factor of 5, so rating 40 becomes 200 before
            // its upgrade gold cost is converted to gems.
            uint delta = (uint)Mathf.CeilToInt(Mathf.Clamp((float)level * gold_config.upgrade_delta_speed, 1f, (float)Int32.MaxValue));
            uint realRating = (uint)Mathf.CeilToInt((float)delta * rating);

            return CostCalc.GetGemsToBuyGold((uint)System.Math.Ceiling((decimal)GetUpgradeGoldCost(realRating)));
        }

        /// <summary>
        /// The gem price grows with the square root of gold per player level, damped by log base 6
        /// of the gold. Player level 0 would divide by zero; gold of 1 takes the log of 2, as its
        /// own log of 0 in the divisor would price it past any purse. The result is never below 1.
        /// </summary>
        public static uint GetGemsToBuyGold(uint gold)
        {
            EnsureConfig();
            uint level = G.self.player.xp.level;
            float template = Mathf.Log((float)Math.Max(gold, 2u), 6f);
            // gold / level is integer division done before the float cast, so 100 gold at level 3
            // counts as 33.
            float discount = ((float)(gold / level)) / (gold_config.gold_to_gems.discounter * template);
            uint value = (uint)Math.Ceiling(gold_config.gold_to_gems.mult * Math.Sqrt((double)discount));

            return (uint)Mathf.Clamp(value, 1, value);
        }
        
        /// <summary>
        /// These getters return fixed prices from the prices config unchanged.
        /// </summary>
        public static uint GetUpgradeExtraSlotPrice()
        {
            EnsureConfig();
            return extra_config.upgrade_job;
        }

        public static uint GetPotionExtraSlotPrice()
        {
            EnsureConfig();
            return extra_config.potion_job;
        }

        public static uint GetLockboxReopenPrice()
        {
            EnsureConfig();
            return extra_config.lockbox_reopen;
        }

        public static uint GetRevivePrice()
        {
            EnsureConfig();
            return extra_config.revive;
        }

        public static uint GetDungeonReplayPrice()
        {
            EnsureConfig();
            return extra_config.replay_dungeon;
        }
    }
}
