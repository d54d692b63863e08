/*
 * Runs one-time save migrations when a world loads; each is guarded by a flag in persistent
 * memory, so it is skipped once complete. The gem migration moves single-level gem entries outside
 * the bag list into colour-specific gem slots. With the mage unlocked, only gems the player
 * already owns are equipped, and the rest are held in loot_gems, which OnSaveItems keeps appending
 * to saved items until they are dropped. On the town-ready AI event, it either finishes at once or
 * starts a tutorial script whose callback drops the held gems and marks the migration complete. A
 * mana limit level is then set from the player level, and achievements are unlocked from
 * persistent flags.
 */
using System;
using System.Collections.Generic;


namespace game
{

public static class Migration
{
    /// <summary>
    /// Gems taken out of the item data during migration. The field is static so that the save hook
    /// and the later drop can reach them, and it is reset on every gem migration run.
    /// </summary>
    static List<DataItem>  loot_gems;
    static uint player_level;
    static ConfAbilitiesMapping abilities_mapping;
    public static bool user_is_new = false;
    private static VarName MIGRATION_ABILITY_GEMS_COMPLETE = new VarName("MIGRATION_ABILITY_GEMS_COMPLETE");
    private static VarName MIGRATION_ABILITY_GEMS_STARTED  = new VarName("MIGRATION_ABILITY_GEMS_STARTED");
    private static VarName MIGRATION_MANA_LIMIT_COMPLETE   = new VarName("MIGRATION_MANA_LIMIT_COMPLETE");

    public static void Migrate(DataWorld w)
    {
        MigrateProtoGem(w.collections.items, w.player.level);
        MigrateManaLevel(w);

        CheckAchievements();
    }

    public static void OnSaveItems(List<DataItem> data)
    {
        OnSaveProtoGem(data);
    }
    
    private static void OnSaveProtoGem(List<DataItem> data)
    {
        if (loot_gems == null || loot_gems.Count == 0)
        {
            return;
        }
        
        for (int i = 0; i < loot_gems.Count; i++)
        {
            var d = loot_gems[i];
            // Each held gem is stamped with the current player id before it is appended to the
            // saved items.
            d.player_id = G.self.PLAYER_ID;
            loot_gems[i] = d;
            data.Add(loot_gems[i]);
        }
    }

    private static ProtoGem FindGemForOldAbility(uint ability_id)
    {
        ProtoGem result = null;
        // Scans every loaded config; when several gems share the ability in their first level, the
        // last one visited wins. Returns null if none matches.
        G.conf.Foreach(ce =>
        {
            var g = ce.conf as ProtoGem;
            if (g != null && g.levels[0].ability == ability_id)
            {
                result = g;
            }
        });

        return result;
    }

    private static ConfAbilityMapping FindGemMapping(uint old_gem_id)
    {
        for (int i = 0; i < abilities_mapping.gems.Count; i++)
        {
            if (abilities_mapping.gems[i].old_gem == old_gem_id)
            {
                return abilities_mapping.gems[i];
            }
        }

        return null;
    }

    private static string GetStrid(uint id)
    {
        var conf = G.conf.Find<ConfBase>(id);

        // Falls back to the decimal id when no config is found.
        return conf != null ? conf.strid : id.ToString();
    }

    private static uint MapToUpgradableGem(uint old_gem_id)
    {
        var entry = FindGemMapping(old_gem_id);

        if (entry == null)
        {
            return old_gem_id; // что-то пошло не так, но это наверное нормально
        }

        // The first entry whose player_level_max is at least the player's level wins, and past all
        // of them the last entry is used. With limits 10 and 20, level 15 picks the second entry,
        // and level 30 also gets the second.
        for (int i = 0; i < entry.new_gems.Count; i++)
        {
            var e = entry.new_gems[i];
            if (e.player_level_max >= player_level)
            {
                return e.new_gem;
            }
        }
        
        return entry.new_gems[entry.new_gems.Count- 1].new_gem;
    }
    
    private static DataItem MapGemData(DataItem old_gem_data)
    {
        old_gem_data.proto_id = MapToUpgradableGem(old_gem_data.proto_id);
        return old_gem_data;
    }

    private static void EquipGem(List<DataItem> data, int i, ProtoGem gem)
    {
        var cat = Abilities.GuessCategory(gem);

        var new_data = MapGemData(data[i]);

        int id = (int)new_data.id % InventoryItem.ITEM_LIST_CODE_OFFSET; //simplify debug output if slot ids change
        // An id that is a multiple of the offset leaves 0 here, which is raised to 1.
        if (id == 0)
        {
            id = 1;
        }

        // Categories other than the three gem colours keep their list and id, though the mapped
        // proto id is still written back.
        switch (cat)
        {
            case EnumEquipmentCategory.GemRed:
                new_data.list = (uint)EnumItemList.EQUIP_GEM_1;
                new_data.id = InventoryItem.Uid(EnumItemList.EQUIP_GEM_1, id);

                break;

            case EnumEquipmentCategory.GemBlue:
                new_data.list = (uint)EnumItemList.EQUIP_GEM_2;
                new_data.id = InventoryItem.Uid(EnumItemList.EQUIP_GEM_2, id);
                break;

            case EnumEquipmentCategory.GemYellow:
                new_data.list = (uint)EnumItemList.EQUIP_GEM_3;
                new_data.id = InventoryItem.Uid(EnumItemList.EQUIP_GEM_3, id);
                break;
        }

        data[i] = new_data;
    }

