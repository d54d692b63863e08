/*
 * These tests start the game through TestGame.Start and check what a player sees at the start.
 * Start with no argument empties the data folder, while Start(true) keeps it, so the second start
 * loads whatever the first one saved or wrote there. The tests cover a new character, a save
 * loaded back, loot kept or lost on a trip to a level, a fight left to the units' own scripts, a
 * config overlay read from disk and a hired friend. G.self, G.conf and UI belong to whichever game
 * started last, so every read comes after a start.
 */
using Xunit;
using game;

public class StartTests {
	[Fact]
	public void NewGame_PlayerHasProtoStats_InTownWithMainUI() {
		TestGame.Start();
		var player = G.self.player;
		Assert.NotNull(player);
		Assert.Equal("@unit/character", player.proto.strid);
		Assert.Equal(1, (int)player.xp.level);
		// A player's health is its level's base stats.
		var stats = G.conf.Get<ConfBaseStats>("@config/base_stats");
		// HP_MAX must match the hp of the level-1 row in the base stats config, and HP must start
		// at that full value.
		Assert.Equal(stats.items.Find(s => s.level == 1).hp, player.combat.HP_MAX);
		Assert.Equal(player.combat.HP_MAX, player.combat.HP);
		Assert.True(G.self.IsInTown());
		Assert.NotNull(UI.Find<MainUI>());
		Assert.Contains(G.self.units, u => u == player);
	}

	[Fact]
	public void SecondRun_LoadsWhatTheFirstSaved() {
		TestGame.Start();
		G.self.player.name = "Tester";
		// The count is taken before saving so the loaded game can be compared with it; the count
		// must be above zero or the comparison would match trivially.
		int items = CountOwnedItems();
		Assert.True(items > 0);
		G.self.SaveLocal();

		// With true the data folder survives, so this start reads the save written just above.
		TestGame.Start(true);
		Assert.Equal("Tester", G.self.player.name);
		Assert.Equal(items, CountOwnedItems());
		Assert.NotNull(UI.Find<MainUI>());
	}

	static int CountOwnedItems() {
		var data = new System.Collections.Generic.List<DataItem>();
		// Only the item list is counted; the inventory-info list is filled and thrown away.
		G.self.player.OwnedItemsCopy(data, new System.Collections.Generic.List<DataInventoryInfo>());
		return data.Count;
	}
}

public class StartLocationTests {
	static void GoTo(uint loc_id) {
		G.self.TryGoToLocation(loc_id);
		// Frames run until the location, the HUD and the spawned player are all up, for at most
		// 300 frames. A timeout does not fail here: the caller's asserts catch it.
		for (int i = 0; i < 300 && !(G.self.curr_loc_id == loc_id && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player)); i++) {
			UnityEngine.Engine.Frame();
		}
	}

	static void ReturnToTown() {
		// TryReturnToTown is a coroutine, so it has to run on G to make progress during the frames
		// below.
		G.self.StartCoroutine(G.self.TryReturnToTown(true));
		for (int i = 0; i < 300 && !(G.self.IsInTown() && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player)); i++) {
			UnityEngine.Engine.Frame();
		}
	}

	[Fact]
	public void LevelLeftWithoutWinning_LosesItsLoot_WonLevel_KeepsIt() {
		TestGame.Start();
		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		uint potion = G.conf.ValidID("@item/potion/lvl_1");

		GoTo(level);
		Assert.Equal(level, G.self.curr_loc_id);
		Assert.False(G.self.IsInTown());
		// The two units are the player and the level's single monster, which the fight test below
		// relies on.
		Assert.Equal(2, G.self.units.Count);
		G.self.player.inventory.AddItem(InventoryItem.Make(potion, 1));
		ReturnToTown();
		Assert.True(G.self.IsInTown());
		Assert.Equal(0u, G.self.player.inventory.GetTotalAmount(potion));

		GoTo(level);
		G.self.player.inventory.AddItem(InventoryItem.Make(potion, 1));
		// Setting won_with_hp counts as winning the level, so this time the potion survives the
		// return.
		G.self.level_stats.won_with_hp = G.self.player.combat.HP;
		ReturnToTown();
		Assert.Equal(1u, G.self.player.inventory.GetTotalAmount(potion));
	}

	// from play: the level's monster and the hero fight through their own scripts
	[Fact]
	public void InTheDungeon_MonsterHitsThePlayer_AndTheHeroKillsIt() {
		TestGame.Start();
		GoTo(G.conf.ValidID("@location/fields/01_farmlands/a_level_01"));
		Unit player = G.self.player;
		Unit monster = G.self.units.Find(u => u != player);
		// Up to 3000 frames give the monster's and the hero's scripts time to finish the fight.
		for (int i = 0; i < 3000 && monster.combat.HP > 0; i++) {
			UnityEngine.Engine.Frame();
		}
		Assert.True(player.combat.HP < player.combat.HP_MAX);
		Assert.Equal(0u, monster.combat.HP);
		Assert.Equal(1u, player.combat.kills);
	}
}

