using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;
using Rotorz.Tile;

namespace game {

/// <summary>
/// The scene object Unity starts the game from: loads the configs and the save, makes the player,
/// starts the services, opens the town and the main HUD, ticks the systems that are not components
/// and saves the game.
/// </summary>
public class G : MonoBehaviour {
	public static G self;
	public static ExtensibleConfigs conf;
	public static GameStatus status;
	public static bool BOT_RUNNING = false;
	public static string RPC_TICKET = string.Empty;

	public static readonly uint TOWN_ID = Configs.ID("@location/town");
	static readonly uint TUTORIAL_ID = Configs.ID("@location/fields/00_tutorial/start");
	public static readonly int DEFAULT_LAYER = 0;
	public static readonly int CUSTOM_LAYER = 8;
	public static readonly int CUSTOM_LAYER_MASK = 1 << CUSTOM_LAYER;
	public static readonly Plane GROUND_PLANE = new Plane(Vector3.up, Vector3.zero);
	public static readonly VarName FB_LOGIN_REWARD_GIVEN = new VarName("FB_LOGIN_REWARD_GIVEN");
	public static readonly VarName VK_LOGIN_REWARD_GIVEN = new VarName("VK_LOGIN_REWARD_GIVEN");

	public static readonly string SAVE_FILE = "game.sav";
	static readonly string SAVE_SEKRET = "game-save";

	static double start_stamp;
	/// <summary>
	/// Unix seconds: the clock at boot plus the real time since.
	/// </summary>
	public static double time_stamp {
		get { return start_stamp + Time.realtimeSinceStartup; }
	}
	public static float time_scale {
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}

	public uint PLAYER_ID;
	public Character player;
	public WorldCamera wcamera;
	public Location curr_loc;
	public uint curr_loc_id { get { return curr_loc != null ? curr_loc.proto.id : 0; } }
	public List<Unit> units = new List<Unit>();
	public List<Chest> chests = new List<Chest>();
	public List<Projectile> projectiles = new List<Projectile>();
	public List<Loot> loots = new List<Loot>();
	public List<ScriptTarget> script_targets = new List<ScriptTarget>();
	public List<WorldRegion> regions = new List<WorldRegion>();
	public List<RegionGate> gates = new List<RegionGate>();
	public List<BaseDungeon> dungeons = new List<BaseDungeon>();
	public Memory memory;
	public Memory pmemory;
	public BaseAI ai;
	public LevelStats level_stats = new LevelStats();
	public AttacksIntentionsManager attacks_intentions = new AttacksIntentionsManager();
	public UserSettings user_settings = new UserSettings();
	public AssetsLoadInfo load_info = new AssetsLoadInfo();
	public DlcTask dlc_task = new DlcTask();
	public HttpRPC rpc;
	public Chat chat;
	public SocNet socnet;
	public SocCombiner all_soc_nets;
	public AstarPath astar;
	public GridGraph grid_graph;
	public LootGenerator unit_loot_generator = new LootGenerator();
	public LootGenerator boss_loot_generator = new LootGenerator();
	public LootGenerator chest_loot_generator = new LootGenerator();
	public LootGenerator chest_coop_loot_generator = new LootGenerator();
	public Collider user_interaction_trigger;
	public UserInputRequest user_input_req = new UserInputRequest();
	public bool lighting = true;
	public bool in_tutorial { get { return curr_loc_id == TUTORIAL_ID; } }
	public int arena_num {
		get {
			int n = 0;
			if (curr_loc != null) {
				for (int i = 0; i < curr_loc.arenas.Count; i++) {
					if (!curr_loc.arenas[i].additional) { n++; }
				}
			}
			return n;
		}
	}

	public Action<Loot> OnLootClick;
	public Action<UserInteraction> OnUserInteraction;

	public class UserInputRequest {
		public bool active;
	}

	bool battle_mode = false;
	bool loaded = false;
	// The config overlay's load has ended (loaded, none or failed): the world loads after it.
	bool conf_ext_done = false;
	string load_error;
	DataGame data;
	// The world's touch: where it was last seen, whether NGUI left it to the world, whether it drags.
	Vector3 touch_pos;
	bool touch_world, touch_drag;
	static readonly float DRAG_THRESHOLD = 4f;

