/*
 * Keeps the pre-rolled contents of each lockbox in a static registry, keyed by an id stored in the
 * lockbox item's extra_value_1, so the contents stay fixed until used. Register hands out ids from
 * a running counter and generates rewards by lockbox type, and Get registers on demand. Cleanup
 * drops entries whose box is gone from the inventory and chest, whose limit is not reached, and
 * that are not tied to an unclaimed daily reward. Save writes each item under an id combining
 * registry id and slot index. Load rebuilds the registry from those ids, raises the counter, and
 * then registers every lockbox in the inventory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace game
{
    /* A fake inventory used to keep lockbox rewards alive */
    static class LockboxRewards
    {
        /// <summary>
        /// A saved item id is reward id * ID_OFFSET + item index; for example, reward 7, item 2 is
        /// saved as 7002.
        /// </summary>
        public static readonly int ID_OFFSET = 1000;
        /// <summary>
        /// Keeps reward id * ID_OFFSET below ITEM_LIST_CODE_OFFSET, so Load can strip the list code
        /// with a modulo.
        /// </summary>
        public static readonly int MAX_ID = InventoryItem.ITEM_LIST_CODE_OFFSET / ID_OFFSET - 1;
        public static readonly int MAX_ITEMS_PER_BOX = 6;
        /// <summary>
        /// Load only advances current_id for ids below this bound.
        /// </summary>
        private static readonly int MAX_INVENTORY_ID = MAX_ID - 200;

        struct LockboxReward
        {
            public int id;
            public List<InventoryItem> items;
        }

        /// <summary>
        /// Last id handed out; it is incremented before use, so the first id is 1 and 0 in
        /// extra_value_1 means unregistered.
        /// </summary>
        static int current_id = 0;
        static List<LockboxReward> rewards = new List<LockboxReward>();

        private static bool Exists(int id)
        {
            for (int i = 0; i < rewards.Count; i++)
            {
                if (rewards[i].id == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lockbox types other than common and dungeon get an empty reward list.
        /// </summary>
        private static List<InventoryItem> GenerateRewards(ref InventoryItem lockbox_item)
        {
            var type = lockbox_item.proto;
            if (type is ProtoCommonLockbox)
            {
                return GenerateRewardsForCommonLockbox(ref lockbox_item);
            }
            if (type is ProtoDungeonLockbox)
            {
                return GenerateRewardsForDungeonLockbox(ref lockbox_item);
            }

            return new List<InventoryItem>();
        }

        static List<InventoryItem> GenerateRewardsForCommonLockbox(ref InventoryItem lockbox_item)
        {
            var proto = lockbox_item.proto as ProtoCommonLockbox;
            
            // A negative loot level clamps to 0, and 0 becomes the player's nearest loot level
            // plus one; the result is then raised to min_level. For example, -3 with nearest level
            // 4 gives 5, and a min_level of 8 then gives 8.
            var	rwd_level = (uint) Math.Max((int) lockbox_item.loot_level, 0);
            rwd_level = rwd_level <= 0 ? ( LootCalculator.GetPlayerNearestLootLevel() + 1 ) : rwd_level;
            rwd_level = Math.Max(rwd_level, proto.min_level);
            
            var	loot_gen = new LootGenerator();
            loot_gen.Init(proto.loot);

            var conf = loot_gen.GetForLevelNoAdjust(rwd_level);
            var reward_set = RewardGenerator.Generate(conf);

            return MakeInventoryItems(rwd_level, reward_set);
        }

        static List<InventoryItem> GenerateRewardsForDungeonLockbox(ref InventoryItem lockbox_item)
        {
            var proto = lockbox_item.proto as ProtoDungeonLockbox;

            // Unlike common lockboxes, a 0 level is not replaced by the player's level; it only
            // rises to min_level.
            var	rwd_level = (uint) Math.Max((int) lockbox_item.loot_level, 0);
            rwd_level = Math.Max(rwd_level, proto.min_level);

            var reward_set = DungeonLockboxRewardGenerator.Generate(proto, rwd_level);

            return MakeInventoryItems(rwd_level, reward_set);
        }

        /// <summary>
        /// At most MAX_ITEMS_PER_BOX entries are kept, and extra rewards are dropped. Items are
        /// built with CreateItem at the reward level, so no assets are loaded here.
        /// </summary>
        static List<InventoryItem>	MakeInventoryItems(uint rwd_level, List<ItemAmount> reward_set)
        {
            var	rewards = new List<InventoryItem>();
            
            for (var i = 0; i < reward_set.Count && i < MAX_ITEMS_PER_BOX; i++) {
                var reward = reward_set[i];
                
                var item = LootSpawn.CreateItem(reward.proto_id, reward.amount, rwd_level, 0);
                
                rewards.Add(item);
            }

            return rewards;
        }

        /// <summary>
        /// Ignores non-lockbox items and ids already in the registry. A non-zero id that is missing
        /// from the registry is kept and gets freshly generated contents. as_copy_of only reuses
        /// another entry's list when an entry with that id exists; with the default value GetUnsafe
        /// returns null and rewards are generated.
        /// </summary>
        private static void RegisterEx(
            ref InventoryItem lockbox_item,
            int as_copy_of = int.MinValue)
        {
            if (!(lockbox_item.proto is ProtoLockbox))
            {
                return;
            }

            if (lockbox_item.extra_value_1 != 0 && Exists(lockbox_item.extra_value_1))
            {
                /* Nothing new to register, already there */
                return;
            }

            int id = lockbox_item.extra_value_1 != 0 ? lockbox_item.extra_value_1 : ++current_id;
            // The id is written through the ref, so callers must store the modified item for it to
            // persist.
            lockbox_item.extra_value_1 = id;

            var item = new LockboxReward
            {
                items = GetUnsafe(as_copy_of) ?? GenerateRewards(ref lockbox_item),
                id = id
            };

            rewards.Add(item);
        }

        public static void Register(ref InventoryItem lockbox_item)
        {
            RegisterEx(ref lockbox_item);
        }

        /// <summary>
        /// Returns the registry's own list for the first matching id, so changes made by callers
        /// affect the stored rewards; returns null when the id is absent.
        /// </summary>
        private static List<InventoryItem> GetUnsafe(int id)
        {
            for (var i = 0; i < rewards.Count; ++i)
            {
                var reward = rewards[i];
                if (reward.id == id)
                {
                    return rewards[i].items;
                }
            }

            return null;
        }

        /// <summary>
        /// Registers on first use, so the contents are rolled lazily. For non-lockbox items
        /// Register does nothing, and the result can be null.
        /// </summary>
        public static List<InventoryItem> Get(ref InventoryItem lockbox_item)
        {
            int id = lockbox_item.extra_value_1;
            if (id == 0 || !Exists(id))
            {
                Register(ref lockbox_item);
            }

            id = lockbox_item.extra_value_1;
            var items = GetUnsafe(id);
            return items;
        }

        /// <summary>
        /// The index is checked only by the List indexer, which throws when it is out of range.
        /// </summary>
        public static InventoryItem Get(ref InventoryItem lockbox_item, int index)
        {
            return Get(ref lockbox_item)[index];
        }

        /// <summary>
        /// Removes every entry with the item's id, looping backwards so that RemoveAt does not skip
        /// entries. extra_value_1 is left as it is, so a later Get rolls new contents under the
        /// same id.
        /// </summary>
        public static void Forget(ref InventoryItem lockbox_item)
        {
            int id = lockbox_item.extra_value_1;
            if (id == 0) {
                return;
            }

            for (int i = rewards.Count - 1; i >= 0; --i) {
                if (rewards[i].id == id) {
                    rewards.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Any lockbox added to the inventory triggers a rescan of every slot rather than
        /// registering just that item.
        /// </summary>
        public static void OnInventoryChanged(InventoryEvent e)
        {
            if (e.type == InventoryEventType.ADDED
                && e.item.proto is ProtoLockbox)
            {
                RegisterAll();
            }
        }

        /// <summary>
        /// Scans only the player inventory, not the chest.
        /// </summary>
        private static void RegisterAll()
        {
            var inventory = G.self.player.inventory;
            for (int i = 0; i < inventory.TOTAL_SLOTS; ++i)
            {
                var item = inventory.GetSlot(i);
                if (item.proto is ProtoLockbox)
                {
                    Register(ref item);
                    // Writes the slot back so that an id assigned by Register is stored in the
                    // inventory.
                    inventory.SetItem(new Inventory.Index(i, true), item);
                }
            }
        }

        private static bool LockboxIsStillInIventory(Inventory inventory, int id)
        {
            for (int i = 0; i < inventory.TOTAL_SLOTS; ++i)
            {
                var item = inventory.GetSlot(i);
                if (item.proto is ProtoLockbox)
                {
                    if (item.extra_value_1 == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool LockboxIsStillInIventory(int id)
        {
            return LockboxIsStillInIventory(G.self.player.inventory, id) ||
                LockboxIsStillInIventory(G.self.player.chest, id);
        }

        /// <summary>
        /// Only unclaimed daily rewards count; a claimed reward's lockbox no longer protects its
        /// entry.
        /// </summary>
        private static bool LockboxBelongsToDailyRewards(int id)
        {
            for (int i = 0; i < DailyRewards.Count; i++)
            {
                var reward = DailyRewards.Get(i);
                if (!reward.IsClaimed())
                {
                    var item = reward.item;
                    if (item.proto is ProtoLockbox)
                    {
                        if (reward.item.extra_value_1 == id)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// An entry survives if its box is in the inventory or chest, if its lockbox limit is
        /// reached, or if an unclaimed daily reward holds it. Otherwise it is removed, iterating
        /// backwards so RemoveAt is safe within the loop.
        /// </summary>
        public static void Cleanup()
        {
            for (int i = rewards.Count - 1; i >= 0; --i)
            {
                int id = rewards[i].id;
                if (LockboxIsStillInIventory(id))
                {
                    continue;
                }
                var limitId = EnumLimit.LOCKBOX_ITEM.AsId((uint)id);
                if (Limits.Reached(limitId))
                {
                    continue;
                }
                if (LockboxBelongsToDailyRewards(id))
                {
                    continue;
                }
                rewards.RemoveAt(i);
            }
        }

        /// <summary>
        /// An entry with no items writes nothing and therefore does not come back after Load.
        /// </summary>
        public static void Save(List<DataItem> data)
        {
            for (int i = 0; i < rewards.Count; i++)
            {
                var reward = rewards[i];
                for (int j = 0; j < reward.items.Count; ++j)
                {
                    int id = reward.id * ID_OFFSET + j;
                    var item = reward.items[j].Save(EnumItemList.LOOTBOX_REWARD, id);
                    data.Add(item);
                }
            }
        }

        /// <summary>
        /// Clears the registry, then groups saved items by their decoded reward id in data order,
        /// dropping any beyond MAX_ITEMS_PER_BOX. current_id is never reset here, only raised. The
        /// final RegisterAll gives contents to inventory lockboxes that had none saved.
        /// </summary>
        public static void Load(List<DataItem> data)
        {
            rewards.Clear();
            for (int i = 0; i < data.Count; i++)
            {
                var item = data[i];
                if (item.list != (uint)EnumItemList.LOOTBOX_REWARD)
                {
                    continue;
                }
                var invtem = InventoryItem.Load(item, true);
                // Strips the list code and the item index; for example, a stored 7002 plus any
                // multiple of ITEM_LIST_CODE_OFFSET decodes to reward id 7.
                int id = (int)(item.id % InventoryItem.ITEM_LIST_CODE_OFFSET / ID_OFFSET);

                if (id > current_id && id < MAX_INVENTORY_ID)
                {
                    current_id = id;
                }

                var reward = GetUnsafe(id);

                if (reward != null)
                {
                    if (reward.Count < MAX_ITEMS_PER_BOX)
                    {
                        reward.Add(invtem);
                    }
                }
                else
                {
                    var loot_reward = new LockboxReward
                    {
                        items = new List<InventoryItem>(),
                        id = id
                    };
                    loot_reward.items.Add(invtem);
                    rewards.Add(loot_reward);
                }
            }

            RegisterAll();
        }
    }
}
