/*
 * Behaviour-tree script nodes that drive a level's scripted flow. They spawn the player, friend
 * characters, units and loot chests, pick a random spawn zone, copy unit data into agent memory,
 * wait on unit counts, a single unit or an animation event, and steer the player toward the next
 * battle zone. Nodes use the ScriptNode hooks: init prepares state, execute returns RUNNING until
 * done and then SUCCESS or FAILURE, and deinit releases state. Shared data lives in G.self: the
 * units and chests lists that spawning fills and the wait nodes scan, the player, the current
 * location and the loot generators. The static Loot.pickup_opts is also shared and is written by
 * more than one node.
 */
using UnityEngine;
using System.Collections.Generic;
using game;

namespace game {
	/// <summary>
	/// init resolves where to spawn and draws a random delay; execute counts that delay down and
	/// then calls Spawn once per run, returning SUCCESS on that tick.
	/// </summary>
	public class Node_Script_Spawn: ScriptNode<Script_Spawn> {
		/// <summary>
		/// ZONE picks a random point inside a SpawnZone, ENTITY uses the exact pose of the path
		/// object (whose Spawn component can also supply the config), and AT_POS applies conf.pos
		/// relative to the agent's own transform.
		/// </summary>
		enum SpawnMode {
			ZONE,
			ENTITY,
			AT_POS
		}
		
		/// <summary>
		/// Set in init and cleared in deinit, so it is only valid between those two calls.
		/// </summary>
		Transform spawn_spot;
		SpawnMode spawn_mode;
		/// <summary>
		/// Seconds still to wait before spawning, drawn in init as Random.value * conf.rand_delay;
		/// for example rand_delay 2 gives a value from 0 to 2.
		/// </summary>
		float spawn_delay;
		
		ConfBase GetConfig(Transform spot, SpawnMode mode) {
			if (conf.proto_id != 0) {
				return G.conf.Get<ConfBase>(conf.proto_id);
			}
			if (!string.IsNullOrEmpty(conf.proto_str)) {
				return G.conf.Get<ConfBase>(
					string.Format("@{0}/lvl_{1}", conf.proto_str, conf.level)
				);
			}
			if (mode == SpawnMode.ENTITY) {
				// global:: is needed because the name Spawn also refers to this class's Spawn
				// method.
				global::Spawn spawn = spot.GetComponent<global::Spawn>();
				return G.conf.Get<ConfBase>(spawn.config);
			}
			return null;
		}
		