	void Awake() {
		self = this;
		status = GameStatus.LOADING;
		BOT_RUNNING = Settings.BOT_TEST_MODE;
		start_stamp = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds - Time.realtimeSinceStartup;
	}

	void Start() {
		StartCoroutine(Boot());
	}

	// A tapped trigger (UpdateWorldTouch) is the interaction trigger that the location's script waits
	// for until the frame ends.
	void LateUpdate() {
		user_interaction_trigger = null;
	}

	IEnumerator Boot() {
		conf = new ExtensibleConfigs();
		conf.OnExtensionLoaded = OnConfigsExtensionLoaded;
		conf.LoadAll();
		Assets.Init();
		// The content this platform downloads apart from the app (a platform the list has no group for
		// downloads none: all of it is in Resources).
		var dlc = conf.Get<ConfDlcSummary>("@config/dlc").groups.Find(gr => gr.type == Platform.BundlePrefix);
		Assets.conf_dlc = dlc != null ? dlc.items : null;
		Script.RegisterAll();
		// The loading screen shows the steps from here on (its Start sets it up).
		UI.Open<LoadingUI>();
		yield return null;
		LoadingStep(L.T("Connecting..."), 0.3f);
		yield return null;
		while (!conf_ext_done) { yield return null; }

		memory = gameObject.AddComponent<Memory>();
		memory.Init();
		pmemory = gameObject.AddComponent<Memory>();
		pmemory.Init();
		ai = gameObject.AddComponent<BaseAI>();
		astar = gameObject.AddComponent<AstarPath>();

		var cam = new GameObject("wcamera");
		// As the scene sets it: looking down on the ground at 45 degrees, blind to the UI's layer.
		cam.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
		cam.AddComponent<Camera>().cullingMask = ~(1 << LayerMask.NameToLayer("UI"));
		wcamera = cam.AddComponent<WorldCamera>();
		wcamera.Init();
		Combat.Init(wcamera);

		data = new DataGame();
		uint start_loc = TOWN_ID;
		if (StateHelper.LoadFromFile(ref data, SAVE_FILE, SAVE_SEKRET) == StateError.OK) {
			PLAYER_ID = data.world.player.id;
		} else {
			// A new player: the id is made here, as no server registers players. The kit of the
			// start location, if it has one, else the default start.
			PLAYER_ID = (uint)(DateTime.UtcNow.Ticks & 0x7fffffff) | 1u;
			data = InitialData.MakeSetForLocation();
			Migration.user_is_new = true;
			start_loc = conf.ValidID(Settings.START_LOCATION);
		}
		RPC_TICKET = PLAYER_ID.ToString();
		// The migration reads the persistent flags and asks the social services.
		pmemory.Load(data.world.env_vars);
		StartServices();
		Migration.Migrate(data.world);

		LoadWorld(data);
		loaded = true;
		yield return StartCoroutine(GoToLocation(start_loc));
		status = GameStatus.LOADED;
		// The ban check, the pendings and the wall.
		StartCoroutine(ServerSync.Run());
	}

