/*
 * Builds reward trees for each loot level from the loot configs, and adjusts requested loot levels
 * with weighted random shifts. Init supplies the config list and a level offset and empties the
 * reward cache. The tree for a level is built once by InitRewardForLevel and reused until Init or
 * Reset runs. GetForLevel wraps the cached tree in a node whose chance is scaled by a multiplier
 * chosen from how far the player's level exceeds the loot level; GetForLevelNoAdjust wraps it
 * unscaled. AdjustLevel shifts a level by the offset, then applies a random adjustment taken from
 * the first config whose range covers it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{

public class LootGenerator
{
    List<ConfLootConfig> configs;

    int initial_adjust_ = 0;
    private static ConfLootSettings _loot_config;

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

    /// <summary>
    /// Keyed by loot level; the entries depend on configs, so Init clears them whenever the list is
    /// replaced.
    /// </summary>
    Dictionary<uint, ConfReward> rewards_cache = new Dictionary<uint, ConfReward>();

    public LootGenerator()
    {
    }

    public void Reset()
    {
        rewards_cache.Clear();
    }
    
    public void Init(List<ConfLootConfig> _configs, int initial_adjust = 0)
    {
        configs = _configs;
        initial_adjust_ = initial_adjust;

        rewards_cache.Clear();
    }

/* Резултат:
 * all: 
 * section[1].all1.p
 * section[1].all2.p
 * section[2].all2.p
 * Итого: нужная вероятность / sum (нужных вероятностей)
 */
    private ConfReward InitRewardForLevel(uint level)
    {
        var top = new ConfReward {};

        foreach (var conf_config in configs)
        {
            var level1 = conf_config.levels[0];
            var level2 = conf_config.levels[1];

            // Level ranges are inclusive at both ends, and a config contributes only when the
            // level lies inside its range.
            if (level < level1 || level > level2)
            {
                continue;
            }
            
            foreach (var section in conf_config.sections)
            {
                // One node per section; it is added to top even when its one_of list stays empty.
                var section_reward = new ConfReward
                {
                    times   = section.times,
                    p       = section.p,
                    p_max   = section.p_max
                };

                foreach (var options_entry in section.select_in)
                {
                    var loot_options = options_entry.id.AsConf<ProtoLootOptions>();

                    foreach (var op in loot_options.items)
                    {
                        uint t1 = op.levels[0];
                        uint t2 = op.levels[1];

                        if (level < t1 || level > t2)
                        {
                            continue;
                        }

                        // Every item taken from the same options entry gets that entry's weight p
                        // rather than a weight of its own.
                        var reward = new ConfReward
                        {
                            p = options_entry.p
                        };

                        reward.all.Add(op.loot);

                        section_reward.one_of.Add(reward);
                    }
                }

                top.all.Add(section_reward);
            }
        }

        return top;
    }

    /// <summary>
    /// Levels at or below initial_adjust_ return 1 without any random adjustment. Other levels are
    /// shifted by initial_adjust_ and then passed through SelectAdjustmentForLevel.
    /// </summary>
    public uint AdjustLevel(uint _level)
    {
        int level = (int)_level - initial_adjust_;

        if (level < 1)
        {
            return 1;
        }

        List<ConfLootLevelAdjust> adjust = FindAdjustConfigsForLevel(level);

        level = (int)SelectAdjustmentForLevel((uint)level, adjust);
        
        return (uint)level;
    }

    /// <summary>
    /// Weighted pick: weights [30,70] give total 100 and r in 0..99; r up to 29 picks the first
    /// entry. Falls back to the unchanged level when the list is empty.
    /// </summary>
    public static uint SelectAdjustmentForLevel(uint level, List<ConfLootLevelAdjust> adjusts)
    {
        if (adjusts.Count < 1)
            return level;

        uint total_p = 0;
        foreach (var a in adjusts)
            total_p += a.p;
        // Range with int bounds excludes the maximum; if all weights are zero, r is 0, no entry
        // passes r < acc, and the level comes back unchanged.
        int r = UnityEngine.Random.Range(0, (int)total_p);
        uint acc = 0;
        foreach (var a in adjusts)
        {
            acc += a.p;
            if (r < acc)
            {
                // When the level plus the adjustment is not positive, the result is 0: level 3
                // with value -5 gives 0.
                return (uint)level + a.value <= 0 ? 0 : (uint)((long)level + a.value);
            }
        }

        return level;
    }
    
    private List<ConfLootLevelAdjust> FindAdjustConfigsForLevel(int level)
    {
        foreach (var c in configs)
        {
            // The first config whose inclusive range covers the level wins, and later overlapping
            // configs are ignored.
            if (c.levels[0] <= level && c.levels[1] >= level)
            {
                return c.level_adjust;
            }
        }

        return new List<ConfLootLevelAdjust>();
    }
    
    private ConfReward GetOrInitRewardForLevel(uint level)
    {
        if (rewards_cache.ContainsKey(level))
        {
            return rewards_cache[level];
        }

        var each = InitRewardForLevel(level);
        rewards_cache.Add(level, each);

        return each;
    }

    public ConfReward GetForLevel(uint level)
    {
        var each = GetOrInitRewardForLevel(level);

        var not_empty = new ConfReward
        {
            p       = 100,
            p_max   = 100,
        };
        
        not_empty.all.Add(each);
        // The chance is expressed per thousand: an adjustment of 0.25 gives p 250 out of p_max
        // 1000, replacing the initial 100.
        not_empty.p = (uint)Math.Ceiling(1000 * GetLootAdjustForLevelDiff(level));
        not_empty.p_max = 1000;
      
        return not_empty;
    }
    
    public ConfReward GetForLevelNoAdjust(uint level)
    {
        var each = GetOrInitRewardForLevel(level);

        var not_empty = new ConfReward
        {
            p       = 100,
            p_max   = 100,
        };
        
        not_empty.all.Add(each);
        
        return not_empty;
    }

    private static float GetLootAdjustForLevelDiff(uint level)
    {
        // A loot level above the player's level clamps to a difference of 0 and keeps the full
        // multiplier of 1.
        var diff = (int)G.self.player.xp.level - level;

        if (diff < 0)
        {
            diff = 0;
        }

        if (diff == 0)
        {
            return 1.0f;
        }

        float adjust = 1.0f;

        var the_list = loot_config.unit_loot_disc;

        // The last entry whose threshold is at or below the difference wins. With thresholds 3 and
        // 6 and multipliers 0.5 and 0.2, a difference of 4 gives 0.5, 7 gives 0.2, and 2 keeps 1.
        for (int i = 0; i < the_list.Count; i++)
        {
            if (diff >= the_list[i].levels)
            {
                adjust = the_list[i].mult;
            }
        }

        return adjust;
    }
}

} // namespace game