		/// <summary>
		/// Resolves the config, the party and the pose, then branches first on three special strid
		/// values and then on the proto type (ProtoUnit or ProtoChest). A config matching none of
		/// these branches creates nothing.
		/// </summary>
		void Spawn(Transform spot, SpawnMode mode, UnityEngine.Object agent) {
			ConfBase conf_base = GetConfig(spot, mode);
			Vector3 pos = Vector3.zero;
			Quaternion rot = Quaternion.identity;
			
			// When the agent carries a Unit, its party is combined with conf.party through
			// Combat.ResolveParty; otherwise conf.party is used unchanged.
			Unit spawner = (agent as GameObject).GetComponent<Unit>();
			EnumParty party;
			if (spawner != null) {
				party = Combat.ResolveParty(spawner.party, conf.party);
			} else {
				party = conf.party;
			}
			
			if (mode == SpawnMode.ENTITY) {
				pos = spot.transform.position;
				rot = spot.transform.rotation;
			}
			else if (mode == SpawnMode.ZONE) {
				SpawnZone zone = spot.GetComponent<SpawnZone>();
				
				// Beyond the zone point, insideUnitSphere * 0.3 adds a jitter of up to 0.3 units
				// on each axis, including y.
				Vector3 center = PosUtils.RandomPosInZone(zone, 2, 5);
				pos = center + Random.insideUnitSphere*0.3f;
				rot = Quaternion.identity;
			}
			else if (mode == SpawnMode.AT_POS) {
				// Writes into pos through ref and leaves rot at identity.
				PosUtils.Apply(conf.pos, spot.transform, ref pos);
			}
			
			// The player is not created here. The existing G.self.player is reset, placed and
			// registered in G.self.units again.
			if (conf_base.strid == "@unit/character") {
				var proto = conf_base as ProtoUnit;
				
				Character player = G.self.player;
				player.memory.Set(conf.vars);
				player.combat.is_player = true;
				player.combat.UpdatePlayerLevel();
				player.Wakeup();
				player.ntag = conf.tag;
				// Flattens the spawn height to 0 only when the proto asks for it; the generic unit
				// branch applies the same rule.
				if (pos.y != 0 && proto.force_y_0 == 1) {
					pos.y = 0;
				}
				// The third argument is true only when conf.randomize_spawn_pos == 1.
				player.SetSpawnPos(pos, rot, conf.randomize_spawn_pos == 1);
				player.party = party;
				player.ai.Update();
				player.SetLighting(G.self.lighting);
				G.self.units.Add(player);
				
				MainUI main_ui = UI.Get<MainUI>();
				main_ui.OnPlayerSpawned();
				// Each handler is removed before it is added, so spawning the player again does
				// not stack a second subscription; removing a handler that is not subscribed does
				// nothing.
				player.xp.OnLevel -= G.self.NewLevel;
				player.xp.OnLevel += G.self.NewLevel;
				// The damage the hero takes counts in the level's stats, as the monsters' does.
				player.OnDamage -= G.self.level_stats.LogDamage;
				player.OnDamage += G.self.level_stats.LogDamage;
			}
			else if(conf_base.strid == "@unit/character/friend_chest") {
				FriendInfo info = FriendCharacter.GetFriendInfo();
				Character friend = FriendHelper.Create(info, conf_base.strid, party, true);
				friend.Wakeup();
				friend.party = party;
				friend.transform.position = pos;
				friend.transform.rotation = rot;
				friend.ai.state = EnumScriptState.Active;
				friend.ai.Update();
				friend.ntag = conf.tag;
				friend.abilities.ResetAllCooldowns(false, false);
				friend.SetLighting(G.self.lighting);
				G.self.units.Add(friend);
			}
			else if (conf_base.strid == "@unit/character/pvp_guy") {
				string name;
				if (!string.IsNullOrEmpty(conf.nickname)) {
					name = conf.nickname;
				} else {
					name = "PVP Guy";
				}
				
				// Level fallback chain: conf.level if positive, else the location level, else the
				// player's combat level. For example, conf.level 0, location level 0 and player
				// level 12 give 12.
				uint lvl;
				if (conf.level > 0) {
					lvl = conf.level;
				} else {
					lvl = (G.self.curr_loc.level <= 0) ? (uint)G.self.player.combat.level : G.self.curr_loc.level;
				}
				
				// Random.Range with int arguments excludes the upper bound, so this yields 1, 2 or
				// 3 before the cast to EnumWeaponType.
				int weapon_type_idx = Random.Range(1, 4);
				EnumWeaponType type = (EnumWeaponType)weapon_type_idx;
				
				// The generated id falls between 1000 and 9999, because the int upper bound is
				// exclusive.
				FriendInfo info = FriendInfo.Make(
					(uint)Random.Range(1000, 10000),
					name,
					lvl,
					Stranger.MakeEquipment(lvl, type)
				);
				
				Character pvp_guy = FriendHelper.Create(info, "@unit/character/pvp_guy", party, true);
				pvp_guy.Wakeup();
				
				// Runs after Wakeup, on the fully created character, so the equipment can be
				// adjusted to the level parameters.
				Stranger.CorrectPvpGuyEquipmentToMeetLevelParams(pvp_guy);
				
				pvp_guy.party = party;
				pvp_guy.transform.position = pos;
				pvp_guy.ai.state = EnumScriptState.Active;
				pvp_guy.ai.Update();
				pvp_guy.gameObject.layer = 0;
				pvp_guy.ntag = conf.tag;
				pvp_guy.abilities.ResetAllCooldowns(false, false);
				pvp_guy.SetLighting(G.self.lighting);
				pvp_guy.is_boss = conf.is_boss != 0;
				G.self.units.Add(pvp_guy);
			}
			else if (conf_base as ProtoUnit != null) {
				ProtoUnit proto = conf_base as ProtoUnit;
				
				string prefab = proto.prefab;
				Unit unit = Entity.Reuse<Unit>(prefab);
				unit.Init(proto);
				
				unit.memory.Set(conf.vars);
				unit.is_boss = (proto.is_boss > 0 || conf.is_boss != 0);
				unit.ai.state = conf.state;
				
				if (conf.hp > 0) {
					unit.combat.SetMaxHP((uint)conf.hp);
				}
				
				if (conf.base_damage.min > 0 || conf.base_damage.max > 0) {
					unit.combat.SetDamageRange(conf.base_damage);
				}
				
				unit.SetNavTag(EnumNavTag.ModeAllCollisions, false);
				
				unit.ntag = conf.tag;
				// Records the arena that was active at spawn time.
				unit.spawn_arena = G.self.curr_loc.active_arena;
				
				if (pos.y != 0 && proto.force_y_0 == 1) {
					pos.y = 0;
				}
				
				unit.SetSpawnPos(pos, rot, conf.randomize_spawn_pos == 1);
				
				unit.party = party;
				// Monster damage is logged to level stats. Non-boss monsters get a move speed
				// tweak of 0.1 * (Random.Range(0, 3) - 1), which is -0.1, 0 or +0.1.
				if (unit.party == EnumParty.Monster) {
					unit.OnDamage += G.self.level_stats.LogDamageDealt;
					if (!unit.is_boss) {
						float offsetK = 0.1f;
						float offset = offsetK * (Random.Range(0, 3) - 1);
						unit.combat.move_speed_tweak.Tweak(offset);
					}
				}

				// Must come after is_boss is set, because FillUnitLoot chooses the boss or the
				// regular loot generator from that flag.
				FillUnitLoot(unit, proto);
				
				unit.ai.Update();
				unit.SetLighting(G.self.lighting);
				G.self.units.Add(unit);
			}
			else if (conf_base as ProtoChest != null) {
				ProtoChest proto = conf_base as ProtoChest;
				
				Chest chest = Entity.New<Chest>(proto.prefab);
				chest.level = conf.level;
				
				if (proto.with_friend > 0) {
					FillSpecialChestLoot(chest, proto);
				} else {
					FillRegularChestLoot(chest, proto);
				}
				// A running promo event's chest rewards for this region.
				PromoEvents.FillExtraRewards(chest);
				
				chest.transform.position = pos;
				chest.transform.rotation = rot;
				chest.ntag = conf.tag;
				G.self.chests.Add(chest);
			}
		}