	void LoadWorld(DataGame g) {
		DataWorld w = g.world;
		ProtoUnit proto = Character.conf;
		player = Entity.New<Character>(proto.prefab);
		player.Init(proto, w.player);
		player.party = EnumParty.PLAYER;
		player.combat.is_player = true;
		// A new player's starting gems come on the gem and evolution lists: they are the bag's.
		for (int i = 0; i < w.collections.items.Count; i++) {
			DataItem d = w.collections.items[i];
			if (d.list == (uint)EnumItemList.Gems || d.list == (uint)EnumItemList.Evolution) {
				d.list = (uint)Inventory.LIST;
				w.collections.items[i] = d;
			}
		}
		player.equipment.Load(w.collections.items);
		player.inventory.Load(w.collections.items, w.collections.inventories);
		player.abilities.Load(w.collections.items);
		player.boosters.Load(w.collections.boosters);
		player.chest.Load(w.collections.items, w.collections.inventories, EnumItemList.Storage);
		player.OwnedItemsSave();
		player.gameObject.SetActive(false);
		GoldLog.Load(g.gold_log);

		user_settings.Load(w.settings);
		ApplySoundSettings();
		Limits.Init(conf.Get<ConfLimits>("@config/limits"), (uint)time_stamp);
		Limits.Load(w.limits);
		ManaLimit.Load(w.mana_limit_level);
		PotionCraftRecipesList.Load(w.potion_craft_level);
		DailyRewards.Load(w.collections.items);
		LockboxRewards.Load(w.collections.items);
		// A lockbox that lands in the bag gets its rewards rolled.
		player.inventory.OnChange -= LockboxRewards.OnInventoryChanged;
		player.inventory.OnChange += LockboxRewards.OnInventoryChanged;
		FriendsList.Load(w.friend_ids);
		Billing.Load(w.client_billing);
		Notify.Load(g.notifications);

		for (int i = 0; i < w.collections.regions.Count; i++) {
			var r = new WorldRegion();
			r.Load(w.collections.regions[i]);
			regions.Add(r);
		}
		for (int i = 0; i < w.collections.gates.Count; i++) {
			var gt = new RegionGate();
			gt.Load(w.collections.gates[i]);
			gates.Add(gt);
		}
		for (int i = 0; i < w.collections.dungeons.Count; i++) {
			var d = new Dungeon();
			d.Load(w.collections.dungeons[i]);
			dungeons.Add(d);
		}
		for (int i = 0; i < w.collections.ts_dungeons.Count; i++) {
			var d = new TreasureSearchDungeon();
			d.Load(w.collections.ts_dungeons[i]);
			dungeons.Add(d);
		}
		// The friend the player had hired comes back asleep, ready to be summoned.
		if (w.hired_friend.Count > 0) { FriendCharacter.Hire(FriendInfo.Load(w.hired_friend[0])); }
		var loot = conf.Get<ConfLootGenerator>("@config/loot_generator");
		unit_loot_generator.Init(loot.unit_loot);
		boss_loot_generator.Init(loot.boss_loot);
		chest_loot_generator.Init(loot.chest_loot);
		chest_coop_loot_generator.Init(loot.chest_with_friend_loot);
		WorldNavigator.last_dungeon = w.player.last_dungeon;
		WorldNavigator.AutoOpenSpots();
		SpecialOffers.AutoRegisterAll();
	}

	void StartServices() {
		rpc = new HttpRPC();
		rpc.Init(Settings.RPC_URL);
		StartCoroutine(rpc.Thread());
		Billing.Init(this, rpc);
		chat = new Chat();
		chat.Init(Settings.CHAT_URI);
		socnet = new SocNet();
		socnet.Init();
		all_soc_nets = new SocCombiner(socnet);
		ServerSync.Init(socnet);
		Push.Init();
		GAStats.Init();
		GAStats.LoadSessionData(data.world.player);
		GAStats.TrackSession();
		NStats.Init();
		NStats.UpdatePlayerInfo(data.world.player);
		NStats.TrackMemory();
		AmpStats.Init();
		AmpStats.StartSession();
		Sound.Init();
	}

	void OnConfigsExtensionLoaded(bool changed) {
		conf_ext_done = true;
		// Offers are configs too: the new ones replace the running ones.
		if (changed && loaded) { SpecialOffers.AutoRegisterAll(true); }
	}

	void Update() {
		if (!loaded) { return; }
		Limits.SetTime((uint)time_stamp);
		// The device's back key asks before quitting.
		if (Input.GetKeyDown(KeyCode.Escape)) { QuitAlertUI.Show(); }
		if (Settings.DEBUG && Input.GetKeyDown(KeyCode.Menu)) { UI.Toggle<DebugUI>(); }
		UpdateWorldTouch();
		// A level's time counts outside town (the victory summary shows it).
		if (curr_loc != null && !IsInTown()) { level_stats.UpdateTime(); }
		Combat.Update();
		Projectile.UpdateAll();
		ScriptTarget.UpdateAll();
		attacks_intentions.Update(Time.deltaTime);
		Sound.Update();
	}

