/*
 * Builds starting DataGame save data for a new player. Fixed presets such as MakeDefault create a
 * DataGame, set the placeholder login id and the player's id and level, then append DataItem
 * records to world.collections.items. Items come from CreateItem, which resolves a proto id
 * through G.conf.ValidID, spawns it via LootSpawn and converts it to data, and each one is filed
 * into a numbered inventory list. MakeSetForLocation instead turns Settings.START_LOCATION into a
 * method name and invokes the matching public static location_* method by reflection, falling back
 * to MakeDefault when none matches. Many later location stages just delegate to an earlier stage.
 */
using System;
using System.Linq;
using System.Reflection;

namespace game
{
    // represents empty new gamedata
    public class InitialData
    {
        /// <summary>
        /// Nothing is initialised here; every member is static, so an instance carries no state.
        /// </summary>
        public InitialData() { }

        //makes item with default data (unique id, USED LVL, 1, 0)!
        public static DataItem CreateItem(uint proto_id, uint level = 1, uint amount = 1) {
            // The argument order is swapped: this wrapper takes (proto_id, level, amount) but
            // passes (proto_id, amount, level) to LootSpawn.CreateItem, so the second positional
            // argument here is the level. For example, CreateItem(id, 1, 3) gives level 1 and
            // amount 3, while CreateItem(id, 18) gives level 18 and amount 1. The caller receives
            // the ToData() record, not the spawned object.
            return LootSpawn.CreateItem(proto_id, amount, level).ToData();
        }

        //Adds iventory item
        public static void AddItem(DataWorld w, DataItem d, uint list = 0)
        {
            // Any list the item already had is overwritten, and list 0 is used when the caller
            // omits it. player_id is copied from w.player.id, so the world's player id must be set
            // before any AddItem call, and every preset and MakeSetForLocation do this. There is
            // no duplicate check: adding the same DataItem twice puts it in the collection twice.
            d.list = list;
            d.player_id = w.player.id;
            w.collections.items.Add(d);
        }

        //Start
        public static DataGame MakeDefault()
        {
            // The baseline preset, also returned by MakeSetForLocation when no location method
            // matches. The sword is filed in list 1 by hand rather than through AddItem. Its
            // player_id is taken from G.self.PLAYER_ID, which equals w.player.id here because that
            // was assigned just before.
            DataGame g = new DataGame();

            // Every preset in this class writes this same placeholder external login id.
            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 1;

            // The level argument of 1 equals the default, so the sword is level 1 with amount 1.
            DataItem di_alpha = CreateItem(G.conf.ValidID("@item/weapon/sword/old_sword/1"), 1);
            di_alpha.list = 1;
            di_alpha.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(di_alpha);

            //Unattached gems

            //Gem #1
            di_alpha = CreateItem(G.conf.ValidID("@item/gem/reckless_strike/reckless_strike_A"), 1);
            // The gem's id is replaced with one from InventoryItem.Uid, built from a list and a
            // 1-based index. AddItem then files the gem under that same list, so its id and its
            // list agree.
            di_alpha.id = InventoryItem.Uid(EnumItemList.Gems, 1);
            AddItem(w, di_alpha, (uint)EnumItemList.Gems);
            //Gem #2
            di_alpha = CreateItem(G.conf.ValidID("@item/gem/critical_shot/critical_shot_A"), 1);
            // The second and third gems both go to the Evolution list and are told apart only by
            // index 1 and 2. Reusing an index for the same list would give two items the same id.
            di_alpha.id = InventoryItem.Uid(EnumItemList.Evolution, 1);
            AddItem(w, di_alpha, (uint)EnumItemList.Evolution);
            //Gem #3 (arrow_barrage)
            di_alpha = CreateItem(G.conf.ValidID("@item/gem/arrow_barrage/arrow_barrage_A"), 1);
            // Reassigning di_alpha leaves the earlier gems untouched, because each one was already
            // added to the collection before the variable was pointed at a new item.
            di_alpha.id = InventoryItem.Uid(EnumItemList.Evolution, 2);
            AddItem(w, di_alpha, (uint)EnumItemList.Evolution);
            return g;
        }
        /// <summary>
        /// A preset with a bronze sword and a cloth shield in list 0 and cloth boots in list 1.
        /// Here the lists are chosen by literal numbers rather than EnumItemList values.
        /// </summary>
        public static DataGame MakePachanga()
        {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 1;

            DataItem di_alpha = CreateItem(G.conf.ValidID("@item/weapon/sword/bronze_sword/1"), 1);
            di_alpha.list = 0;
            di_alpha.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(di_alpha);

            DataItem di_alpha1 = CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 1);
            di_alpha1.list = 0;
            di_alpha1.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(di_alpha1);