		/// <summary>
		/// Adds one reward per loot_gen entry. Each reward is a deep clone of the coop generator's
		/// reward for conf.level, carrying that entry's p and p_max, so the overwrite touches only
		/// the clone.
		/// </summary>
		void FillSpecialChestLoot(Chest chest, ProtoChest proto) {
			chest.Init(proto);

			for (int i = 0; i < proto.loot_gen.Count; i++) {
				ConfLootGenerateParam param = proto.loot_gen[i];
				ConfReward coop_reward = G.self.chest_coop_loot_generator.GetForLevel(conf.level).DeepClone();
				coop_reward.p = param.p;
				coop_reward.p_max = param.p_max;
				
				chest.loot.Add(coop_reward, conf.level);
			}
		}

		/// <summary>
		/// An explicit conf.loot replaces generated item loot. Otherwise, when conf.level &gt; 0,
		/// one reward is generated per loot_gen entry at the generator's adjusted level. With level
		/// 0 and empty conf.loot, no item loot is added. Gold and dungeon-final loot are considered
		/// in every case.
		/// </summary>
		void FillRegularChestLoot(Chest chest, ProtoChest proto) {
			chest.Init(proto);
						
			if (!RewardGenerator.IsConfigEmpty(conf.loot)) {
				chest.loot.Add(conf.loot, conf.level);
			}
			else if (conf.level > 0) {
				for (int i=0; i < proto.loot_gen.Count; i++) {	
					ConfLootGenerateParam param = proto.loot_gen[i];
					uint lvl = G.self.chest_loot_generator.AdjustLevel((uint)conf.level);
					ConfReward lootreward = G.self.chest_loot_generator.GetForLevel(lvl).DeepClone();
					lootreward.p = param.p;
					lootreward.p_max = param.p_max;
					
					chest.loot.Add(lootreward, lvl);
				}
			}
			
			FillChestGoldLoot(chest);
			FillDungeonFinalChestLoot(chest);
		}

		/// <summary>
		/// Adds extra loot only inside a TreasureSearchDungeon and only when arena_num equals
		/// arenas_total, meaning the last arena. In the reward room that extra loot is the
		/// difficulty lockbox; otherwise it is boss-generator loot at the dungeon's difficulty
		/// level.
		/// </summary>
		void FillDungeonFinalChestLoot(Chest chest) {
			BaseDungeon cdungeon = WorldNavigator.CurrentDungeon();
			
			if (cdungeon == null) {
				return;
			}
			
			var dungeon = cdungeon as TreasureSearchDungeon;
			
			if (dungeon == null) {
				return;
			}
			
			// В последней сокровищнице босс спавнится до бега по локации - пропускаем его
			if (G.self.arena_num != G.self.curr_loc.arenas_total) {
				return;
			}
			
			if (dungeon.IsPlayingRewardRoom()) {
				chest.loot.Add(dungeon.GetCurrentDifficultyLockbox());
			
			} else {
				uint lvl = dungeon.GetCurrentDifficultyLevel();
				ConfReward lootreward = G.self.boss_loot_generator.GetForLevel(lvl).DeepClone();
				chest.loot.Add(lootreward, lvl);
			}
		}

		/// <summary>
		/// Explicit conf.gold_loot is used first; otherwise gold is generated from conf.level when
		/// it is positive. At level 0 with no gold_loot, the chest gets no gold.
		/// </summary>
		void FillChestGoldLoot(Chest chest) {
			if (!RewardGenerator.IsConfigEmpty(conf.gold_loot)) {
				chest.loot.Add(conf.gold_loot, conf.level);
			}
			else if (conf.level > 0) {
				chest.loot.Add(XpGoldLootGenerator.GetChestGoldReward((uint)conf.level), conf.level);
			}
		}

		ConfReward MakeLockboxReward(uint pid) {
			ConfReward reward = new ConfReward();
			reward.proto_id = pid;
			reward.amount = 1;
			reward.amount2 = 1;
			reward.p = 100;
			reward.p_max = 100;
			return reward;
		}

		/// <summary>
		/// When conf.empty_loot &gt; 0, nothing is added. Otherwise loot is added in this order:
		/// XP-based gold if any, proto loot, conf loot, then one generated reward per loot_gen
		/// entry. All levels come from u.proto.level, which unit.Init set from the proto.
		/// </summary>
		void FillUnitLoot(Unit u, ProtoUnit proto) {
			if (conf.empty_loot > 0) {
				return;
			}

			ConfReward goldprize = XpGoldLootGenerator.GetGoldRewardForXP(proto);
			if (goldprize != null) {
				u.loot.Add(goldprize, u.proto.level);
			}
			u.loot.Add(proto.loot, u.proto.level);
			u.loot.Add(conf.loot, u.proto.level);

			// Bosses draw from boss_loot_generator and every other unit from unit_loot_generator.
			LootGenerator loot_generator = (!u.is_boss) ? 
				G.self.unit_loot_generator : G.self.boss_loot_generator;
			for (int i = 0; i < proto.loot_gen.Count; i++) {
				ConfLootGenerateParam param = proto.loot_gen[i];
				uint loot_level = loot_generator.AdjustLevel(u.proto.level);
				ConfReward lootreward = loot_generator.GetForLevel(loot_level).DeepClone();
				lootreward.p = param.p;
				lootreward.p_max = param.p_max;
				u.loot.Add(lootreward, loot_level);
			}
		}
		