public class StartConfigsTests {
	// A bundle as Configs.Load reads it: inline entries [-1, id, CRC28(strid), class id, record].
	static byte[] Bundle(params ConfBase[] confs) {
		var ms = new System.IO.MemoryStream();
		var w = new MsgPackDataWriter(ms);
		w.BeginArray(confs.Length);
		foreach (var c in confs) {
			w.BeginArray(5);
			w.WriteI32(-1);
			w.WriteU32(c.id);
			w.WriteU32(c.strid.Length == 0 ? 0 : Hash.CRC28(c.strid));
			w.WriteI32((int)((IMetaStruct)c).CLASS_ID());
			((IMetaStruct)c).write(w);
			w.EndArray();
		}
		w.EndArray();
		return ms.ToArray();
	}

	[Fact]
	public void OverlayOnDisk_OverridesTheBundle_BeforeTheWorldLoads_WhichStillAnswersTheRest() {
		TestGame.Start();
		var unit = new ProtoUnit();
		unit.reset();
		unit.strid = "@unit/character";
		unit.id = Configs.ID(unit.strid);
		unit.max_health = 777;
		// Farmlands renamed: the world's dungeon keeps the proto it loaded with.
		var farm = G.conf.Get<ProtoDungeon>("@location/fields/01_farmlands");
		farm._name = "New Fields";
		byte[] bundle = Bundle(unit, farm);
		// The name is restored after bundling, so only the bundle carries "New Fields".
		farm._name = "Farmlands";
		var meta = new ConfExternalConfigBundleInfo();
		meta.reset();
		// The meta describes the bundle: its CRC28, with the running version code as the highest
		// client version.
		meta.checksum = Hash.CRC28(bundle);
		meta.max_client_ver = Settings.VERSION_CODE;
		// What an earlier run downloaded beside the save.
		FS.CreateDirectory("ext_cfg/");
		FS.FilePutContents("ext_cfg/bundle.bytes", bundle);
		FS.FilePutContents("ext_cfg/meta.bytes", Bundle(meta));

		TestGame.Start(true);
		Assert.Equal("New Fields", WorldNavigator.FindDungeon(farm.id).GetName());
		Assert.Equal(777u, G.conf.Get<ProtoUnit>("@unit/character").max_health);
		// The town is absent from the bundle, so its prefab must still come from the shipped
		// configs.
		Assert.Equal("location/town", G.conf.Get<ProtoLocation>(G.TOWN_ID).prefab);
	}
}

public class StartFriendTests {
	[Fact]
	public void HiredFriend_ComesBackAfterARestart() {
		TestGame.Start();
		var finfo = new FriendInfo();
		finfo.player_id = 4242;
		finfo.level = 1;
		finfo.name = "Buddy";
		finfo.soc_id = string.Empty;
		finfo.eq_items = new System.Collections.Generic.List<DataItem>();
		FriendCharacter.Hire(finfo);
		// Saving before the restart lets the hire reach the next start, which looks the friend up
		// by id 4242.
		G.self.SaveLocal();

		TestGame.Start(true);
		Assert.True(FriendCharacter.IsHired(4242));
		Assert.Equal("Buddy", FriendCharacter.GetFriendInfo().name);
	}
}