            DataItem di_alpha2 = CreateItem(G.conf.ValidID("@item/armor/cloth/boots_1"), 1);
            di_alpha2.list = 1;
            di_alpha2.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(di_alpha2);

            return g;
        }
        /// <summary>
        /// Creates a level-1 item, then sets the record's level to 0, its amount to the requested
        /// count and its list to 0. Because the method is private, GetMethod in MakeSetForLocation
        /// cannot reach it.
        /// </summary>
        static void AddItemStock(DataWorld w, string proto_id, uint amount = 1) {
            var item = CreateItem(G.conf.ValidID(proto_id), 1);
            item.list = 0;
            item.level = 0;
            item.amount = amount;
            item.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item);
        }
        /// <summary>
        /// Works like AddItemStock but files the item in list 1 and keeps the level of 1 from
        /// CreateItem. The amount argument replaces the amount CreateItem set.
        /// </summary>
        static void AddItemInv(DataWorld w, string proto_id, uint amount = 1)
        {
            var item = CreateItem(G.conf.ValidID(proto_id), 1);
            item.list = 1;
            item.amount = amount;
            item.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item);
        }
        /// <summary>
        /// The minimal preset: a level-1 player with no items, dungeons or craft level added.
        /// </summary>
        public static DataGame MakeElrito() {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 1;

            return g;
        }
        /// <summary>
        /// Gives a level-1 player one level-1 short bow, filed in list 1.
        /// </summary>
        public static DataGame MakeWellenor() {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 1;

            var item = CreateItem(G.conf.ValidID("@item/weapon/bow/short_bow"), 1);
            item.list = 1;
            item.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item);

            return g;
        }
        /// <summary>
        /// A staff plus five leather pieces, all at item level 1 in list 1. Unlike
        /// GiveRangersArmor, this set uses helmet_3 instead of helmet_1.
        /// </summary>
        public static DataGame MakeSoldavia() {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 1;

            var item1 = CreateItem(G.conf.ValidID("@item/weapon/staff/_staff/1"), 1);
            item1.list = 1;
            item1.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item1);

            var item2 = CreateItem(G.conf.ValidID("@item/armor/leather/helmet_3"), 1);
            item2.list = 1;
            item2.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item2);

            var item3 = CreateItem(G.conf.ValidID("@item/armor/leather/pants_1"), 1);
            item3.list = 1;
            item3.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item3);

            var item4 = CreateItem(G.conf.ValidID("@item/armor/leather/body_1"), 1);
            item4.list = 1;
            item4.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item4);

            var item5 = CreateItem(G.conf.ValidID("@item/armor/leather/gloves_1"), 1);
            item5.list = 1;
            item5.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item5);

            var item6 = CreateItem(G.conf.ValidID("@item/armor/leather/boots_1"), 1);
            item6.list = 1;
            item6.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(item6);

            return g;
        }
        /// <summary>
        /// A level-1 player whose gear sits far above their level: a level-18 war axe and level-6
        /// leather armor. The preset also seeds one dungeon record and a potion craft level.
        /// </summary>
        public static DataGame MakeObrotro() {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 1;

            var itemw1 = CreateItem(G.conf.ValidID("@item/weapon/axe/war_axe/2"), 18);
            itemw1.list = 1;
            itemw1.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemw1);

            // Adds the five leather pieces at level 6 to list 1.
            GiveRangersArmor(w, 6);

            // Registers the farmlands location as a dungeon entry with difficulty and
            // difficults_done at 0 and curr_level at 2. The id goes through the same ValidID
            // lookup as the item proto ids.
            DataDungeon di = new DataDungeon();
            di.id = G.conf.ValidID("@location/fields/01_farmlands");
            di.difficulty = 0;
            di.difficults_done = 0;
            di.curr_level = 2;
            w.collections.dungeons.Add(di);

            // Replaces the world's potion_craft_level object outright with a new one for this
            // player at level 1.
            DataPotionCraftLevel dpcl = new DataPotionCraftLevel();
            dpcl.player_id = G.self.PLAYER_ID;
            dpcl.level = 1;
            w.potion_craft_level = dpcl;

            return g;
        }
        /// <summary>
        /// Adds the leather body, boots, gloves, helmet_1 and pants at the given level (6 when
        /// omitted), all in list 1. Unlike AddItem, it takes player_id from G.self.PLAYER_ID rather
        /// than w.player.id. Both callers set w.player.id to that same value beforehand, so the
        /// items match the world's player.
        /// </summary>
        static void GiveRangersArmor(DataWorld w, uint level = 6) {
            var itemarm1 = CreateItem(G.conf.ValidID("@item/armor/leather/body_1"), level);
            itemarm1.list = 1;
            itemarm1.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm1);

            var itemarm2 = CreateItem(G.conf.ValidID("@item/armor/leather/boots_1"), level);
            itemarm2.list = 1;
            itemarm2.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm2);

            var itemarm3 = CreateItem(G.conf.ValidID("@item/armor/leather/gloves_1"), level);
            itemarm3.list = 1;
            itemarm3.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm3);

            var itemarm4 = CreateItem(G.conf.ValidID("@item/armor/leather/helmet_1"), level);
            itemarm4.list = 1;
            itemarm4.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm4);

            var itemarm5 = CreateItem(G.conf.ValidID("@item/armor/leather/pants_1"), level);
            itemarm5.list = 1;
            itemarm5.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm5);
        }
        /// <summary>
        /// A level-6 player with a full padded set, a shield and a sword, all created at item level
        /// 1 in list 1.
        /// </summary>
        public static DataGame MakePasha() {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 6;

            var itemw1 = CreateItem(G.conf.ValidID("@item/weapon/sword/short_sword+/1"), 1);
            itemw1.list = 1;
            itemw1.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemw1);

            var itemarm1 = CreateItem(G.conf.ValidID("@item/armor/padded/body_1"), 1);
            itemarm1.list = 1;
            itemarm1.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm1);

            var itemarm2 = CreateItem(G.conf.ValidID("@item/armor/padded/boots_1"), 1);
            itemarm2.list = 1;
            itemarm2.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm2);
            
            var itemarm3 = CreateItem(G.conf.ValidID("@item/armor/padded/pants_1"), 1);
            itemarm3.list = 1;
            itemarm3.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm3);

            var itemarm5 = CreateItem(G.conf.ValidID("@item/armor/padded/helmet_1"), 1);
            itemarm5.list = 1;
            itemarm5.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm5);

            var itemarm6 = CreateItem(G.conf.ValidID("@item/armor/padded/gloves_1"), 1);
            itemarm6.list = 1;
            itemarm6.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm6);

            var itemarm7 = CreateItem(G.conf.ValidID("@item/armor/padded/shield_1"), 1);
            itemarm7.list = 1;
            itemarm7.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itemarm7);

            // CreateItem leaves the amount at 1, and the record's amount is then set to 4. The
            // result is the same as calling CreateItem(id, 1, 4).
            var itempotions = CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1);
            itempotions.list = 1;
            itempotions.amount = 4;
            itempotions.player_id = G.self.PLAYER_ID;
            w.collections.items.Add(itempotions);

            return g;
        }
        //#hawaii
        public static DataGame MakeHawaii()
        {
            // A level-2 player with leather armor at the default level 6 in list 1. A level-6 bow
            // and sword go to the Storage list through AddItem.
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;
            w.player.level = 2;

            GiveRangersArmor(w);
            // The second argument is the level, so both weapons are level 6 with amount 1.
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/short_bow"), 6), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/bronze_sword/1"), 6), (uint)EnumItemList.Storage);

            return g;
        }


        /// <summary>
        /// Builds a game whose contents depend on Settings.START_LOCATION. The player id is set
        /// before the location method runs, because AddItem copies w.player.id into each item. The
        /// player's level is left for the invoked method to set.
        /// </summary>
        public static DataGame MakeSetForLocation() {
            DataGame g = new DataGame();

            g.login.ext_id = "unk:000";

            DataWorld w = g.world;
            w.player.id = G.self.PLAYER_ID;

            // Split and Replace below return new strings, so the setting itself is never altered.
            string start_loi = string.Copy(Settings.START_LOCATION);

            //convert it
            string[] elements = start_loi.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            // For example, "@location/fields/01_farmlands/a/level_01" splits into five parts and
            // joins as "@location_fields_01_farmlands_a_level_01", then loses the "@" to become
            // "location_fields_01_farmlands_a_level_01". Replace removes every "@", not only a
            // leading one. Empty entries are dropped, so doubled or trailing slashes add no extra
            // underscores.
            string loi_func = string.Join("_", elements).Replace("@", string.Empty);

            // GetMethod with only a name searches public methods by an exact, case-sensitive name,
            // so private helpers such as GiveRangersArmor are never found. A match must accept a
            // single DataWorld, because Invoke below passes exactly that one argument.
            var item = typeof(InitialData).GetMethod(loi_func);
            if (item != null)
            {
                // A null target works because every location method is static. The method mutates
                // w in place, and w is g.world, so g carries the result.
                item.Invoke(null, new object[] { w });
            }
            else {
                // With no matching method, the partly built g is dropped and a complete
                // MakeDefault game is returned instead. An unknown or mistyped start location
                // therefore yields the default preset with no error.
                return MakeDefault();
            }

            // This is reached only after a location method has run. An exception thrown inside
            // that method comes out of Invoke wrapped in a TargetInvocationException.
            return g;
        }

        /**********************************/
        /*********** FARMLANDS ************/
        /**********************************/

        /*******/
        /* A */
        /*******/

        public static void location_fields_01_farmlands_a_level_01(DataWorld w) {
            // Sets only the level. When reached through MakeSetForLocation, the inventory stays
            // empty.
            w.player.level = 1;
            //nothing
        }
        /// <summary>
        /// Delegates to level_01, so this stage builds exactly the same world, and any change to
        /// level_01 changes this stage too.
        /// </summary>
        public static void location_fields_01_farmlands_a_level_02(DataWorld w) {
            location_fields_01_farmlands_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// Sets the player to level 2, with wearables at item level 2 and an axe at level 3, all in
        /// EnumItemList.Generated. The potion call passes only the level, so the potion is level 1
        /// with the default amount of 1, unlike later stages that pass an amount as a third
        /// argument.
        /// </summary>
        public static void location_fields_01_farmlands_a_level_03(DataWorld w) {
            w.player.level = 2;

            //Level 3 wearables

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/gloves_1"), 2), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 2), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/pants_1"), 2), (uint)EnumItemList.Generated);

            //Level 3+ weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/woodcutters_axe/1"), 3), (uint)EnumItemList.Generated);

            //potions
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_1"), 1), (uint)EnumItemList.Generated);
        }

        /*******/
        /* B */
        /*******/
        public static void location_fields_01_farmlands_b_level_01(DataWorld w) {
            // Farmlands B only raises the player to level 6 and adds no items. Stages 02 and 03
            // below both call this method.
            w.player.level = 6;

            //nothing
        }
        public static void location_fields_01_farmlands_b_level_02(DataWorld w) {
            location_fields_01_farmlands_b_level_01(w);
            //nothing
        }
        /// <summary>
        /// Calls b_level_01 rather than b_level_02. Since b_level_02 adds nothing, the outcome is
        /// the same.
        /// </summary>
        public static void location_fields_01_farmlands_b_level_03(DataWorld w) {
            location_fields_01_farmlands_b_level_01(w);
            //nothing
        }

        /**********************************/
        /********** WINDMILL **************/
        /**********************************/

        /*******/
        /* A */
        /*******/
        public static void location_fields_02_windmill_a_level_01(DataWorld w) {
            // Sets the player to level 3, with the same item kinds as farmlands A level 03 but
            // every wearable at level 3. Its potion call passes 1, 3, meaning level 1 and amount
            // 3.
            w.player.level = 3;

            //Level 3 wearables

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/gloves_1"), 3), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 3), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/pants_1"), 3), (uint)EnumItemList.Generated);

            //Level 3+ weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/woodcutters_axe/1"), 3), (uint)EnumItemList.Generated);

            //potions
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_1"), 1, 3), (uint)EnumItemList.Generated);
        }
        /// <summary>
        /// Delegates to level_01, and level_03 below does too, so all three windmill A stages are
        /// identical.
        /// </summary>
        public static void location_fields_02_windmill_a_level_02(DataWorld w) {
            location_fields_02_windmill_a_level_01(w);
            //nothing
        }
        public static void location_fields_02_windmill_a_level_03(DataWorld w) {
            location_fields_02_windmill_a_level_01(w);
            //nothing
        }
        /*******/
        /* B */
        /*******/
        public static void location_fields_02_windmill_b_level_01(DataWorld w) {
            // Sets the player to level 6 with no items. Stages 02 and 03 call this method.
            w.player.level = 6;

            //nothing
        }
        public static void location_fields_02_windmill_b_level_02(DataWorld w) {
            location_fields_02_windmill_b_level_01(w);
            //nothing
        }
        public static void location_fields_02_windmill_b_level_03(DataWorld w) {
            location_fields_02_windmill_b_level_01(w);
            //nothing
        }

        /**********************************/
        /************** HILLS *************/
        /**********************************/

        /*******/
        /* A */
        /*******/
        public static void location_forest_01_general_a_level_01(DataWorld w) {
            // Sets the player to level 4 with a full cloth set at item level 4. Each line fixes
            // whether its item lands in Generated or Storage; the short sword and the bow go to
            // Storage. The potion again means level 1, amount 3.
            w.player.level = 4;

            //Level 4 wearables

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/body_1"), 4), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/boots_1"), 4), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/gloves_1"), 4), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 4), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/pants_1"), 4), (uint)EnumItemList.Generated);

            //Level 4+ weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/woodcutters_axe+/1"), 4), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/short_sword/1"), 4), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 4), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/test/weapon/bow/short_bow"), 4), (uint)EnumItemList.Storage); //TEST bow

            //potions
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_1"), 1, 3), (uint)EnumItemList.Generated);
        }
        /// <summary>
        /// Delegates to level_01. Level_03 below does the same, so stages 01 to 03 are identical.
        /// </summary>
        public static void location_forest_01_general_a_level_02(DataWorld w) {
            location_forest_01_general_a_level_01(w);
            //nothing
        }
        public static void location_forest_01_general_a_level_03(DataWorld w) {
            location_forest_01_general_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// Stage 04 does not call level_01; it builds its own set. It sets the player to level 5
        /// while creating most items at level 6, one above the player.
        /// </summary>
        public static void location_forest_01_general_a_level_04(DataWorld w) {
            w.player.level = 5;

            //Level 5 wearables

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/body_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/boots_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/gloves_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/helmet_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/pants_2"), 6), (uint)EnumItemList.Generated);
            // This shield goes to Storage, as do the staff, bow, quiver and focus below. Only the
            // wearables, accessories, sword and potion land in Generated.
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/shield_2"), 6), (uint)EnumItemList.Storage);

            AddItem(w, CreateItem(G.conf.ValidID("@item/accessory/steel/amulet_1"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/accessory/steel/ring_1"), 6), (uint)EnumItemList.Generated);

            //Level 5 weapons
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/_sword/1"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/staff/_staff/1"), 6), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/_bow/1"), 6), (uint)EnumItemList.Storage);

            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/quiver/leather/quiver_2"), 6), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/focus/crystal_ball/focus_2"), 6), (uint)EnumItemList.Storage);
            // The arguments 1, 6 mean level 1 and amount 6.
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 6), (uint)EnumItemList.Generated);
        }

        /**********************************/
        /************* BEACH **************/
        /**********************************/

        /*******/
        /* A */
        /*******/
        public static void location_forest_02_island_a_level_01(DataWorld w) {
            // Repeats forest_01 A level_04 item for item: the same player level 5, the same
            // level-6 items and the same lists. The lines are copies rather than a shared call, so
            // editing one stage does not change the other.
            w.player.level = 5;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/body_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/boots_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/gloves_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/helmet_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/pants_2"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/shield_2"), 6), (uint)EnumItemList.Storage);

            AddItem(w, CreateItem(G.conf.ValidID("@item/accessory/steel/amulet_1"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/accessory/steel/ring_1"), 6), (uint)EnumItemList.Generated);

            //Level 5 weapons
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/_sword/1"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/staff/_staff/1"), 6), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/_bow/1"), 6), (uint)EnumItemList.Storage);

            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/quiver/leather/quiver_2"), 6), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/focus/crystal_ball/focus_2"), 6), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 6), (uint)EnumItemList.Generated);
        }
        public static void location_default_level_03(DataWorld w) {
            w.player.level = 5;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/body_1"), 6), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/boots_1"), 5), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/gloves_1"), 5), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/helmet_1"), 5), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/padded/pants_1"), 5), (uint)EnumItemList.Generated);
        }
        /// <summary>
        /// Delegates to island A level_01, as level_03 below does.
        /// </summary>
        public static void location_forest_02_island_a_level_02(DataWorld w) {
            location_forest_02_island_a_level_01(w);
            //nothing
        }
        public static void location_forest_02_island_a_level_03(DataWorld w) {
            location_forest_02_island_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// Stage 04 stands alone: the player is level 7, the quilted set and bow are level 7, and
        /// six potions are added at level 1.
        /// </summary>
        public static void location_forest_02_island_a_level_04(DataWorld w) {
            w.player.level = 7;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/helmet_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 7), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/_bow/1"), 7), (uint)EnumItemList.Generated);

            // The arguments 1, 6 mean item level 1 and amount 6.
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 6), (uint)EnumItemList.Generated);
        }

        /**********************************/
        /************* FOREST *************/
        /**********************************/

        /*******/
        /* A */
        /*******/
        public static void location_forest_03_cave_a_level_01(DataWorld w) {
            // Sets the player to level 7 with a level-7 quilted set, sword and shield in Generated
            // and an axe and bow in Storage. The potion call gives three level-1 potions.
            w.player.level = 7;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/helmet_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 7), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 7), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 7), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quiled/shield_1"), 7), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/hunting_bow/1"), 7), (uint)EnumItemList.Storage);

            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        }
        public static void location_forest_03_cave_a_level_02(DataWorld w) {
            location_forest_03_cave_a_level_01(w);
            //nothing
        }
        public static void location_forest_03_cave_a_level_03(DataWorld w) {
            location_forest_03_cave_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// Stage 04 also delegates, so all four cave A stages build the same world.
        /// </summary>
        public static void location_forest_03_cave_a_level_04(DataWorld w) {
            location_forest_03_cave_a_level_01(w);
        }

        /*******/
        /* B */
        /*******/
        public static void location_forest_04_forest_a_level_01(DataWorld w) {
            // Sets the player to level 8. The helmet and shield come from the cloth set while the
            // other wearables are quilted, all at item level 8. Apart from the extra bow in
            // Storage, this matches the ruins road set below.
            w.player.level = 8;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 8), (uint)EnumItemList.Generated);

            // This proto id sits under the @item/test tree and is filed in Storage at level 8.
            AddItem(w, CreateItem(G.conf.ValidID("@item/test/weapon/bow/lvl_6++"), 8), (uint)EnumItemList.Storage);

            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        } // #forest_quiled_set_keep_it
        public static void location_forest_04_forest_a_level_02(DataWorld w) {
            location_forest_04_forest_a_level_01(w);
            //nothing
        }
        public static void location_forest_04_forest_a_level_03(DataWorld w) {
            location_forest_04_forest_a_level_01(w);
            //nothing
        }
        public static void location_forest_04_forest_a_level_04(DataWorld w) {
            location_forest_04_forest_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// All five forest B stages come down to level_01, so they build identical worlds.
        /// </summary>
        public static void location_forest_04_forest_a_level_05(DataWorld w) {
            location_forest_04_forest_a_level_01(w);
            //nothing
        }

        /**********************************/
        /*************  RUINS  ************/
        /**********************************/

        /*******/
        /* A */
        /*******/
        public static void location_ruins_01_general_a_level_01(DataWorld w) {
            // Sets the player to level 10. Only body_2 is created at level 10; every other item is
            // level 8.
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_2"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/_sword/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/shield_1"), 8), (uint)EnumItemList.Storage);

            // The arguments 1, 20 mean twenty lvl_3 potions at item level 1.
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_3"), 1, 20), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/_bow/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/quiver/leather/quiver_1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/staff/_staff/1"), 8), (uint)EnumItemList.Generated);
        }
        public static void location_ruins_01_general_a_level_02(DataWorld w) {
            location_ruins_01_general_a_level_01(w);
            //nothing
        }
        public static void location_ruins_01_general_a_level_03(DataWorld w) {
            location_ruins_01_general_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// Stage 04 delegates like stages 02 and 03, so all ruins A stages match.
        /// </summary>
        public static void location_ruins_01_general_a_level_04(DataWorld w) {
            location_ruins_01_general_a_level_01(w);
        }

        /*******/
        /* B */
        /*******/
        public static void location_ruins_02_road_a_level_01(DataWorld w) {
            // Sets the player to level 10 with level-8 gear: quilted wearables with a cloth
            // helmet, an axe in Storage, a sword and cloth shield in Generated, and three level-1
            // potions.
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);

            //weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 8), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        }
        public static void location_ruins_02_road_a_level_02(DataWorld w) {
            location_ruins_02_road_a_level_01(w);
            //nothing
        }
        public static void location_ruins_02_road_a_level_03(DataWorld w) {
            location_ruins_02_road_a_level_01(w);
            //nothing
        }
        public static void location_ruins_02_road_a_level_04(DataWorld w) {
            location_ruins_02_road_a_level_01(w);
        }

        /*******/
        /* C */
        /*******/
        public static void location_ruins_03_tower_a_level_01(DataWorld w) {
            // Builds the same items, levels and lists as the road stage above, written out
            // separately rather than shared.
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);

            //weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 8), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        }
        public static void location_ruins_03_tower_a_level_02(DataWorld w) {
            location_ruins_03_tower_a_level_01(w);
            //nothing
        }
        public static void location_ruins_03_tower_a_level_03(DataWorld w) {
            location_ruins_03_tower_a_level_01(w);
            //nothing
        }
        public static void location_ruins_03_tower_a_level_04(DataWorld w) {
            location_ruins_03_tower_a_level_01(w);
        }

        /*******/
        /* B */
        /*******/
        public static void location_ruins_04_old_town_a_level_01(DataWorld w) {
            // Builds the road/tower set plus a novice staff in Storage.
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);

            //weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/staff/novice_staff/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 8), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        }
        public static void location_ruins_04_old_town_a_level_02(DataWorld w) {
            location_ruins_04_old_town_a_level_01(w);
            //nothing
        }
        public static void location_ruins_04_old_town_a_level_03(DataWorld w) {
            location_ruins_04_old_town_a_level_01(w);
            //nothing
        }
        public static void location_ruins_04_old_town_a_level_04(DataWorld w) {
            location_ruins_04_old_town_a_level_01(w);
        }

        /**********************************/
        /*************  MOUNTAIN  ************/
        /**********************************/

        /*******/
        /* A */
        /*******/
        public static void location_mountains_01_general_a_level_01(DataWorld w) {
            // Matches the old town set except that the helmet is quilted instead of cloth.
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);

            //weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/staff/novice_staff/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 8), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        }
        public static void location_mountains_01_general_a_level_02(DataWorld w) {
            location_mountains_01_general_a_level_01(w);
            //nothing
        }
        public static void location_mountains_01_general_a_level_03(DataWorld w) {
            location_mountains_01_general_a_level_01(w);
            //nothing
        }
        public static void location_mountains_01_general_a_level_04(DataWorld w) {
            location_mountains_01_general_a_level_01(w);
        }

        /*******/
        /* B */
        /*******/
        public static void location_mountains_03_midland_a_level_01(DataWorld w) {
            // Repeats the mountains general set line for line, with the same level 10 player and
            // level-8 items.
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/body_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/boots_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/gloves_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/helmet_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/quilted/pants_1"), 8), (uint)EnumItemList.Generated);

            //weapon
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/staff/novice_staff/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/axe/footmans_axe/1"), 8), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/gladius/1"), 8), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/cloth/shield_1"), 8), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_2"), 1, 3), (uint)EnumItemList.Generated);
        }
        public static void location_mountains_03_midland_a_level_02(DataWorld w) {
            location_mountains_03_midland_a_level_01(w);
            //nothing
        }
        public static void location_mountains_03_midland_a_level_03(DataWorld w) {
            location_mountains_03_midland_a_level_01(w);
            //nothing
        }
        /// <summary>
        /// All four midland stages come down to level_01.
        /// </summary>
        public static void location_mountains_03_midland_a_level_04(DataWorld w) {
            location_mountains_03_midland_a_level_01(w);
        }
        /*******/
        /* Z */
        /*******/
        public static void location_fields_01_farmlands_z_level_01(DataWorld w)
        {
            // This stage is not part of the A or B chains and has no higher stages delegating to
            // it. It sets the player to level 60 with the ultimate set, shield and sword at item
            // level 55 in Generated.
            w.player.level = 60;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/ultimate/body_4"), 55), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/ultimate/boots_4"), 55), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/ultimate/gloves_4"), 55), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/ultimate/helmet_4"), 55), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/ultimate/pants_4"), 55), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/ultimate/shield_4"), 55), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/ultimate/4"), 55), (uint)EnumItemList.Generated);
            // The arguments 1, 8 mean eight lvl_9 potions at item level 1.
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_9"), 1, 8), (uint)EnumItemList.Generated);
        }

        public static void location_forest_03_cave_test_duel_location(DataWorld w)
        {
            w.player.level = 11;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/body_2"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/boots_1"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/gloves_1"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/helmet_2"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/pants_1"), 10), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/sabre/1"), 10), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/long_bow/1"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/quiver/leather/quiver_2"), 10), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/shield_2"), 10), (uint)EnumItemList.Storage);
            // The arguments 1, 6 mean six lvl_5 potions at item level 1.
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_5"), 1, 6), (uint)EnumItemList.Generated);
        }

        /// <summary>
        /// Adds the same items, levels and lists as the duel location above, but sets the player to
        /// level 10 instead of 11.
        /// </summary>
        public static void location_forest_02_island_b_level_01(DataWorld w)
        {
            w.player.level = 10;

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/body_2"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/boots_1"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/gloves_1"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/helmet_2"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/pants_1"), 10), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/sword/sabre/1"), 10), (uint)EnumItemList.Storage);
            AddItem(w, CreateItem(G.conf.ValidID("@item/weapon/bow/long_bow/1"), 10), (uint)EnumItemList.Generated);
            AddItem(w, CreateItem(G.conf.ValidID("@item/offhand/quiver/leather/quiver_2"), 10), (uint)EnumItemList.Generated);

            AddItem(w, CreateItem(G.conf.ValidID("@item/armor/leather/shield_2"), 10), (uint)EnumItemList.Storage);
            // As in the duel location, this gives six level-1 lvl_5 potions filed in Generated.
            AddItem(w, CreateItem(G.conf.ValidID("@item/potion/lvl_5"), 1, 6), (uint)EnumItemList.Generated);
        }
    }
}
