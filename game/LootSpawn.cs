/*
 * Creates inventory items from a proto id and amount, rolling base stats inside the proto's ranges
 * and filling affix sockets. CreateItem makes the item and stamps its loot level and level.
 * FillExtraFields then rolls weapon damage, armor or mana value into the extra fields and calls
 * AssignAffixes. For each socket that passes its probability roll, AssignAffixes takes a fixed or
 * randomly selected affix and a fixed or rolled value. Spawn also loads the proto's assets
 * synchronously first, and affix selection reads a loot settings config that is cached after its
 * first load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace game
{


    public struct AffixConf
    {
        public uint proto_id;
        public uint value;
        AffixConf(uint proto_id_, uint value_) {
            proto_id = proto_id_;
            value = value_;
        }
    }

    public static class LootSpawn
    {
        /// <summary>
        /// Filled by EnsureConfig on the first SelectAffix call and kept for later calls.
        /// </summary>
        private static ConfLootSettings loot_conf;

        private static void EnsureConfig()
        {
            if (loot_conf == null)
            {
                loot_conf = G.conf.Find<ConfLootSettings>("@config/loot");
            }
        }
        
        /// <summary>
        /// Loads the proto's assets synchronously before creating the item, which CreateItem alone
        /// does not do.
        /// </summary>
        public static InventoryItem Spawn(uint proto_id, uint amount, uint loot_level = 0, uint level = 0)
        {
            Assets.LoadSyncForResource(proto_id);
            var item = CreateItem(proto_id, amount, loot_level, level);
            return item;
        }

        public static InventoryItem	CreateItem(uint proto_id, uint amount, uint loot_level, uint level = 0)
        {
            var item = InventoryItem.Make(proto_id, amount);
            item.loot_level = (int)loot_level;
            item.level = (int)level;

            FillExtraFields(ref item, loot_level);
            return item;
        }

		public static InventoryItem	Spawn(ItemAmount ia, uint loot_level)
		{
			return Spawn(ia.proto_id, ia.amount, loot_level);
		}

        private static void FillExtraFields(ref InventoryItem item, uint loot_level = 0)
        {
            if (item.proto == null)
                return;

            if (item.proto is ProtoWeapon)
            {
                ConfWeaponBaseDamage damage = (item.proto as ProtoWeapon).base_damage;
                // UnityEngine.Random.Range with ints excludes the upper bound, so a min pair of 5
                // and 9 rolls 5 to 8; equal bounds return that bound.
                item.extra_value_1 = UnityEngine.Random.Range((int) damage.min[0], (int) damage.min[1]);
                item.extra_value_2 = UnityEngine.Random.Range((int) damage.max[0], (int) damage.max[1]);
            }
            else if (item.proto is ProtoArmor)
            {
                ProtoArmor armor = item.proto as ProtoArmor;
                item.extra_value_1 = UnityEngine.Random.Range((int) armor.base_armor[0], (int) armor.base_armor[1]);
            }
            else if (item.proto is ProtoManaJewel)
            {
                ProtoManaJewel jewel = item.proto as ProtoManaJewel;
                item.extra_value_1 = UnityEngine.Random.Range((int) jewel.mana_value[0], (int) jewel.mana_value[1]);
            }

            // Affixes are assigned for every proto, including those with no base stat branch; only
            // a null proto skips them.
            AssignAffixes(ref item, loot_level);
        }

        /// <summary>
        /// The socket index follows the proto's socket list, and each filled socket records the
        /// loot level. A null affix stops the loop, so later sockets stay unfilled.
        /// </summary>
        private static void AssignAffixes(ref InventoryItem item, uint level)
        {
            var proto = item.proto;

            for (int i = 0; i < proto.affix_sockets.Count; i++)
            {
                var socket_conf = proto.affix_sockets[i];
                
                /* Probability check */
                if (!RollAffixProbability(socket_conf))
                {
                    continue;
                }
                
                var affix = socket_conf.affix > 0 ?
                    G.conf.Find<ProtoAffix>(socket_conf.affix) : 
                    SelectAffix(socket_conf, item, proto, level);

                if (affix == null)
                {
                    break;
                }

                // A fixed socket value is used only when it is above zero; otherwise the value is
                // rolled from the affix's ranges at this level.
                float	affix_value = ! (socket_conf.value > 0) ? 
                    AffixValueCalculator.RollValue(affix, item.proto, level) :
                    socket_conf.value;

                item.affix_sockets[i] = new ItemSocket(affix.id, level, affix_value);
            }
        }

        /// <summary>
        /// Equal probability and max always pass. Otherwise the roll is an int from 1 to
        /// affix_p_max - 1; for example, 30 of 100 passes on rolls 1 to 30, which is 30 of the 99
        /// outcomes.
        /// </summary>
        private static bool RollAffixProbability(ConfAffixSocket socket_conf)
        {
            if (socket_conf.affix_p == socket_conf.affix_p_max)
            {
                return true; // 100% probability
            }

            return (socket_conf.affix_p >=
                UnityEngine.Random.Range(1, (int)socket_conf.affix_p_max));
        }

        /// <summary>
        /// Refuses an affix when any socket already resolves to a defined modifier of the same
        /// type.
        /// </summary>
        private static bool CanAddAffix(ProtoAffix affix_proto, InventoryItem item)
        {
            for (int i = 0; i < item.affix_sockets.Capacity; i++)
            {
                var modifier = item.affix_sockets[i].AsModifierOf(item.proto, item.level);
                if (modifier.type != EnumModifier.UNDEFINED && 
                    affix_proto.modifier == modifier.type)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Walks the config's affix groups in order, skipping groups whose category the item lacks.
        /// Within a group, the last for_levels entry with min_level &lt;= level supplies the
        /// options. Options that collide with affixes already on the item are dropped. The rest are
        /// pooled at p 100 of 100 for RewardGenerator. The first group that yields a reward decides
        /// the affix; the method returns null if none does.
        /// </summary>
        private static ProtoAffix SelectAffix(ConfAffixSocket socket_conf, InventoryItem item, ProtoItem proto, uint level)
        {
            EnsureConfig();

            foreach (var group in loot_conf.affixes)
            {
                if (!proto.categories.Contains(group.category))
                {
                    continue;
                }

                var options = new List<ConfReward>();
                foreach (var entry in group.for_levels)
                {
                    if (entry.min_level <= level)
                    {
                        options = entry.options;
                    }
                }

                if (options.Count == 0)
                {
                    /* No valid options for this item's level */
                    continue;
                }
                
                var conf = new ConfReward();
                conf.p = 100;
                conf.p_max = 100;

                /* Get first allowed option */
                foreach (var option in options)
                {
                    if (!AffixOptionIsUnique(option, item))
                    {
                        continue;
                    }

                    conf.one_of.Add(option);
                }
                if (conf.one_of.Count < 1)
                {
                    continue;
                }

                var reward_set = RewardGenerator.Generate(conf);
                // Options whose weights are all 0 yield no reward.
                if (reward_set.Count < 1)
                {
                    continue;
                }
                // Only the first generated reward is used as the affix.
                var affix_proto_id = reward_set[0].proto_id;
                return G.conf.Find<ProtoAffix>(affix_proto_id);
            }

            return null;
        }

        /// <summary>
        /// Empty sockets are skipped; an option is rejected if its reward conf contains the proto
        /// id of any affix already in a socket.
        /// </summary>
        private static bool AffixOptionIsUnique(ConfReward option, InventoryItem item)
        {
            for (int i = 0; i < item.affix_sockets.Capacity; i++)
            {
                var socket = item.affix_sockets[i];
                if (socket.affix == null)
                {
                    continue;
                }

                if (RewardGenerator.FindProtoInConf(option, item.affix_sockets[i].affix.id))
                {
                    return false; /* Found a colliding modifier in item, we can't add it */
                }
            }
            return true;
        }
    }
}