		/// <summary>
		/// A set conf.zone takes precedence over conf.path, and the zone enum's name is then used
		/// as the path. A resolved object with a SpawnZone selects ZONE mode, and any other object
		/// selects ENTITY mode. With neither zone nor path, the agent's own transform is used in
		/// AT_POS mode.
		/// </summary>
		public override void init(UnityEngine.Object agent) {
			string path = string.Empty;

			EnumSpawnZone zone = conf.zone;
			if (zone != EnumSpawnZone.nothing) {
				path = zone.ToString();
			}
			else if (conf.path.Length > 0) {
				path = conf.path;
			}
			
			if (path.Length > 0) {
				GameObject go = ScriptUtils.ResolvePath(path);
				
				SpawnZone spawn_zone = go.GetComponent<SpawnZone>();
				if (spawn_zone != null) {
					spawn_mode = SpawnMode.ZONE;
					spawn_spot = go.transform;
				}
				else {
					spawn_mode = SpawnMode.ENTITY;
					spawn_spot = go.transform;
				}
			}
			else {
				spawn_mode = SpawnMode.AT_POS;
				spawn_spot = agent.AsComponent<Transform>();
			}
			
			spawn_delay = Random.value * conf.rand_delay;
		}
		
		public override void deinit(UnityEngine.Object agent) {
			spawn_spot = null;
		}
		
		/// <summary>
		/// The tick on which the delay drops to zero or below still returns RUNNING, and the spawn
		/// happens on the next tick. For example, a delay of 0.05 with 0.033 s frames goes to
		/// 0.017, then to -0.016, and the third tick spawns.
		/// </summary>
		public override BHS execute(UnityEngine.Object agent) {	

			if (spawn_delay > 0) {
				spawn_delay -= Time.deltaTime;
				return BHS.RUNNING;
			}
			
			Spawn(spawn_spot, spawn_mode, agent);
			return BHS.SUCCESS;
		}
		
		public override string inspect(UnityEngine.Object agent) {
			return "(path:" + conf.path + ", tag:" + conf.tag + ")";
		}
	}
	
	
	/// <summary>
	/// conf.on_screen selects which enum of zone names is searched. Both pickupers are static and
	/// created lazily, so every node instance shares them.
	/// </summary>
	public class Node_Script_PickRandomSpawnZone: ScriptNode<Script_PickRandomSpawnZone> {

		public override void init(UnityEngine.Object agent) {
			if (conf.on_screen > 0) {
				if (on_screen_pickuper == null) {
					on_screen_pickuper = new SpawnZonePickuper<EnumSpawnZoneOnScreen>();
				}
				on_screen_pickuper.findSuitable(agent, conf.as_string != 0, conf.var);
			} else {
				if (regular_pickuper == null) {
					regular_pickuper = new SpawnZonePickuper<EnumSpawnZone>();
				}
				regular_pickuper.findSuitable(agent, conf.as_string != 0, conf.var);
			}
		}
		
		static SpawnZonePickuper<EnumSpawnZone> regular_pickuper;
		static SpawnZonePickuper<EnumSpawnZoneOnScreen> on_screen_pickuper;
	}

	/// <summary>
	/// Collects the enum values whose names match a child of the active arena's GameObject, picks
	/// one at random, and writes it to the agent's memory either as the name or as the enum's
	/// integer value.
	/// </summary>
	public class SpawnZonePickuper<T> where T : struct, System.IConvertible {
		public SpawnZonePickuper() {
		}
        public void findSuitable(UnityEngine.Object agent, bool as_string, ConfVarName var_name) {
            var zone_all = (T[])System.Enum.GetValues(typeof(T));
			// The static list is reused and cleared on each call. Being static in a generic class,
			// it is separate for each T, so EnumSpawnZone and EnumSpawnZoneOnScreen keep their own
			// lists.
			if (suitable == null) {
				suitable = new List<T>();
			} else {
				suitable.Clear();
			}
			for (int i = 0; i < zone_all.Length; i++) {
				string zone = zone_all[i].ToString();
				var arena = G.self.curr_loc.active_arena;
				var go = arena.transform.gameObject;
				if (go.FindChild(zone)) {
					suitable.Add(zone_all[i]);
				}
			}
			// Reports through Error.Verify when no zone child exists in the active arena.
			if (suitable.Count == 0) {
				Error.Verify(false, "No zone to select from");
			}
			// Inside a TreasureSearchDungeon the dungeon's own RandomRange makes the choice;
			// elsewhere UnityEngine.Random does. In both cases the upper bound is exclusive, so
			// idx stays within the list.
			var dungeon = WorldNavigator.CurrentDungeon() as TreasureSearchDungeon;
			int idx = dungeon != null 
                ? dungeon.RandomRange(0, suitable.Count) 
                : Random.Range(0, suitable.Count);
			if (as_string) {
				agent.AsComponent<Memory>().Set((VarName)var_name, suitable[idx].ToString());
			} else {
				// IConvertible.ToInt32 with a null format provider returns the enum's underlying
				// numeric value.
				agent.AsComponent<Memory>().Set((VarName)var_name, suitable[idx].ToInt32(null));
			}
		}

