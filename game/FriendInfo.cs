/*
 * Describes a friend or other player for lists and hiring: ids, names, social id, equipped items
 * and stats derived from them. Stats come from summary, which PrecalcSummary computes lazily by
 * loading eq_items into one shared hidden Character and reading its summary. attack, armor and
 * hire_cost always go through summary, while rating and level use it only when no value is stored.
 * The Make overloads build instances from explicit values with random gear, from server player
 * data with filtered items, or from a live Character whose summary is stored directly.
 * MakeRandomEquipment fills six gear slots from fixed item pools and adds eight fixed ability
 * gems.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace game
{
    public class FriendInfo
    {
        public uint player_id;
        public string name;
        public string soc_id;    // social network id
        public string soc_name;  // name in social network
        public bool from_game;   // friend from game (not from a social network)
        public List<DataItem> eq_items;
        /// <summary>
        /// -1 marks a rating not yet known; the getter then fills it from summary.
        /// </summary>
        private int _rating = -1;
        /// <summary>
        /// Set whenever summary is assigned. MakeRandomEquipment clears it so that new items are
        /// re-evaluated.
        /// </summary>
        private bool _has_summary;
        private CharacterSummary _summary;
        /// <summary>
        /// 0 marks a level not yet known; the getter then takes it from summary.
        /// </summary>
        private uint _level;
        public bool is_banned;

        /// <summary>
        /// One hidden Character shared by every FriendInfo. PrecalcSummary reloads it for each
        /// instance, so a summary reflects only the items loaded in that call.
        /// </summary>
        private static Character dummy;

        public bool is_me
        {
            get
            {
                // Compares with the local player's id, returning false while G.self or its player
                // is not yet set.
                return G.self != null && G.self.player != null && G.self.player.id == player_id;
            }
        }

        public bool from_fb
        {
            // The checks run in order, so SocNet.IsFBId never sees a null or empty id.
            get { return !string.IsNullOrEmpty(soc_id) && SocNet.IsFBId(soc_id); }
        }

        public bool from_vk
        {
            get { return !string.IsNullOrEmpty(soc_id) && SocNet.IsVKId(soc_id); }
        }

        public CharacterSummary summary
        {
            get
            {
                // The first read computes the summary; later reads return the cached value until
                // MakeRandomEquipment or the setter replaces it.
                if (!_has_summary)
                    this.PrecalcSummary();

                return this._summary;
            }
            set
            {
                _summary = value;
                _has_summary = true;
            }
        }

        public float attack
        {
            get { return summary.attack; }
        }

        public float armor
        {
            get { return summary.armor; }
        }

        public uint rating
        {
            get
            {
                // Lazily copies summary.rating. A stored value, including the 0 set by
                // MakeRandomEquipment, is returned as is.
                if (_rating == -1)
                    _rating = (int)summary.rating;

                return (uint)_rating;
            }
            set
            {
                _rating = (int)value;
            }
        }

        public uint level
        {
            get
            {
                // Example: Make(Character) never sets level, so the first read returns
                // summary.level and caches it.
                if (_level == 0)
                    _level = summary.level;

                return _level;
            }
            set { _level = value; }
        }

        public uint hire_cost
        {
            get
            {
                // Read from summary, so the first access may build the dummy Character.
                return (uint)summary.hire_cost;
            }
        }

        /// <summary>
        /// Produces an entry with the given level and randomly rolled gear.
        /// </summary>
        public static FriendInfo Make(uint player_id, string name, uint level)
        {
            FriendInfo finfo = new FriendInfo();
            finfo.player_id = player_id;
            finfo.name = name;
            finfo.level = level;
            finfo.MakeRandomEquipment();
            return finfo;
        }

        public static FriendInfo Make(uint player_id, string name,
            uint level, List<DataItem> items)
        {
            FriendInfo finfo = new FriendInfo();
            finfo.player_id = player_id;
            finfo.name = name;
            finfo.level = level;
            // Stores the caller's list itself, so later changes to it show here.
            finfo.eq_items = items;
            return finfo;
        }

        public static FriendInfo Make(uint player_id, string name, string soc_id)
        {
            FriendInfo finfo = new FriendInfo();
            finfo.player_id = player_id;
            finfo.name = name;
            finfo.soc_id = soc_id;

            // Random.Range over ints excludes the upper bound, so the level is 1 to 9.
            finfo.level = (uint)UnityEngine.Random.Range(1, 10);

            finfo.MakeRandomEquipment();
            return finfo;
        }

        public static FriendInfo Make(DataSomePlayer d)
        {
            FriendInfo finfo = new FriendInfo();
            finfo.player_id = d.player.id;
            finfo.soc_id = d.player.GetSocId();
            // The name is unescaped here, unlike in Load.
            finfo.name = d.player.name.UnescapeName();
            finfo.level = d.player.level;
            finfo.is_banned = d.player.is_banned != 0;

            // A level with no XP config entry is replaced by 1.
            if (XP.FindLevelConfig(finfo.level) == null)
            {
                finfo.level = 1;
            }

            // A new list keeps, in server order, only the items that pass the three filters below.
            finfo.eq_items = new List<DataItem>();

            for (int i = 0; i < d.equip.Count; ++i)
            {
                DataItem equip_item = d.equip[i];

                // Drops items whose proto id has no config entry.
                if (!G.conf.EntryExists(equip_item.proto_id)) {
                    continue;
                }

                if (!equip_item.list.IsInEquipment() && !equip_item.list.IsInAbilities()) {
                    // should never happen
                    continue;
                }

                // Example: an equipped sword with loot_level 0 is dropped here, while an equipped
                // item of another proto type at loot_level 0 is kept.
                if (equip_item.list.IsInEquipment() && equip_item.loot_level == 0) {
                    ConfBase item = G.conf.Find<ConfBase>(equip_item.proto_id);
                    if (item is ProtoWeapon || item is ProtoArmor) {
                        // do not show weapon and armor without upgrade level in equipment
                        continue;
                    }
                }

                finfo.eq_items.Add(equip_item);
            }

            return finfo;
        }

        public static FriendInfo Make(Character p)
        {
            // The summary is assigned directly, so no dummy Character is built for this entry;
            // level and rating are later read from it.
            var summary = p.GetSummary();

            FriendInfo finfo  = new FriendInfo();
            finfo.player_id   = summary.id;
            finfo.name        = summary.name;
            finfo.soc_id      = p.soc_id;
            finfo.soc_name    = string.Empty;
            finfo.summary     = summary;

            return finfo;
        }

        private void PrecalcSummary()
        {
            // The first call builds the shared dummy from the stranger proto and keeps it
            // inactive, with the health bar hidden, asset auto-loading off and equipment OnChange
            // cleared.
            if (dummy == null)
            {
                ProtoUnit p = G.conf.Get<ProtoUnit>("@unit/character/stranger");
                // The local variable shadows the static field until the next line stores it there.
                Character dummy = Entity.New<Character>(p.prefab);
                FriendInfo.dummy = dummy;
                dummy.gameObject.name = "friends_list_dummy";
                dummy.Init(p);

                // don't use auto_load_* with dummy object
                dummy.equipment.auto_load_assets = false;

                dummy.party = EnumParty.PLAYER;
                if (dummy.health_bar != null)
                    dummy.health_bar.SetActive(false);
                dummy.nick_name_label.SetActive(true);
                dummy.gameObject.SetActive(false);
                dummy.equipment.OnChange = null;
            }

            // Only an id recognised as Facebook or VK is copied to the dummy.
            if (this.from_fb)
                dummy.fb_id = this.soc_id;
            else if (this.from_vk)
                dummy.vk_id = this.soc_id;

            // Order matters: id, XP level and items are loaded first, then combat is set to the
            // level and refreshed, and only then is the summary taken.
            dummy.id = this.player_id;
            dummy.xp.Init(level, 0.0);
            dummy.equipment.Load(eq_items);
            dummy.abilities.Load(eq_items);

            dummy.combat.SetXpLevel(level);
            dummy.combat.Refresh();

            // Goes through the setter, which also marks the summary as computed.
            this.summary = dummy.GetSummary();
        }

        /// <summary>
        /// Unlike Make(DataSomePlayer), this keeps every item unfiltered, shares data.equip as
        /// eq_items and leaves the name as received.
        /// </summary>
        public static FriendInfo Load(DataSomePlayer data) {
            DataPlayer p = data.player;
            FriendInfo finfo = new FriendInfo();
            finfo.player_id = p.id;
            finfo.level     = p.level;
            finfo.name      = p.name;
            finfo.soc_id    = p.GetSocId();
            finfo.eq_items  = data.equip;

            return finfo;
        }

        /// <summary>
        /// Rolls a random item from the list at item level 6..15 and adds its rating to the stored
        /// rating, which MakeRandomEquipment starts at zero.
        /// </summary>
        private DataItem Pick(IList<uint> array)
        {
            // Random.Range with ints excludes the max, so idx is a valid index whenever the list
            // is non-empty.
            int idx = UnityEngine.Random.Range(0, array.Count);
            int level = UnityEngine.Random.Range(6, 16);
            InventoryItem item = LootSpawn.Spawn(array[idx], 1, (uint)level, 0);
            // The += reads through the rating getter. Because MakeRandomEquipment has already
            // stored 0, this read does not trigger a summary computation.
            rating += ItemUpgrades.GetRating(item, 0);
            DataItem data = item.ToData();
            data.list = 1;
            return data;            
        }

        private static List<uint> _weapons;
        /// <summary>
        /// Each pool is built on first access and cached in a static field afterwards; ValidID
        /// turns each config string into a numeric id.
        /// </summary>
        private static List<uint> weapons
        {
            get
            {
                if (_weapons == null)
                {
                    List<uint> list = new List<uint>();
                    list.Add(G.conf.ValidID(
                        "@item/weapon/sword/longsword/2"));
                    list.Add(G.conf.ValidID(
                        "@item/weapon/axe/soldiers_axe/2"));
                    list.Add(G.conf.ValidID(
                        "@item/weapon/bow/long_bow/2"));
                    list.Add(G.conf.ValidID(
                        "@item/weapon/bow/hunting_bow/4"));
                    _weapons = list;
                }

                return _weapons;
            }
        }

        private static List<uint> _body;
        /// <summary>
        /// Each armor pool lists five items for one slot and is built and cached like the weapon
        /// pool.
        /// </summary>
        private static List<uint> body
        {
            get
            {
                if (_body == null)
                {
                    List<uint> list = new List<uint>();
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/body_2"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/body_1"));

                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/body_3"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/padded/body_4"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/body_4"));
                    _body = list;
                }

                return _body;
            }
        }

        private static List<uint> _pants;
        private static List<uint> pants
        {
            get
            {
                if (_pants == null)
                {
                    List<uint> list = new List<uint>();
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/pants_2"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/pants_1"));

                    list.Add(G.conf.ValidID(
                        "@item/armor/padded/pants_4"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/pants_3"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/pants_4"));
                    _pants = list;
                }

                return _pants;
            }
        }

        private static List<uint> _helmet;
        private static List<uint> helmet
        {
            get
            {
                if (_helmet == null)
                {
                    List<uint> list = new List<uint>();
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/helmet_2"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/helmet_1"));

                    list.Add(G.conf.ValidID(
                        "@item/armor/padded/helmet_4"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/helmet_3"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/helmet_4"));
                    _helmet = list;
                }

                return _helmet;
            }
        }

        private static List<uint> _boots;
        private static List<uint> boots
        {
            get
            {
                if (_boots == null)
                {
                    List<uint> list = new List<uint>();
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/boots_2"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/boots_1"));

                    list.Add(G.conf.ValidID(
                        "@item/armor/padded/boots_4"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/boots_3"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/boots_4"));
                    _boots = list;
                }

                return _boots;
            }
        }

        private static List<uint> _gloves;
        private static List<uint> gloves
        {
            get
            {
                if (_gloves == null)
                {
                    List<uint> list = new List<uint>();
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/gloves_2"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/leather/gloves_1"));

                    list.Add(G.conf.ValidID(
                        "@item/armor/padded/gloves_4"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/gloves_3"));
                    list.Add(G.conf.ValidID(
                        "@item/armor/quilted/gloves_4"));
                    _gloves = list;
                }

                return _gloves;
            }
        }

        public void MakeRandomEquipment()
        {
            // A new list replaces any earlier one; the previous list object is left as it was.
            eq_items = new List<DataItem>();
            // Rating starts at 0 so that Pick can add to it. _has_summary is cleared so the next
            // summary read reflects the new items.
            _rating = 0;
            _has_summary = false;
            
            // One item per gear pool, each adding its rating; for example, item ratings 10, 8, 7,
            // 6, 6 and 5 give a stored rating of 42.
            eq_items.Add(Pick(weapons));
            eq_items.Add(Pick(body));
            eq_items.Add(Pick(pants));
            eq_items.Add(Pick(helmet));
            eq_items.Add(Pick(boots));
            eq_items.Add(Pick(gloves));
            DataItem it;
            
            // Eight fixed level-1 gems follow: four saved to ability_melee with indices 1 to 4,
            // then four to ability_archer with indices 1 to 4. They add nothing to rating.
            InventoryItem ab0 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/reckless_strike/reckless_strike_B"), 1, 1, 0);
            it = ab0.Save(EnumItemList.ability_melee, 1);
            eq_items.Add(it);
            InventoryItem ab1 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/whirlwind_of_blood/whirlwind_of_blood_B"), 1, 1, 0);
            it = ab1.Save(EnumItemList.ability_melee, 2);
            eq_items.Add(it);
            InventoryItem ab2 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/arctic_defense/arctic_defense_B"), 1, 1, 0);
            it = ab2.Save(EnumItemList.ability_melee, 3);
            eq_items.Add(it);
            InventoryItem ab3 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/charge_impact/charge_impact_B"), 1, 1, 0);
            it = ab3.Save(EnumItemList.ability_melee, 4);
            eq_items.Add(it);

            InventoryItem ab4 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/critical_shot/critical_shot_B"), 1, 1, 0);
            it = ab4.Save(EnumItemList.ability_archer, 1);
            eq_items.Add(it);
            InventoryItem ab5 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/arrow_barrage/arrow_barrage_B"), 1, 1, 0);
            it = ab5.Save(EnumItemList.ability_archer, 2);
            eq_items.Add(it);
            InventoryItem ab6 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/hail_of_arrows/hail_of_arrows_B"), 1, 1, 0);
            it = ab6.Save(EnumItemList.ability_archer, 3);
            eq_items.Add(it);
            InventoryItem ab7 = LootSpawn.CreateItem(G.conf.ValidID(
                "@item/gem/quick_dash/quick_dash_B"), 1, 1, 0);
            it = ab7.Save(EnumItemList.ability_archer, 4);
            eq_items.Add(it);
        }

    }
}