	/// <summary>
	/// The touch NGUI did not take (input on, no exclusive window's background over the screen) goes
	/// to the world: a drag scrolls the camera; a tap picks what the world camera sees under it: a
	/// unit (an enemy is attacked), a chest, another trigger, else the ground the hero walks to.
	/// </summary>
	void UpdateWorldTouch() {
		Vector3 pos = UI.GetTouchPosition();
		if (UI.IsTouchBegan()) {
			touch_world = UI.input_enabled && !UI.exclusive_bg.activeInHierarchy && curr_loc != null;
			touch_drag = false;
			touch_pos = pos;
		}
		if (!touch_world) { return; }
		if (UI.IsTouchMoved() && (touch_drag || (pos - touch_pos).magnitude > DRAG_THRESHOLD)) {
			if (!touch_drag) { wcamera.DragStart(); }
			touch_drag = true;
			// The ground under the finger stays under it.
			wcamera.Drag(wcamera.GetClosestPercent(wcamera.ScreenPointToGround(touch_pos)) - wcamera.GetClosestPercent(wcamera.ScreenPointToGround(pos)));
			touch_pos = pos;
			if (OnUserInteraction != null) { OnUserInteraction(new UserInteraction { type = UserInteractionType.SCROLL_CAM }); }
		}
		if (!UI.IsTouchEnded()) { return; }
		touch_world = false;
		if (touch_drag) {
			wcamera.DragCancel();
			return;
		}
		user_input_req.active = false;
		RaycastHit hit;
		if (Physics.Raycast(wcamera.camera.ScreenPointToRay(pos), out hit, Mathf.Infinity, wcamera.camera.cullingMask)) {
			var unit = hit.collider.GetComponentInParent<Unit>();
			var chest = hit.collider.GetComponentInParent<Chest>();
			if (unit != null) {
				unit.tap_frame = Time.frameCount;
				if (player.IsEnemyTo(unit.party)) { player.Attack(unit); }
				return;
			}
			if (chest != null) {
				chest.Interact();
				return;
			}
			if (hit.collider.isTrigger) {
				user_interaction_trigger = hit.collider;
				return;
			}
		}
		player.GoTo(wcamera.ScreenPointToGround(pos));
		if (OnUserInteraction != null) { OnUserInteraction(new UserInteraction { type = UserInteractionType.GO_POS }); }
	}

	void OnApplicationPause(bool paused) {
		if (!loaded) { return; }
		if (paused) {
			SaveLocal();
			Notify.SetupAll(time_stamp);
			GAStats.OnPause();
			NStats.OnPause();
		} else {
			int day = DailyRewards.current_day.raw;
			if (IsInTown()) { DailyRewards.Refresh(); }
			// A new day's reward shows as at the start: the daily reward offer (fresh again) runs again.
			if (DailyRewards.current_day.raw != day) { SpecialOffers.Register(conf.ValidID("@script/offer/daily_reward"), true); }
			Notify.CancelAll();
			GAStats.OnResume();
			NStats.OnResume();
			StartCoroutine(ServerSync.Run());
		}
	}

	void OnApplicationQuit() {
		if (!loaded) { return; }
		SaveLocal();
		AmpStats.EndSession();
		NStats.Destroy();
	}

	public bool IsInLocation() { return curr_loc != null; }
	public bool IsInTown() { return curr_loc != null && curr_loc.proto.id == TOWN_ID; }
	public bool IsInBattleMode() { return battle_mode; }

	public void StartBattleMode() {
		battle_mode = true;
		PlayActualMusic();
	}

	public void StartIdleMode() {
		battle_mode = false;
		PlayActualMusic();
	}

	public void PlayActualMusic() {
		if (curr_loc == null) { return; }
		var p = curr_loc.proto;
		if (p.bg_override.Length > 0) {
			Sound.PlayMusic(p.bg_override);
		} else {
			Sound.PlayMusic(battle_mode && p.bg_battle.Length > 0 ? p.bg_battle : p.bg_music);
		}
	}

