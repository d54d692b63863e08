/*
 * Model tests that drive the started game directly, without windows. Every test first calls Start,
 * then works on G.self.player or on dummy monsters from SpawnDummy. Because the game runs through
 * G.self, each test checks values relative to what it read first (HP_MAX, gold, slots, loot
 * count). The small helpers build config ids, modifiers, fixed-damage hits and a nearly full bag.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using game;

/// <summary>
/// The game model (jobs 6 to 15) on the started game: the player is the Character G built from
/// the config bundle, monsters are made as SpawnActs makes them.
/// </summary>
public class ModelTests {
	// the town's script spawns the hero some frames after the HUD is up
	static void Start() {
		// The loop gives up after 120 frames without asserting, so a hero that never spawns shows
		// up as a later failed assert, not a hang.
		TestGame.Start();
		for (int i = 0; i < 120 && !G.self.units.Contains(G.self.player); i++) {
			Engine.Frame();
		}
	}

	static uint Id(string strid) {
		return G.conf.ValidID(strid);
	}

	static ConfModifier Mod(EnumModifier type, float value, float ttl_sec = 0f) {
		return new ConfModifier { type = type, value = value, ttl_sec = ttl_sec };
	}

	/// <summary>
	/// Party is set after Init, so the dummy is an opponent whatever Init left there;
	/// Hit_MissCritAndBlock then changes it for the attacker.
	/// </summary>
	static Unit SpawnDummy() {
		var proto = G.conf.Get<ProtoUnit>("@unit/test/dummy");
		Unit u = Entity.Reuse<Unit>(proto.prefab);
		u.Init(proto);
		u.party = EnumParty.OPPONENT;
		return u;
	}

	/// <summary>
	/// Min and max are both the given damage, so the roll is fixed: a 10 hit with crit_percent 2
	/// lands as exactly 20.
	/// </summary>
	static HitInfo Hit(Unit from, float damage) {
		return new HitInfo(EnumHit.MELEE, new ConfRange { min = damage, max = damage }, from.gameObject);
	}

	/// <summary>
	/// Adds one single helmet per pass until busy slots reach TOTAL_SLOTS minus leave_free; with 0
	/// every slot is busy.
	/// </summary>
	static void FillBag(Inventory inv, int leave_free) {
		while (inv.CountBusySlots() < inv.TOTAL_SLOTS - leave_free) {
			inv.AddItem(InventoryItem.Make(Id("@item/armor/cloth/helmet_1"), 1));
		}
	}

	[Fact]
	public void Fight_PlayerWeaponKillsMonster() {
		Start();
		var player = G.self.player;
		var dummy = SpawnDummy();
		AttackInfo attack = player.NewAttack();
		Assert.Equal(AttackStatus.OK, attack.status);
		int hits = 0;
		// At most 200 blows, so a dummy that never dies ends in the failed asserts below rather
		// than an endless loop.
		for (int i = 0; i < 200 && dummy.combat.HP > 0; i++) {
			var d = dummy.GetHit(new HitInfo(EnumHit.MELEE, attack.value, player.gameObject));
			// Only hits and crits are counted; the later assert that more than one landed shows a
			// single weapon blow doesn't kill the dummy.
			if (d.status == DamageStatus.HIT || d.status == DamageStatus.CRIT) {
				hits++;
			}
		}
		Assert.True(hits > 1);
		// HP is unsigned and must end at exactly 0, and the dummy's script must be DONE.
		Assert.Equal(0u, dummy.combat.HP);
		Assert.Equal(EnumScriptState.DONE, dummy.ai.state);
		Assert.Equal(1u, player.combat.kills);
	}

	[Fact]
	public void Hit_MissCritAndBlock() {
		Start();
		var attacker = SpawnDummy();
		var target = SpawnDummy();
		// hits from this party are never dodged by a plain monster
		attacker.party = EnumParty.PLAYER_ALLY;

		// A miss chance of 1 makes the next attack a miss; after the remove, the next attack is OK
		// again.
		attacker.modifiers.Add(Mod(EnumModifier.miss_chance, 1f));
		Assert.Equal(AttackStatus.MISS, attacker.NewAttack().status);
		attacker.modifiers.Remove(Mod(EnumModifier.miss_chance, 1f));
		Assert.Equal(AttackStatus.OK, attacker.NewAttack().status);

		// Crit chance 1 forces a crit, and crit_percent 2 doubles it: 10 damage becomes 20, and HP
		// drops by 20.
		attacker.modifiers.Add(Mod(EnumModifier.crit_chance, 1f));
		attacker.modifiers.Add(Mod(EnumModifier.crit_percent, 2f));
		uint hp = target.combat.HP;
		var crit = target.GetHit(Hit(attacker, 10f));
		Assert.Equal(DamageStatus.CRIT, crit.status);
		Assert.Equal(20, crit.int_value);
		Assert.Equal(hp - 20, target.combat.HP);

		// With damage_absorb 1 the next hit is a block and HP stays at hp - 20.
		target.modifiers.Add(Mod(EnumModifier.damage_absorb, 1f));
		var block = target.GetHit(Hit(attacker, 10f));
		Assert.Equal(DamageStatus.BLOCK, block.status);
		Assert.Equal(hp - 20, target.combat.HP);
	}

	[Fact]
	public void Ability_EquippedGemRunsAndCoolsDown() {
		Start();
		var player = G.self.player;
		var gem = InventoryItem.Make(Id("@item/gem/reckless_strike/reckless_strike_A"), 1);
		// The gem's ability lands at index 0, which is what UseAbility(0) and At(0) use below.
		player.abilities.EquipUnsafe(gem, -1, EnumEquipmentCategory.MELEE_WEAPON);
		Ability ab = player.abilities.At(0);
		Assert.Equal(Id("@ability/reckless_strike"), ab.proto.id);
		Assert.False(ab.is_cooling);

		Assert.True(player.UseAbility(0));
		Assert.True(ab.is_cooling);
		// The cooldown total is 5000 ms; 30 frames later the time left must be lower.
		Assert.Equal(5000u, ab.cooldown_total_ms);
		uint left = ab.cooldown_ms;
		Engine.Frames(30);
		Assert.True(ab.cooldown_ms < left);
	}

	[Fact]
	public void Modifier_ChangesStatForItsTimeThenExpires() {
		Start();
		var player = G.self.player;
		uint max_hp = player.combat.HP_MAX;
		// A 50 hp boost for 1 second; Refresh recomputes at once, so for example 100 max HP reads
		// 150. Waiting 1.5 seconds of fixed steps (75 frames if FixedStep were 0.02) lets it
		// expire back to 100.
		player.modifiers.Add(Mod(EnumModifier.hp_boost, 50f, 1f));
		player.combat.Refresh();
		Assert.Equal(max_hp + 50, player.combat.HP_MAX);
		Engine.Frames((int)(1.5f / Engine.FixedStep));
		Assert.Equal(max_hp, player.combat.HP_MAX);
	}

	[Fact]
	public void Items_PickUpEquipAndUnequip() {
		Start();
		var player = G.self.player;
		uint axe_id = Id("@item/weapon/axe/test_axe");
		uint sword_id = player.equipment.GetWeaponItem().proto_id;
		// The drop is listed in G.self.loots until tapping its icon picks it up into the bag.
		Loot loot = Loot.Drop(player.transform, InventoryItem.Make(axe_id, 1));
		Assert.Contains(loot, G.self.loots);
		UICamera.Tap(loot.icon);
		Assert.DoesNotContain(loot, G.self.loots);

		var idx = player.inventory.FindItemIdx(new Inventory.SearchConstraint(i => i.proto_id == axe_id));
		Assert.True(idx.valid);
		// Equipping swaps: the sword that was worn takes the axe's slot, and the axe's minimum
		// damage of 20 becomes the attack's.
		Assert.True(player.equipment.EquipFromInventory(idx.i));
		Assert.Equal(axe_id, player.combat.weapon.proto.id);
		Assert.Equal(20f, player.combat.GetAttackDamage().min);
		Assert.Equal(sword_id, player.inventory.GetSlot(idx.i).proto_id);

		Assert.True(player.equipment.UnequipToInventory(player.equipment.GetWeaponItem()));
		Assert.Equal(1u, player.inventory.GetTotalAmount(axe_id));
	}

	[Fact]
	public void Items_FullBag_SwapsOnEquipAndKeepsWhatCannotGoBack() {
		Start();
		var player = G.self.player;
		var inv = player.inventory;
		inv.AddItem(InventoryItem.Make(Id("@item/weapon/axe/test_axe"), 1));
		// The bag is full with the axe in it; the equip swap keeps it full, so unequipping finds
		// no slot, fails, and the axe stays worn.
		FillBag(inv, 0);
		var idx = inv.FindItemIdx(new Inventory.SearchConstraint(i => i.proto_id == Id("@item/weapon/axe/test_axe")));
		Assert.True(player.equipment.EquipFromInventory(idx.i));
		Assert.Equal(inv.TOTAL_SLOTS, inv.CountBusySlots());

		var axe = player.equipment.GetWeaponItem();
		Assert.False(player.equipment.UnequipToInventory(axe));
		Assert.Equal(axe.proto_id, player.equipment.GetWeaponItem().proto_id);
	}

	[Fact]
	public void Items_StackOverflowsWhatNoSlotHolds() {
		Start();
		var inv = G.self.player.inventory;
		// One slot free: of 15 potions, the asserts pin 10 as what the slot takes and 5 as what
		// comes back.
		FillBag(inv, 1);
		uint potion = Id("@item/potion/lvl_1");
		InventoryItem left = inv.AddItem(InventoryItem.Make(potion, 15));
		Assert.Equal(5, left.amount);
		Assert.Equal(10u, inv.GetTotalAmount(potion));
		Assert.Equal(inv.TOTAL_SLOTS, inv.CountBusySlots());
	}

	[Fact]
	public void Items_SaveAndLoadKeepSlotsAndOwnedItemsOnly() {
		Start();
		var player = G.self.player;
		var inv = player.inventory;
		uint potion = Id("@item/potion/lvl_1");
		uint helmet = Id("@item/armor/cloth/helmet_1");
		uint weapon = player.equipment.GetWeaponItem().proto_id;
		// The upgrade and the potion put at index 4 are committed; the helmet added after
		// CommitNew is expected to be gone after the save and load.
		inv.UpgradeSlots();
		inv.AddItem(InventoryItem.Make(potion, 3), new Inventory.Index(4));
		inv.CommitNew();
		inv.AddItem(InventoryItem.Make(helmet, 1));
		var items = new List<DataItem>();
		var infos = new List<DataInventoryInfo>();
		player.equipment.Save(ref items);
		inv.Save(items, infos);

		// Init resets the bag; after Load the saved upgrade is back, giving 9 slots (6 plus 3).
		inv.Init(6, 21, 3, "@config/inventory_upgrade/player");
		player.equipment.Load(items);
		inv.Load(items, infos);
		Assert.Equal(9, inv.TOTAL_SLOTS);
		Assert.Equal(potion, inv.GetSlot(4).proto_id);
		Assert.Equal(3, inv.GetSlot(4).amount);
		Assert.Equal(0u, inv.GetTotalAmount(helmet));
		Assert.Equal(weapon, player.equipment.GetWeaponItem().proto_id);
	}

	[Fact]
	public void Items_NewLootFallsAtDeathAndComesBackOnRevive() {
		Start();
		var player = G.self.player;
		uint potion = Id("@item/potion/lvl_1");
		player.inventory.AddItem(InventoryItem.Make(potion, 3));
		int before = G.self.loots.Count;
		// The 3 new potions leave the bag as one loot on the ground; Revive puts them back and
		// removes that loot.
		DropLootHelper.DropForRevive(player.gameObject);
		Assert.Equal(0u, player.inventory.GetTotalAmount(potion));
		Assert.Equal(before + 1, G.self.loots.Count);
		Loot.Revive();
		Assert.Equal(3u, player.inventory.GetTotalAmount(potion));
		Assert.Equal(before, G.self.loots.Count);
	}

	// a drop from a loot table
	[Fact]
	public void Loot_MonsterDropsFromTheConfigTable() {
		Start();
		var gen = new LootGenerator();
		gen.Init(G.conf.Get<ConfLootGenerator>("@config/loot_generator").chest_loot);
		var dummy = SpawnDummy();
		// The table's roll for level 1 is cloned into the dummy's loot, so dropping it adds new
		// entries from index before onward, each of which must be a potion or helmet.
		dummy.loot.Add(gen.GetForLevel(1).DeepClone(), 1);
		int before = G.self.loots.Count;
		Loot.Drop(dummy.loot);
		Assert.True(G.self.loots.Count > before);
		var allowed = new List<uint> { Id("@item/potion/lvl_1"), Id("@item/armor/cloth/helmet_1") };
		for (int i = before; i < G.self.loots.Count; i++) {
			Assert.Contains(G.self.loots[i].item.proto_id, allowed);
		}
	}

	// a reward whose one-of options are all switched off (weight 0) still gives its own item
	[Fact]
	public void Reward_OneOfWithEveryWeightZero_GivesTheRest() {
		Start();
		// The only one_of option has weight 0, so nothing is picked from it and only the reward's
		// own 2 potions come back.
		var spec = new ConfReward { proto_id = Id("@item/potion/lvl_1"), amount = 2 };
		spec.one_of.Add(new ConfReward { p = 0, proto_id = Id("@item/armor/cloth/helmet_1") });
		var got = RewardGenerator.Generate(spec);
		Assert.Single(got);
		Assert.Equal(Id("@item/potion/lvl_1"), got[0].proto_id);
		Assert.Equal(2u, got[0].amount);
	}

	[Fact]
	public void Experience_KillGivesXPAndTheLevelRaisesHP() {
		Start();
		var player = G.self.player;
		uint max_hp = player.combat.HP_MAX;
		// One dummy's XP takes a new player from level 1 to 2, and the new level raises HP_MAX.
		XP.CollectFromUnit(SpawnDummy());
		Assert.Equal(2u, player.xp.level);
		Assert.True(player.combat.HP_MAX > max_hp);
	}

	[Fact]
	public void Experience_LevelUpExactlyAtTheThreshold() {
		Start();
		var xp = G.self.player.xp;
		var levels = new List<uint>();
		xp.OnLevel += l => levels.Add(l);
		// 99 XP stays at level 1; one more reaches the 100 threshold exactly, leaves 0 XP over and
		// fires OnLevel once, with 2.
		xp.Add(99);
		Assert.Equal(1u, xp.level);
		xp.Add(1);
		Assert.Equal(2u, xp.level);
		Assert.Equal(0.0, xp.current);
		Assert.Equal(new List<uint> { 2u }, levels);
	}

	[Fact]
	public void Crafting_PotionJobYieldsItsProductWhenItsTimeIsUp() {
		Start();
		var recipe = G.conf.Get<ProtoRecipe>("@recipe/potion/lvl_1");
		RecipeJob job = G.self.player.potion_prod.NewJob(recipe);
		Assert.NotNull(job);
		Assert.False(job.ready);
		// Moving the start stamp back by the recipe's time makes the job ready without waiting any
		// frames.
		job.start_stamp -= recipe.time;
		Assert.True(job.ready);
		Assert.Equal(recipe.product.proto_id, job.item.proto_id);

		var craft = new ProtoCraft();
		// The craft wants one ingredient of level 1: the empty ingredient fails the check, and a
		// level-1 helmet added at index -1 passes it.
		craft.items.Add(new ConfCraftItem { level = 1 });
		var ingreds = new List<CraftIngredient> { new CraftIngredient() };
		CraftProduction.ResetIngredients(craft, ingreds);
		Assert.False(CraftProduction.ValidateSpecialIngredients(craft, ingreds));
		var helmet = InventoryItem.Make(Id("@item/armor/cloth/helmet_1"), 1);
		helmet.level = 1;
		Assert.True(CraftProduction.AddToIngredients(craft, ingreds, -1, helmet));
		Assert.True(CraftProduction.ValidateSpecialIngredients(craft, ingreds));
	}

	[Fact]
	public void Economy_RewardSpendAndBagUpgradePrices() {
		Start();
		var inv = G.self.player.inventory;
		uint gold = inv.GetTotalAmount(EnumStock.GOLD);
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 100);
		Assert.Equal(gold + 100, inv.GetTotalAmount(EnumStock.GOLD));
		Assert.True(Economics.Spend(EnumEventContext.SHOP_BUY, EnumStock.GOLD, 30, true));
		Assert.Equal(gold + 70, inv.GetTotalAmount(EnumStock.GOLD));
		// A spend beyond the balance returns false and leaves the 70 gained so far untouched.
		Assert.False(Economics.Spend(EnumEventContext.SHOP_BUY, EnumStock.GOLD, gold + 1000, true));
		Assert.Equal(gold + 70, inv.GetTotalAmount(EnumStock.GOLD));

		int slots = inv.TOTAL_SLOTS;
		// The first bag upgrade costs 50 gems and the next 100.
		Assert.Equal(50u, inv.GetUpgradeCost());
		inv.UpgradeSlots();
		Assert.Equal(slots + inv.SLOTS_PER_UPGRADE, inv.TOTAL_SLOTS);
		Assert.Equal(100u, inv.GetUpgradeCost());
	}

	[Fact]
	public void DailyRewards_OneUnlocksEachNewDay() {
		Start();
		DailyRewards.Refresh();
		Assert.Equal(G.conf.Get<ConfDailyRewards>("@config/daily_rewards").tables[0].items.Count, DailyRewards.Count);
		Assert.Equal(1u, DailyRewards.CountUnlocked());
		Assert.Equal(Id("@item/potion/lvl_1"), DailyRewards.Get(0).item.proto_id);
		// A second Refresh on the same day unlocks nothing more.
		DailyRewards.Refresh();
		Assert.Equal(1u, DailyRewards.CountUnlocked());
	}

	[Fact]
	public void Limits_DungeonReplayCooldownCountsAndExpires() {
		Start();
		var d = WorldNavigator.FindDungeon(Id("@location/fields/01_farmlands")) as Dungeon;
		Assert.False(Limits.Reached(d.GetReplayLimit()));
		d.SetReplayLimit();
		Assert.True(Limits.Reached(d.GetReplayLimit()));
		// Moving the limits' clock 601 seconds past G.time_stamp clears the replay limit that
		// SetReplayLimit set.
		Limits.SetTime((uint)G.time_stamp + 601);
		Assert.False(Limits.Reached(d.GetReplayLimit()));
	}

	[Fact]
	public void WorldMap_DungeonOpensPlaysAndGivesAStar() {
		Start();
		var d = WorldNavigator.FindDungeon(Id("@location/fields/01_farmlands")) as Dungeon;
		Assert.NotNull(d);
		var info = WorldNavigator.CalculateCompletion();
		Assert.True(info.CanEnter(d));
		Assert.Equal(0, info.stars_collected);

		// The farmlands' only level is also its last, so completing it gives the dungeon's star.
		d.StartLevel();
		Assert.Equal(Id("@location/fields/01_farmlands/a_level_01"), d.GetCurrentLevel().id);
		Assert.True(d.IsLastLevel());
		d.CompleteLevel();
		Assert.True(d.has_new_star);
		Assert.Equal(1, WorldNavigator.CalculateCompletion().stars_collected);
	}
}
