/*
 * Rolls a numeric value for an item affix, and rescales an existing affix value when the item's
 * level changes. Both public methods use the first affix variation that matches the item and build
 * a min/max range from that variation's level table through MakeValueRange. RollValue then narrows
 * that range by item quality and rolls inside it. TweakAffixValueForLevel instead turns the value
 * into a share of the old range's min+max sum and applies that share to the new range's sum. No
 * state is kept between calls; only the shared empty level entry is reused.
 */
using System;
using UnityEngine;

namespace game
{
    static class AffixValueCalculator
    {
        /// <summary>
        /// Starting pick for both level entries in MakeValueRange; if no table entry qualifies,
        /// both keep this object and its min_level decides whether a default range is returned.
        /// </summary>
        private static readonly ConfAffixModiferLevel empty = new ConfAffixModiferLevel();
        /// <summary>
        /// Only read in the interpolation branch of MakeValueRange, where it scales the midpoint of
        /// the two picked entries' bounds.
        /// </summary>
        const float	RANGE_2_SHARE = 0.5f;

        /// <summary>
        /// Only the first variation that matches the item is used, even if later ones also match;
        /// returns 0 when none matches.
        /// </summary>
        public static float RollValue(ProtoAffix affix_proto, ProtoItem item_proto, uint level)
        {
            foreach (var affix_variation in affix_proto.variations)
            {
                if (!InventoryItem.ItemMatchedAffixVariation(item_proto, affix_variation))
                {
                    continue;
                }

                // The range comes from the item's loot level passed in, not from the item's own
                // level field.
                var range = MakeValueRange(affix_variation, level);
                var quality_adjusted_range = AdjustValueRangeToQuality(range, item_proto.quality);
                return quality_adjusted_range.Random();
            }
            return 0;
        }

        /// <summary>
        /// Every entry with min_level &lt;= level overwrites the pick, so the last qualifying entry
        /// in list order wins, paired with its successor, or with itself when it is the last. For
        /// example, min_levels 1, 5, 10 and level 7 pick the entry at 5 as levels1 and the entry at
        /// 10 as levels2.
        /// </summary>
        private static ConfRange MakeValueRange(ConfAffixInCategory affix_variation, uint level)
        {
            var levels1 = empty;
            var levels2 = empty;
            
            int count = affix_variation.levels.Count;
            
            for (int j = 0; j < count; j++)
            {
                if (affix_variation.levels[j].min_level <= level)
                {
                    levels1 = affix_variation.levels[j];
                    levels2 = j >= count - 1 ?
                        affix_variation.levels[j] : affix_variation.levels[j + 1];
                }
            }

            // A min_level of 0 on the pick, including the empty starting entry, yields a default
            // ConfRange.
            if (levels1.min_level == 0)
            {
                return new ConfRange();
            }

            float r1_l0 = 0.0f;
            float r1_l1 = 0.0f;

            if (levels1.min_level > level)
            {
                // Midpoint of the two entries' lower and upper bounds, halved again by
                // RANGE_2_SHARE.
                float	r2_l0 = (levels2.range.min + levels1.range.min) / 2.0f * RANGE_2_SHARE;
                float	r2_l1 = (levels2.range.max + levels1.range.max) / 2.0f * RANGE_2_SHARE;

                uint l0 = levels1.min_level;
                // When levels2 does not rise above levels1 (the last-entry case), the requested
                // level stands in for the upper bracket level.
                uint l1 = levels2.min_level <= levels1.min_level ? level : levels2.min_level;
                
                // The bound is the entry's doubled min plus the halved midpoint, divided by the
                // sum of the bracket levels and multiplied by the requested level.
                r1_l0 = ((levels1.range.min * 2.0f) + r2_l0) / (l0 + l1) * level;
                r1_l1 = levels2.min_level <= levels1.min_level ? levels1.range.max :
                    ((levels1.range.max * 2.0f) + r2_l1) / (l0 + l1) * level;
            }
            else
            {
                // Uses the picked entry's configured bounds unchanged.
                r1_l0 = levels1.range.min;
                r1_l1 = levels1.range.max;
            }
            
            return new ConfRange { min = r1_l0, max = r1_l1 };
        }

        /// <summary>
        /// Narrows the range to a slice by quality: RARE keeps the bottom 66%, MAGIC 25% to 85%,
        /// EPIC the top half and SPECIAL the top 20%. For range 10..20 (base 10) this gives RARE
        /// 10..16.6, MAGIC 12.5..18.5, EPIC 15..20 and SPECIAL 18..20. Any other quality keeps the
        /// full range.
        /// </summary>
        private static ConfRange AdjustValueRangeToQuality(ConfRange range, EnumItemQuality quality)
        {
            float base_range = range.max - range.min;
            switch(quality)
            {
            case EnumItemQuality.RARE:
                return new ConfRange { min = range.min, max = (float) (range.min + (base_range) * 0.66) };

            case EnumItemQuality.MAGIC:
                return new ConfRange { min = (float) (range.min + (base_range) * 0.25), max = (float) (range.min + (base_range) * 0.85) };

            case EnumItemQuality.EPIC:
                return new ConfRange { min = (float) (range.min + (base_range) * 0.5), max = range.max };

            case EnumItemQuality.SPECIAL:
                return new ConfRange { min = (float) (range.min + (base_range) * 0.8), max = range.max };

            default:
                return range;
            }
        }

        /// <summary>
        /// Keeps the value's proportion of the range sum across levels. For example, value 15 in an
        /// initial range of 10..20 (sum 30) gives a share of 0.5. A new range of 20..40 (sum 60)
        /// then returns 30. A matching variation whose range max is within 0.0001 of zero is
        /// skipped and the next one is tried. If no variation gets through, the input value is
        /// returned unchanged.
        /// </summary>
        public static float	TweakAffixValueForLevel(
            float value, 
            ProtoAffix affix_proto, 
            ProtoItem item_proto,
            int initial_level,
            int new_level)
        {
            for (int i = 0; i < affix_proto.variations.Count; i++)
            {
                var affix_variation = affix_proto.variations[i];
                if (!InventoryItem.ItemMatchedAffixVariation(item_proto, affix_variation))
                {
                    continue;
                }

                var initial_range = MakeValueRange(affix_variation, (uint) initial_level);

                if (initial_range.max < 0.0001f &&
                    initial_range.max > -0.0001f)
                {
                    /* Avoid zero division -- not likely to happen though */
                    continue;
                }

                // The share is taken against min+max rather than a single bound, so it is later
                // multiplied by the new min+max.
                float	initial_share = (value / (initial_range.min + initial_range.max));

                var new_range = MakeValueRange(affix_variation, (uint) new_level);
                
                if (new_range.max < 0.0001f &&
                    new_range.max > -0.0001f)
                {
                    /* Avoid zero division -- not likely to happen though */
                    continue;
                }
                
                return ((new_range.min + new_range.max) * initial_share);
            }

            return value;
        }
    }

}