	public void ForceIdleMusic() {
		if (curr_loc != null) { Sound.PlayMusic(curr_loc.proto.bg_music); }
	}

	public void ApplySoundSettings() {
		Sound.sounds_enabled = user_settings.GetBool((uint)EnumUserSetting.SOUNDS, 1);
		Sound.music_enabled = user_settings.GetBool((uint)EnumUserSetting.MUSIC, 1);
	}

	public void SetLighting(bool value) {
		lighting = value;
		if (curr_loc != null) { curr_loc.SetLighting(value); }
		for (int i = 0; i < units.Count; i++) { units[i].SetLighting(value); }
	}

	public void EnableLocationRendering(bool enable) {
		if (curr_loc != null) { curr_loc.gameObject.SetActive(enable); }
	}

	public void NewLevel(uint level) {
		player.NewLevel(level);
		UI.Open<LevelUpUI>(w => { w.level = level; });
		TrySaveLocal();
	}

	public void HighlightAbilitySlotAsRestored(Ability ab) {
		var main_ui = UI.Find<MainUI>();
		if (main_ui != null) { main_ui.RefreshAbilities(); }
	}

	public void RefreshCompletion(GameCompletionInfo info) {
		for (int i = 0; i < gates.Count; i++) { gates[i].CheckAvailability(); }
	}

	public void PlayerName2Mem() {
		pmemory.Set(new VarName("PLAYER_NAME"), player.name);
		TrySaveLocal();
	}

	public void EnsureSocnetServiceUniqueId() {
		if (socnet.IsGameServiceConnected()) { TrySaveLocal(); }
	}

	/// <summary>
	/// A location whose content is not downloaded yet asks for it first (DownloadUI), and is
	/// entered once it is.
	/// </summary>
	public void TryGoToLocation(uint loc_id, uint level = 0) {
		var to_download = Assets.GetNonCachedAssetsDLCs(conf.Get<ProtoLocation>(loc_id).prefab_deps);
		if (to_download.Count > 0) {
			UI.Open<DownloadUI>(w => { w.loc_id = loc_id; w.to_download = to_download; });
			return;
		}
		StartCoroutine(GoToLocation(loc_id, level));
	}

	/// <summary>
	/// From a level the player is asked first (ReturnToTownUI lists the loot left behind).
	/// </summary>
	public IEnumerator TryReturnToTown(bool without_asking) {
		if (curr_loc == null || IsInTown()) { yield break; }
		if (!without_asking) {
			UI.Open<ReturnToTownUI>();
			yield break;
		}
		curr_loc.LogLeave("return");
		yield return StartCoroutine(GoToLocation(TOWN_ID));
	}