		static List<T> suitable;
	}
	
	/// <summary>
	/// Fails only when the target cannot be resolved; otherwise it stores the target Unit's ntag as
	/// a float.
	/// </summary>
	public class Node_Script_Tag2Var: ScriptNode<Script_Tag2Var> {
		public override BHS execute(UnityEngine.Object agent) {
			GameObject go = TargetUtils.Resolve(conf.target, agent as GameObject);
			if (go == null) {
				return BHS.FAILURE;
			}
			Unit u = go.GetComponent<Unit>();
			agent.AsComponent<Memory>().Set(conf.var, (float)u.ntag);
			return BHS.SUCCESS;
		}
	}
	
	/// <summary>
	/// Stores the Unit's instance id. Node_Script_WaitForUnitGone later matches that same value
	/// against GetInstanceID on G.self.units.
	/// </summary>
	public class Node_Script_TargetId2Var: ScriptNode<Script_TargetId2Var> {
		public override BHS execute(UnityEngine.Object agent) {
			GameObject go = TargetUtils.Resolve(conf.target, agent as GameObject);
			if (go == null) {
				return BHS.FAILURE;
			}
			Unit u = go.GetComponent<Unit>();
			agent.AsComponent<Memory>().Set(conf.var, u.GetInstanceID());
			return BHS.SUCCESS;
		}
	}
	
	/// <summary>
	/// The point is computed relative to the agent's transform but stored in the resolved target's
	/// memory, not in the agent's.
	/// </summary>
	public class Node_Script_Pos2Var: ScriptNode<Script_Pos2Var> {
		public override BHS execute(UnityEngine.Object agent) {
			GameObject go = TargetUtils.Resolve(conf.target, agent as GameObject);
			if (go == null) {
				return BHS.FAILURE;
			}

			Transform spot = agent.AsComponent<Transform>();
			
			Vector3 pt = PosUtils.Apply(conf.pos, spot);
			
			go.GetComponent<Memory>().Set(conf.var, pt);
			return BHS.SUCCESS;
		}
	}
	
	/// <summary>
	/// A unit matches when it has a nonzero configured tag equal to its own tag, or when
	/// conf.is_boss == 1 and it is a boss; &amp;&amp; binds tighter than ||. init counts the
	/// matches once, and execute counts the matches that are still interactive.
	/// </summary>
	public class Node_Script_WaitForUnitsGone: ScriptNode<Script_WaitForUnitsGone> {	
		public override void init(UnityEngine.Object agent) {
			total_units = 0;
			for (int i = 0; i < G.self.units.Count; ++i) {
				Unit u = G.self.units[i];
				if (conf.tag != 0 && u.ntag == conf.tag || conf.is_boss == 1 && u.is_boss) {
					total_units++;
				}
			}
		}
		
		public override BHS execute(UnityEngine.Object agent)  {
			alive_units = 0;
			for (int i = 0; i < G.self.units.Count; ++i) {
				Unit u = G.self.units[i];
				if (conf.tag != 0 && u.ntag == conf.tag || conf.is_boss == 1 && u.is_boss) {
					if (u.is_interactive) {
						alive_units++;
					}
				}
			}
			
			// Success comes either when no match is alive or when conf.count > 0 and the dead
			// count reaches it. For example, total 5, alive 2 and count 3 give 3 dead, which
			// returns SUCCESS.
			uint dead_units = total_units - alive_units;
			if (alive_units == 0) {
				return BHS.SUCCESS;
			}
			else if ((conf.count > 0) && dead_units >= conf.count) {
				return BHS.SUCCESS;
			}
			else {
				return BHS.RUNNING;
			}
		}
		
		public override string inspect(UnityEngine.Object agent) {
			return "(tag:" + conf.tag + "; alive:" + alive_units + ")";
		}
		
		uint total_units = 0;
		uint alive_units = 0;
	}
	
	/// <summary>
	/// Reads the instance id from memory, as written by Node_Script_TargetId2Var. Returns SUCCESS
	/// when that unit is absent from G.self.units or no longer interactive, and RUNNING while it is
	/// present and interactive.
	/// </summary>
	public class Node_Script_WaitForUnitGone: ScriptNode<Script_WaitForUnitGone> {
		public override BHS execute(UnityEngine.Object agent) {
			int unit_id = (int)agent.AsComponent<Memory>().Get(conf.unit_id);
			
			for (int i = 0; i < G.self.units.Count; ++i) {
				if (G.self.units[i].GetInstanceID() == unit_id) {
					if (!G.self.units[i].is_interactive) {
						return BHS.SUCCESS;
					} else {
						return BHS.RUNNING;
					}
				}
			}

			return BHS.SUCCESS;
		}
	}
	