    private static void AddUnique(List<uint> list, uint val)
    {
        if (list.IndexOf(val) < 0)
        {
            list.Add(val);
        }
    }

    private static void MigrateProtoGemMageUnlocked(List<DataItem> data)
    {
        // Proto ids of gems the player already owns, each held at most once.
        var owned_gems = new List<uint>();

        //Собираем все гемы с абилками, встроенные в экипировку
        for (int i = 0; i < data.Count; i++)
        {
            var ldata = data[i];

            // Only entries in the bag list are inspected for sockets and old abilities.
            if (ldata.list != (uint)EnumItemList.BAG)
            {
                continue;
            }

            var item = InventoryItem.Load(data[i], true);

            for (int j = 0; j < item.gem_sockets.Capacity; j++)
            {
                var s = item.gem_sockets[j];

                if (s.gem == null)
                {
                    continue;
                }

                // A socketed gem counts only when its current level grants an ability.
                var gem_ability = s.gem.levels[s.level].ability;

                if (gem_ability != 0)
                {
                    AddUnique(owned_gems, s.gem.id);
                }
            };

            //Собираем все гемы с абилками (старый механизм)
            for (int j = 0; j < item.proto.abilities.Count; j++)
            {
                var gem = FindGemForOldAbility(item.proto.abilities[j]);
                if (gem != null)
                {
                    AddUnique(owned_gems, gem.id);
                }
            }
        }

        //Переносим или в экипировку или в массив loot_gems
        for (int i = data.Count - 1; i >= 0; i--)
        {
            // The loop runs backwards because unowned gems are removed from data as it goes.
            var gdata = data[i];
            var proto = gdata.proto_id.FindConf<ProtoGem>();

            if (data[i].list == (uint)EnumItemList.BAG || proto == null || proto.levels.Count > 1)
            {
                continue; //уже экипирован или это предмет, а не гем
                          //или гем с возможным апгрейдом
            }

            // Each owned id equips one entry and is then removed, so a second copy of the same gem
            // goes to loot_gems instead.
            var index = owned_gems.IndexOf(proto.id);
            if (index >= 0)
            {
                EquipGem(data, i, proto);
                owned_gems.RemoveAt(index);
            }
            else
            {
                loot_gems.Add(MapGemData(data[i]));
                data.RemoveAt(i);
            }
        }

        //Добавляем те что нигде не попались (собранные только в бестиарии)
        for (int i = owned_gems.Count - 1; i >= 0; i--)
        {
            // Owned gems that have no item entry left are created fresh and equipped at the end of
            // the list.
            var item = InventoryItem.Make(owned_gems[i]);
            var gdata = item.ToData();
            data.Add(gdata);
            EquipGem(data, data.Count - 1, item.proto as ProtoGem);
            owned_gems.RemoveAt(i);
        }
    }

    private static void MigrateProtoGemNoMage(List<DataItem> data)
    {

        // Without the mage, every non-bag single-level gem is equipped in place, and nothing is
        // held back for a drop.
        for (int i = data.Count - 1; i >= 0; i--)
        {
            var gdata = data[i];
            var proto = gdata.proto_id.FindConf<ProtoGem>();

            if (data[i].list == (uint)EnumItemList.BAG || proto == null || proto.levels.Count > 1)
            {
                continue; //уже экипирован или это предмет, а не гем
                          //или гем с возможным апгрейдом
            }

            EquipGem(data, i, proto);
        }
    }

    private static void MigrateProtoGem(System.Collections.Generic.List<DataItem> data, uint level)
    {
        loot_gems = new List<DataItem>();
        player_level = level;

        // Marking new users complete first makes the check below skip the whole gem migration for
        // them.
        if (user_is_new)
            G.self.pmemory.Set(MIGRATION_ABILITY_GEMS_COMPLETE, 1.0f);

        if (G.self.pmemory.GetOr(MIGRATION_ABILITY_GEMS_COMPLETE, 0.0f) > 0.0f)
        {
            return;
        }

        abilities_mapping = G.conf.Get<ConfAbilitiesMapping>("@config/ability_mapping");

        // The flag is read through the int conversion, which truncates the stored scalar.
        var mage_unlocked = (int)G.self.pmemory.GetOr(new VarName("NPCS_ENABLED_MAGE_HINT"), 0) > 0;

        if (mage_unlocked)
        {
            MigrateProtoGemMageUnlocked(data);
        }
        else
        {
            MigrateProtoGemNoMage(data);
        }

        G.self.pmemory.Set(MIGRATION_ABILITY_GEMS_STARTED, 1.0f);

       // The complete flag is set only later by CompleteGemsMigration, once the town-ready event
       // has been handled.
       G.self.ai.OnEvent += StartMageCutsceneOnEvent;
    }