	/// <summary>
	/// Leaves the current location, assembles the new one, opens the HUD and enters it; the
	/// location's own script spawns the player.
	/// </summary>
	public IEnumerator GoToLocation(uint loc_id, uint level = 0, bool restart = false) {
		if (UI.Find<LoadingUI>() == null) {
			UI.Open<LoadingUI>();
			yield return null;
		}
		UI.Close<MainUI>();
		// The map, pause and return windows the trip started from stay behind (their buttons leave them open).
		UI.CloseFloaters();
		// The town's NPC icons (its script opens them again on each entry).
		UI.Close<NPCIndicators>();
		if (restart && curr_loc != null) { level = curr_loc.level; }
		uint from_loc_id = curr_loc_id;
		if (curr_loc != null) {
			// A won level counts for its dungeon and keeps its loot; one left otherwise loses it.
			bool won = !IsInTown() && level_stats.won_with_hp > 0;
			if (won && WorldNavigator.CurrentDungeon() != null) { WorldNavigator.CurrentDungeon().CompleteLevel(); }
			if (IsInTown() || won) {
				player.CommitAndSaveItems();
			} else {
				player.OwnedItemsRollback();
			}
			PromoEvents.RemoveRegionModifiers();
			Loot.DestroyAll();
			Projectile.DestroyAll();
			Stranger.DestroyAll();
			curr_loc.Leave();
			for (int i = units.Count; i-- > 0;) {
				if (units[i] != player) { Entity.Release<Unit>(units[i]); }
			}
			units.Clear();
			for (int i = 0; i < chests.Count; i++) {
				if (chests[i] != null) { Entity.Release<Chest>(chests[i]); }
			}
			chests.Clear();
			// Asleep as the friend is: his tree rebooted and his abilities stopped, so he obeys where he wakes.
			player.Sleep();
			Assets.Unload(curr_loc.proto.prefab_deps);
			Location.Deassemble(curr_loc);
			curr_loc = null;
			// The camera's path went with the location: the next one's first path places the camera.
			wcamera.Detach();
			// The configs the location's units let go of.
			conf.PurgeMarkedToRelease();
		}
		battle_mode = false;
		level_stats.Reset();

		var proto = conf.Get<ProtoLocation>(loc_id);
		LoadingStep(L.T("Loading..."), 1f);
		// What the location still has to download shows as done / total Mb.
		load_info = new AssetsLoadInfo();
		load_info.download_size = Assets.CalcTotalDownloadSize(proto.prefab_deps);
		while (true) {
			load_error = null;
			yield return StartCoroutine(Assets.Load(this, OnLoadStatus, proto.prefab_deps));
			if (load_error == null) { break; }
			// The player is told what failed; the load starts again once the message is closed.
			DLCErrorMessage.Show(load_error);
			while (UI.Find<ErrorMessageUI>() != null) { yield return null; }
			var loading = UI.Find<LoadingUI>();
			if (loading != null) { loading.ResetTracking(); }
		}
		curr_loc = Location.Assemble(proto, level);
		// The walkable grid comes from the location's tiles.
		var tiles = curr_loc.GetComponentInChildren<TileSystem>();
		if (tiles != null) {
			RotorzGraph.Init(astar, tiles);
			grid_graph = astar.astarData.graphs[0] as GridGraph;
		}
		UI.Open<MainUI>();
		// MainUI's Start runs first, so the spawned player finds the HUD set up.
		yield return null;
		UI.Find<MainUI>().EnableChat(Settings.USE_SERVER);
		curr_loc.Enter();
		curr_loc.LogEnter();
		// A new day's reward unlocks when the player is in town; a region's promo modifiers hold
		// in its dungeons.
		if (IsInTown()) {
			DailyRewards.Refresh();
			StartCoroutine(ServerSync.MeetStrangers());
		}
		PromoEvents.ApplyRegionModifiers();
		if (WorldNavigator.CurrentDungeon() != null) { NStats.StartDungeon(curr_loc.short_name); }
		if (BOT_RUNNING) { Bot.StartLocation(PLAYER_ID, curr_loc.short_name); }
		PlayActualMusic();
		UI.Close<LoadingUI>();
		// A dungeon's level shows the dungeon's progress, then its title (StartLevelUI).
		if (WorldNavigator.FindDungeonForLocation(loc_id) != null) {
			UI.Open<ChangeLevelUI>(w => { w.from_location = from_loc_id; w.to_location = loc_id; w.may_close = true; });
		}
		TrySaveLocal();
	}

	void OnLoadStatus(Assets.LoadStatus st) {
		load_info.progress = st.status == Assets.LoadStatus.DONE ? 1f : st.download_progress;
		load_info.download_progress = st.download_progress;
		if (st.status == Assets.LoadStatus.ERROR) {
			load_error = st.error;
			var loading = UI.Find<LoadingUI>();
			if (loading != null) { loading.TrackError(DLCErrorMessage.Resolve(st.error)); }
		}
	}

	/// <summary>
	/// The loading screen's caption and the share of its bar this step fills.
	/// </summary>
	void LoadingStep(string caption, float progress) {
		var loading = UI.Find<LoadingUI>();
		if (loading != null) { loading.SetLoadingMilestone(caption, progress); }
	}

	/// <summary>
	/// Saves in town only: in a dungeon the owned items are not committed yet.
	/// </summary>
	public void TrySaveLocal() {
		if (loaded && (curr_loc == null || IsInTown())) { SaveLocal(); }
	}