	/// <summary>
	/// With conf.tag &gt; 0 it counts tag matches; otherwise it counts Monster-party units. With
	/// count_disabled &gt; 0 a unit counts when disabled or interactive; with 0 it counts only when
	/// interactive. Success comes at zero, or at or below conf.count when conf.count &gt; 0: with
	/// count 2, two alive returns SUCCESS and three returns RUNNING.
	/// </summary>
	public class Node_Script_WaitForUnitsAlive: ScriptNode<Script_WaitForUnitsAlive> {
		public override BHS execute(UnityEngine.Object agent) {
			uint alive_units = 0;
			for (int i = 0; i < G.self.units.Count; i++) {
				if (conf.tag > 0) {
					if (G.self.units[i].ntag == conf.tag) {
						if (conf.count_disabled > 0) {
							if (G.self.units[i].is_disabled || G.self.units[i].is_interactive) {
								alive_units++;
								continue;
							}
						}
						if (conf.count_disabled == 0 && G.self.units[i].is_interactive) {
							alive_units++;
						}
					}
				} else {
					if (G.self.units[i].combat.party == EnumParty.Monster) {
						if (conf.count_disabled > 0) {
							if (G.self.units[i].is_disabled || G.self.units[i].is_interactive) {
								alive_units++;
								continue;
							}
						}
						if (conf.count_disabled == 0 && G.self.units[i].is_interactive) {
							alive_units++;
						}
					}
				}
			}
			
			if (alive_units == 0) {
				return BHS.SUCCESS;
			}
			else if ((conf.count > 0) && (alive_units <= conf.count)) {
				return BHS.SUCCESS;
			}
			else {
				return BHS.RUNNING;
			}
		}
	}

	/// <summary>
	/// Uses the agent's Unit as the reference for the matcher, falling back to the player when the
	/// agent has none, and stores the number of matching units.
	/// </summary>
	public class Node_Script_GetUnitsAmount: ScriptNode<Script_GetUnitsAmount> {
		public override BHS execute(UnityEngine.Object agent)  {
			Unit baseUnit = (agent as UnityEngine.GameObject).GetComponent<Unit>();
			if (baseUnit==null) {
				baseUnit = G.self.player;
			}
			agent.AsComponent<Memory>().Set(conf.var, ScriptUtils.GetUnitsByMatcher(baseUnit, conf.matcher).Count);
			return BHS.SUCCESS;
		}
	}
	
	public class Node_Script_CompareKillsAmount: ScriptNode<Script_CompareKillsAmount> {
		public override BHS execute(UnityEngine.Object agent)  {
			Unit u = TargetUtils.Resolve(conf.unit, agent as GameObject).GetComponent<Unit>();
			return ScriptUtils.Compare(u.combat.kills, conf.count, conf.op) ? BHS.SUCCESS : BHS.FAILURE;
		}
	}
	
	/// <summary>
	/// Also lowers the kill count that Node_Script_WaitPlayerFollowsPath compares against its
	/// baseline.
	/// </summary>
	public class Node_Script_ResetKillsAmount: ScriptNode<Script_ResetKillsAmount> {
		public override BHS execute(UnityEngine.Object agent)  {
			Unit u = TargetUtils.Resolve(conf.unit, agent as GameObject).GetComponent<Unit>();
			u.combat.kills = 0;
			return BHS.SUCCESS;
		}
	}
	
	public class Node_Script_CompareAttacksAmount: ScriptNode<Script_CompareAttacksAmount> {
		public override BHS execute(UnityEngine.Object agent)  {
			Unit u = TargetUtils.Resolve(conf.unit, agent as GameObject).GetComponent<Unit>();
			return ScriptUtils.Compare(u.combat.attacks, conf.count, conf.op) ? BHS.SUCCESS : BHS.FAILURE;
		}
	}
	
	/// <summary>
	/// Loot.pickup_opts is static and shared. Node_Script_WaitPlayerFollowsPath also sets it in
	/// init and clears it in deinit.
	/// </summary>
	public class Node_Script_LootPickupOpts: ScriptNode<Script_LootPickupOpts> {
		public override BHS execute(UnityEngine.Object agent)  {
			Loot.pickup_opts = conf.opts;
			return BHS.SUCCESS;
		}
	}
	
	/// <summary>
	/// Places a destination marker at the far end of the camera path and a pointer leading to it.
	/// It succeeds, starting battle mode, once the player reaches the marker or combat is detected.
	/// While the active arena differs from the one captured in init, it only hides the markers and
	/// waits.
	/// </summary>
	public class Node_Script_WaitPlayerFollowsPath : ScriptNode<Script_WaitPlayerFollowsPath> {
		/// <summary>
		/// ZONE_RADIUS is used both for the entry sphere test and for how far back from the zone
		/// the pointer sits.
		/// </summary>
		public const float ZONE_RADIUS = 3.2f;
		public const float SCREEN_BOUNDS_OFFSET = 1.5f;
		public const float PLAYER_RADIUS = 1.0f;

		BattleArena arena;
		VFX pointer;
		VFX dest_point;
		Plane[] cam_planes;
		Vector3 new_pos = Vector3.zero;
		/// <summary>
		/// The pointer pose in new_pos and angle is recomputed only when the camera has moved since
		/// last_cam_pos or on the first run.
		/// </summary>
		Vector3 last_cam_pos = Vector3.zero;
		bool first_run = true;
		float angle;
		/// <summary>
		/// Kills above this baseline count as combat having started.
		/// </summary>
		uint player_kills_at_start;
		bool wait_arena;

