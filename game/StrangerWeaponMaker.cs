/*
 * MakeWeapon turns a level and weapon type into an equipment DataItem.
 * GetAllPossibleWeaponForClass picks one of three config loot selectors, GetRollWeaponConfig takes
 * the first option whose level range covers the level, RollWeapon generates rewards from it and
 * keeps the first proto id, and MakeWeapon spawns that item. A zero id from RollWeapon means
 * nothing was rolled and gives an empty DataItem. Each selector is fetched from config on first
 * read and then held in a static field.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game {
    /// <summary>
    /// Rolls level-appropriate weapons for strangers from loot selectors in config.
    /// </summary>
    public static class StrangerWeaponMaker {
        #region config data

        /// <summary>
        /// Cached after the first lookup; if Get returns null, the lookup repeats on the next read.
        /// </summary>
        static ProtoLootOptions weapon_melee_;
        static ProtoLootOptions weapon_melee {
            get {
                if (weapon_melee_ == null) {
                    weapon_melee_ = G.conf.Get<ProtoLootOptions>("@loot/selector/weapon_stranger_melee");
                }
                return weapon_melee_;
            }
        }

        static ProtoLootOptions weapon_archer_;
        static ProtoLootOptions weapon_archer {
            get {
                if (weapon_archer_ == null) {
                    weapon_archer_ = G.conf.Get<ProtoLootOptions>("@loot/selector/weapon_stranger_archer");
                }
                return weapon_archer_;
            }
        }

        static ProtoLootOptions weapon_wizard_;
        static ProtoLootOptions weapon_wizard {
            get {
                if (weapon_wizard_ == null) {
                    weapon_wizard_ = G.conf.Get<ProtoLootOptions>("@loot/selector/weapon_stranger_wizard");
                }
                return weapon_wizard_;
            }
        }
        #endregion

        /// <summary>
        /// Returns an empty DataItem when no weapon could be rolled.
        /// </summary>
        public static DataItem MakeWeapon(uint initial_level, EnumWeaponType weapon_type) {
            // The same level both picks the loot option and becomes the spawned item's level, so a
            // level-12 request yields a level-12 weapon.
            uint item_id = RollWeapon(initial_level, weapon_type);
            if (item_id == 0) {
                return new DataItem();
            }

            InventoryItem item = LootSpawn.Spawn(item_id, 1, initial_level, 0);

            DataItem data = item.ToData();
            // Sets list to 1, as Pick in FriendInfo does for rolled stranger gear.
            data.list = 1;
            return data;
        }

        private static uint RollWeapon(uint level, EnumWeaponType weapon_type) {
            ConfReward conf_reward = GetRollWeaponConfig(level, weapon_type);
            List<ItemAmount> rewards = RewardGenerator.Generate(conf_reward);

            // Only the first generated reward is used; an empty list gives 0, which MakeWeapon
            // treats as no weapon.
            if (rewards.Count > 0) {
                return rewards[0].proto_id;
            }
            return 0;
        }

        /// <summary>
        /// First option whose inclusive level range [levels[0], levels[1]] contains level wins;
        /// e.g. range 5..10 matches level 10. No match gives an empty reward.
        /// </summary>
        private static ConfReward GetRollWeaponConfig(uint level, EnumWeaponType weapon_type) {
            ProtoLootOptions loot_options = GetAllPossibleWeaponForClass(weapon_type);
            if (loot_options == null) {
                return new ConfReward();
            }
            // Options are checked in config order, so with overlapping ranges the earlier one
            // wins; each option's levels needs at least two entries.
            for (int i = 0; i < loot_options.items.Count; i++) {
                ConfLootOption option = loot_options.items[i];
                if (option.levels[0] <= level && option.levels[1] >= level) {
                    return option.loot;
                }
            }
            return new ConfReward();
        }

        /// <summary>
        /// Only three weapon types map to a selector; others return null.
        /// </summary>
        private static ProtoLootOptions GetAllPossibleWeaponForClass(EnumWeaponType weapon_type) {
            // Each case reads a lazily cached selector, so the first call for a type pays the
            // config lookup.
            switch (weapon_type) {
                case EnumWeaponType.sword_1h:
                    return weapon_melee;
                case EnumWeaponType.bow:
                    return weapon_archer;
                case EnumWeaponType.stuff:
                    return weapon_wizard;
                default:
                    return null;
            }
        }
    }
}