	public void SaveLocal() {
		DataWorld w = data.world;
		DataCollections c = w.collections;
		c.items.Clear();
		c.inventories.Clear();
		c.regions.Clear();
		c.gates.Clear();
		c.dungeons.Clear();
		c.ts_dungeons.Clear();
		w.friend_ids.Clear();
		player.Save(ref w.player);
		w.player.last_session_stamp = GAStats.last_session_stamp;
		w.player.total_sessions = GAStats.total_sessions;
		w.player.last_dungeon = WorldNavigator.last_dungeon;
		// In town the player's items are the committed ones (an unequip there is kept).
		CommitOwnedItemsInTown();
		player.OwnedItemsCopy(w.collections.items, w.collections.inventories);
		player.chest.Save(c.items, c.inventories, EnumItemList.Storage);
		player.boosters.Save(w.collections.boosters);
		DailyRewards.Save(w.collections.items);
		LockboxRewards.Cleanup();
		LockboxRewards.Save(w.collections.items);
		pmemory.Save(w.env_vars);
		user_settings.Save(ref w.settings);
		Limits.Save(ref w.limits);
		ManaLimit.Save(ref w.mana_limit_level);
		PotionCraftRecipesList.Save(ref w.potion_craft_level);
		FriendsList.Save(ref w.friend_ids);
		Billing.Save(ref w.client_billing);
		Notify.Save(ref data.notifications);
		w.hired_friend.Clear();
		var hired = FriendCharacter.GetFriendInfo();
		if (FriendCharacter.IsHired() && hired != null) {
			var friend = new DataSomePlayer();
			friend.reset();
			friend.player.id = hired.player_id;
			friend.player.level = hired.level;
			friend.player.name = hired.name;
			friend.player.fb_id = hired.from_fb ? hired.soc_id : string.Empty;
			friend.player.vk_id = hired.from_vk ? hired.soc_id : string.Empty;
			friend.equip.AddRange(hired.eq_items);
			w.hired_friend.Add(friend);
		}
		for (int i = 0; i < regions.Count; i++) { w.collections.regions.Add(regions[i].Save()); }
		for (int i = 0; i < gates.Count; i++) { w.collections.gates.Add(gates[i].Save()); }
		for (int i = 0; i < dungeons.Count; i++) {
			var d = dungeons[i] as Dungeon;
			if (d != null) { w.collections.dungeons.Add(d.Save()); }
			var td = dungeons[i] as TreasureSearchDungeon;
			if (td != null) { w.collections.ts_dungeons.Add(td.Save()); }
		}
		data.gold_log = GoldLog.Save();
		data.client_version = Settings.VERSION;
		StateHelper.SaveToFile(data, SAVE_FILE, SAVE_SEKRET);
	}

	public IEnumerator LogRemote(string msg) {
		Log.Error("remote: " + msg);
		yield break;
	}

	/// <summary>
	/// OnApplicationQuit saves.
	/// </summary>
	public void Quit() {
		Application.Quit();
	}

	public static void CommitOwnedItemsInTown() {
		if (self.IsInTown() || self.curr_loc == null) {
			self.player.CommitAndSaveItems();
		}
	}

	public static GameObject CloneTpl(GameObject tpl) {
		return UIWindowBase.CloneTpl(tpl);
	}

	public static IEnumerator WaitForRealSeconds(float seconds) {
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end) {
			yield return null;
		}
	}

	public static void ResetGame() {
		FS.DeleteFile(SAVE_FILE);
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// The bot's run ends with a fresh save; its runner starts the next game.
	/// </summary>
	public static void BotStartsNewGame() {
		Bot.FinishGame(self.PLAYER_ID);
		ResetGame();
		Application.Quit();
	}

	/// <summary>
	/// Android's immersive full screen after a keyboard: a call into the device, none here.
	/// </summary>
	public static void AndroidMakeImmersive() {
	}

	public static void ProfileMemory() {
		Log.Info("Managed memory: " + GC.GetTotalMemory(false));
	}
}

}