		public override void init(UnityEngine.Object agent)  {
			player_kills_at_start = G.self.player.combat.kills;
			
			arena = G.self.curr_loc.active_arena;
			if (arena != null) {
				arena.UnrestrictWalkableArea();
			}
				
			pointer = PointerVFX.Make();
			pointer.enabled = false;

			dest_point = DestinationPointVFX.Make();
			dest_point.enabled = false;
			
			first_run = true;

			// deinit sets percent_min back to 0.
			G.self.wcamera.percent_min = G.self.wcamera.curr_percent;
			Loot.pickup_opts = 3;	// Enable autopickup and loot FXes
		}

		public override void deinit(UnityEngine.Object agent)  {
			VFX.Remove(pointer);
			pointer = null;

			// Unlike the pointer, the destination marker is not removed at once: it gets a Fade
			// trigger and a ttl of 2.
			dest_point.GetComponent<Animator>().SetTrigger("Fade");
			dest_point.ttl = 2;
			dest_point = null;
			
			Loot.pickup_opts = 0;	// Disable autopickup and loot FXes

			if (arena != null) {
				arena.RestrictWalkableArea();
				if (!G.self.in_tutorial) {
					UI.Open<ArenasCounterUI>(null);
				}
				// Hack to test only
				G.self.player.memory.Set(new VarName("BAG_IS_FULL_HINT"), (DynVal)0);
			}

			G.self.wcamera.percent_min = 0;
		}

		public override BHS execute(UnityEngine.Object agent)  {
			// Both markers are hidden while a different arena is active, and wait_arena makes the
			// next matching tick show them again.
			if (G.self.curr_loc.active_arena != arena) {
				// Active arena has been changed
				GameExtensions.SetVisible(pointer.gameObject, false);
				GameExtensions.SetVisible(dest_point.gameObject, false);
				wait_arena = true;
				return BHS.RUNNING;
			}
			
			if (wait_arena) {
				GameExtensions.SetVisible(pointer.gameObject, true);
				GameExtensions.SetVisible(dest_point.gameObject, true);

				// Update last player's kills at the arena
				player_kills_at_start = G.self.player.combat.kills;
				wait_arena = false;
			}
			
			// The pointer stays disabled on a tick where the zone is entered;
			// UpdatePointerPosition enables it otherwise.
			pointer.enabled = false;
			
			Vector3 zone_pos = G.self.wcamera.PercentToGround(1.0f);
			dest_point.enabled = true;
			dest_point.transform.position = zone_pos;
			
			if (CheckEnteredZone(zone_pos)) {
				return BHS.SUCCESS;
			}
			
			UpdatePointerPosition(zone_pos);

			return BHS.RUNNING;
		}
		
		/// <summary>
		/// Returns true when the player has killed since the baseline, or when any interactive,
		/// non-chest unit targeting the player is hurt (hit and below max HP), has attacked, or is
		/// in the Attack AI state.
		/// </summary>
		bool CheckAlarmedUnits() {
			if (G.self.player.combat.kills > player_kills_at_start) {
				return true;
			}
			
			// Force player to start battle if any unit is alarmed
			for (int i = 0; i < G.self.units.Count; i++) {
				Unit unit = G.self.units[i];
				if (unit.is_interactive &&
				    unit.combat.target == G.self.player &&
				    unit.combat.party != EnumParty.Chest &&
				    (
						(unit.hit_count > 0 && unit.combat.HP < unit.combat.HP_MAX) ||
						unit.combat.attacks > 0 ||
					    unit.ai.state == EnumScriptState.Attack
					)
				) {
					return true;
				}
			}
		
			return false;
		}

		bool CheckEnteredZone(Vector3 zone_pos) {
			// While Dodge or LightDodge is active, this returns false even when the player is
			// inside the zone or units are alarmed.
			bool fast_slide = G.self.player.abilities.CheckAbilityStatus(EnumAbility.Dodge, EnumAbilityStatus.Active) ||
				G.self.player.abilities.CheckAbilityStatus(EnumAbility.LightDodge, EnumAbilityStatus.Active);
			if (fast_slide) {
				return false;
			}
			// Entering means the 3.2-radius sphere at the zone and the 1.0-radius sphere at the
			// player intersect.
			if (Collision.TestSpheres(zone_pos, ZONE_RADIUS, G.self.player.transform.position, PLAYER_RADIUS)) {
				G.self.StartBattleMode();
				return true;
			}
			if (CheckAlarmedUnits()) {
				// Start battle mode at once if any unit is alarmed
				G.self.StartBattleMode();
				return true;
			}
			return false;
		}