    static void StartMageCutsceneOnEvent(string event_name)
    {
        if ("TOWN_IS_READY" != event_name)
        {
            return;
        }

        // A missing flag comes back as the default 0, which equals DynVal(0), so an unset mage
        // flag also finishes without a cutscene.
        if (loot_gems == null || loot_gems.Count == 0 || G.self.pmemory.GetOr(new VarName("NPCS_ENABLED_MAGE_HINT"), 0) == new DynVal(0))
        {
            CompleteGemsMigration();
            return;
        }

        G.self.player.InjectStandaloneScript("@script/tutorial/12_mage_for_old_players", DropGems);
    }

    private static UnityEngine.Transform GetDropTransform()
    {
        // Gems drop at the first white mage unit found, or at the player when none is present.
        uint id = G.conf.ValidID("@unit/town/white_mage");
        for (int i = 0; i < G.self.units.Count; i++)
        {
            if (G.self.units[i].proto.id == id)
            {
                return G.self.units[i].transform;
            }
        }

        return G.self.player.transform;
    }

    static void DropGems(Brain brain)
    {
        if (G.status == GameStatus.LOADED)
        {
            //this method is called after this event is processed by AI which means it can be started within OnLoad - no units are loaded yet!
            //finish the process with no loot drop, next time it should be ok - townScene would have units by then
            return;
        }

        var tr = GetDropTransform();

        for (int i = 0; i < loot_gems.Count; i++)
        {
            var item = LootSpawn.Spawn(loot_gems[i].proto_id, 1, 1, 0);
			
			Loot.Drop(tr, item, i);
        } 

        CompleteGemsMigration();
    }

    private static void CompleteGemsMigration()
    {
        if (loot_gems != null)
        {
            loot_gems.Clear();
        }
        
        G.self.ai.OnEvent -= StartMageCutsceneOnEvent;
        // Adds 1 to the flag, leaving it above 0, so the early check in MigrateProtoGem skips
        // later runs.
        G.self.pmemory.Add(MIGRATION_ABILITY_GEMS_COMPLETE, 1.0f);
    }

    private static void MigrateManaLevel(DataWorld w)
    {
        if (G.self.pmemory.GetOr(MIGRATION_MANA_LIMIT_COMPLETE, 0.0f) > 0.0f)
        {
            return;
        }
        
        var d          = w.mana_limit_level;
        // A new user, or a save that already has a mana limit level, needs no mapping and is only
        // marked complete.
        var is_new_user = (user_is_new || d.level > 0);
        if (is_new_user)
        {
            CompleteManaLevelMigration();
            return;
        }

        d.player_id = w.player.id;
        d.xp        = 0;
        
        var mapping = G.conf.Get<ConfAbilitiesMapping>("@config/ability_mapping");

        // The first mana entry whose player_level_max is at least the player's level sets the
        // limit: with limits 10 and 30, level 12 takes the second entry. If none matches, the
        // level stays as loaded.
        for (int i = 0; i < mapping.mana.Count; i++)
        {
            var L = mapping.mana[i];

            if (L.player_level_max >= w.player.level)
            {
                d.level = L.mana_limit_level;
                break;
            }
        }

        // The edited record is written back into the world data.
        w.mana_limit_level = d;
        
        CompleteManaLevelMigration();
    }

    private static void CompleteManaLevelMigration()
    {
        G.self.pmemory.Set(MIGRATION_MANA_LIMIT_COMPLETE, 1.0f);
    }

    public static void CheckAchievements()
    {
        // Without a connected game service nothing is unlocked; the check runs again on every
        // Migrate call.
        if (!G.self.socnet.IsGameServiceConnected())
        {
            return;
        }

        if (G.self.pmemory.GetOr(new VarName("TUTORIAL_TOWN_CHEST_STARTED"), 0.0f) > 0.0f)
        {
            G.self.socnet.AchievementUnlock("unlock_storage");
        }

        if (G.self.pmemory.GetOr(new VarName("NPCS_ENABLED_BS_HINT"), 0.0f) > 0.0f)
        {
            G.self.socnet.AchievementUnlock("unlock_blacksmith");
        }

        if (G.self.pmemory.GetOr(new VarName("NPCS_ENABLED_JEWELLER_HINT"), 0.0f) > 0.0f)
        {
            G.self.socnet.AchievementUnlock("unlock_jeweller");
        }

        if (G.self.pmemory.GetOr(new VarName("NPCS_ENABLED_MAGE_HINT"), 0.0f) > 0.0f)
        {
            G.self.socnet.AchievementUnlock("unlock_white_mage");
        }
    }
}

} // namespace game