		void UpdatePointerPosition(Vector3 zone_pos) {
			if (first_run || G.self.wcamera.transform.position != last_cam_pos) {
				// Pointer transform must be recalculated only if camera has been moved
				CalcPointerTransform(zone_pos, ref new_pos, ref angle);
				last_cam_pos = G.self.wcamera.transform.position;
			}
			
			// The height is forced to 0.1 on every call, after any recompute.
			new_pos.y = 0.1f;
			// speed starts at zero on every call, so SmoothDamp carries no velocity from one frame
			// to the next.
			Vector3 speed = Vector3.zero;
			pointer.enabled = true;
			
			if (first_run) {
				// Movement is not needed on the very beginning
				pointer.transform.position = new_pos;
			
				if (conf.hint_cam_on_first_run == 1) {
					FocusCameraTowards(new_pos);
				}
				
				first_run = false;
			}
			else {
				pointer.transform.position = Vector3.SmoothDamp(pointer.transform.position, new_pos, ref speed, 0.09f);
			}
			
			// Atan2 measures counterclockwise from +x in the x-z plane, while a positive Unity yaw
			// turns clockwise seen from above, hence the negated angle.
			pointer.transform.localRotation = Quaternion.Euler(0, -angle, 0);
		}
		
		void FocusCameraTowards(Vector3 new_pos) {
			// First calculating a point that is located 3 units away from zone center to the player as a direction
			Vector3 source_pos = G.self.player.transform.position;
			Vector3 dir = source_pos - new_pos;
			// When dir is nonzero, |new_pos - offset| is always 3, so the test below checks
			// whether the player is more than 3 units from the zone. A player 10 units away gives
			// a focus 3 units from the zone toward the player; a player 2 units away gives a focus
			// on the player.
			Vector3 offset = new_pos + dir.normalized*3f;
			// c = (a + b)
			// |a - c| < |a - b|
			if ((new_pos - offset).sqrMagnitude < dir.sqrMagnitude) {
				// Let camera focus on zone center if offset is less than player position, otherwise take a player instead
				G.self.wcamera.Focus(offset);
			} else {
				G.self.wcamera.Focus(source_pos);
			}
		}
		
		/// <summary>
		/// When a 2x2x2 box around the target is in view, the pointer sits ZONE_RADIUS back from
		/// the target toward the player, pointing at the target. For example, a player at (0,0,0)
		/// and a target at (10,0,0) give a pointer at (6.8,0,0) with angle 0.
		/// </summary>
		static void CalcPointerTransform(Vector3 target_pos, ref Vector3 pointer_pos, ref float angle) {
			if (G.self.wcamera.IsInView(new Bounds(target_pos, new Vector3(2, 2, 2)))) {	
				// Stick pointer to zone
				var zone_pos = G.self.player.transform.position;
				Vector3 dir = (target_pos - zone_pos);
				Vector3 ndir = dir.normalized;
				// ndir is normalized before y is zeroed, so a height difference shortens its
				// horizontal part below 1.
				ndir.y = 0;
				pointer_pos = target_pos - ndir*ZONE_RADIUS; 
				angle = Mathf.Atan2(ndir.z, ndir.x)*Mathf.Rad2Deg;
			} else {	
				// Find a point on screen bounds to keep pointer rendered within screen area
				var screen_percent = G.self.wcamera.GetCameraPathFirstInvisiblePercent();
				// A result of -1 leaves pointer_pos and angle at their previous values.
				if (screen_percent != -1) {
					var check_point = G.self.wcamera.PercentToGround(screen_percent);
					// The path direction comes from a point 0.05 earlier on the path, and the
					// pointer is pulled back 1.5 units along that direction so it stays on screen.
					var prev_check_point = G.self.wcamera.PercentToGround(screen_percent - 0.05f);
					var direction = (check_point - prev_check_point).normalized;
					pointer_pos = check_point - direction*SCREEN_BOUNDS_OFFSET;
					direction.y = 0;
					angle = Mathf.Atan2(direction.z, direction.x)*Mathf.Rad2Deg;
				}
			}
		}

	}
	
	/// <summary>
	/// Returns RUNNING until the AI's anim_events contains conf.name. An error is logged after
	/// every 5 seconds of waiting, and the timer restarts each time. init resets the timer.
	/// </summary>
	public class Node_Script_WaitAnimEvent : ScriptNode<Script_WaitAnimEvent> {
		public override void init(UnityEngine.Object agent) {
			wait_time = 0;
		}
		
		public override BHS execute(UnityEngine.Object agent) {
			AI ai = agent.AsComponent<AI>();
			if (ai.anim_events.Contains(conf.name)) {
				return BHS.SUCCESS;
			}
			
			wait_time += Time.deltaTime;
			if (wait_time > 5) {
				Log.Error("Too long waiting for anim event " + conf.name);
				wait_time = 0;
			}
			return BHS.RUNNING;
		}
		
		public override string inspect(UnityEngine.Object agent) {
			return "(" + conf.name + ")";
		}
		
		float wait_time;
	}
	
	public class Node_Script_CheckAnimParam : ScriptNode<Script_CheckAnimParam> {
		public override BHS execute(UnityEngine.Object agent) {
			Animator anim = agent.AsComponent<Animator>();
			float val = anim.GetFloat(conf.name);
			// The last read value is kept for inspect and stays -1 until the first execute.
			last_param = val;
			if (ScriptUtils.Compare(last_param, conf.val, conf.op)) {
				return BHS.SUCCESS;
			}
			return BHS.FAILURE;
		}

		public override string inspect(UnityEngine.Object agent) {
			return "(" + conf.name + ":" + last_param + ")";
		}
		
		float last_param = -1;
	}
}
