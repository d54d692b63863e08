namespace game {
	/// <summary>
	/// How the world camera moves. Each meaning has one value; the other spellings are aliases.
	/// </summary>
	public enum EnumCameraTrackingMode {
		Invalid = 0,
		FOLLOW = 1,
		FollowPlayer = FOLLOW,
		TRACK_PLAYER = FOLLOW,
		PAN = 2,
		Manual = PAN,
		ScrollToPlayer = 3,
		// the path camera a drag or a focus moves (WorldCamera's LateUpdate scrolls it as Manual)
		MOVE_BY_PATH = Manual,
	}

	/// <summary>
	/// What a currency change was for, logged with each spend or reward.
	/// </summary>
	public enum EnumEventContext {
		ANY = 0,
		BUY_GOLD_ONTHEFLY = 1,
		BUY_LOCKBOX = 2,
		CRAFTING = 3,
		DUNGEON_LEVEL = 4,
		INVENTORY_EXPAND = 5,
		ExpandInventory = INVENTORY_EXPAND,
		FRIEND_HIRE = 6,
		GOLD_REWARD = 7,
		INVENTORY_UPGRADE = 8,
		JOB_UPGRADE = 9,
		LOCKBOX_REOPEN = 10,
		MANA_DRAIN = 11,
		MANA_DRAIN_BOOST = 12,
		MANA_UPGRADE = 13,
		SHOP_BUY = 14,
		SHOP_SELL = 15,
		STORAGE_UPGRADE = 16,
		TREASURE_SEARCH_TUTORIAL = 17,
		UPGRADE_BAG = 18,
		UPGRADE_BUY_MANA = 19,
		UPGRADE_BUY_RESOURCE = 20,
	}

	/// <summary>
	/// Tags of navigation graph nodes.
	/// </summary>
	public enum EnumGraphTag {
		WALKABLE = 0,
		NONWALKABLE = 1,
	}

	/// <summary>
	/// Names of the on-screen spawn zones: an arena child with one of these names is a zone.
	/// </summary>
	public enum EnumSpawnZoneOnScreen {
		on_screen_1 = 1,
		on_screen_2 = 2,
		on_screen_3 = 3,
		on_screen_4 = 4,
	}

	/// <summary>
	/// Stock items by their config id, Configs.ID("@stock/&lt;name&gt;"): gem 9211505, paid gem
	/// 51128752, gold 108683766, mana 5847011, tickets 163817670, mana_rating_icon 194159662. The
	/// spellings of one stock share its id.
	/// </summary>
	public enum EnumStock : uint {
		GEM = 9211505u,
		CRYSTALS = GEM,
		Diamond = GEM,
		RUBY = GEM,
		CCASH = GEM,
		MONEY = GEM,
		students = GEM,
		Null = GEM,
		PAID_GEM = 51128752u,
		GOLD = 108683766u,
		gold = GOLD,
		EARTH = GOLD,
		MANA = 5847011u,
		resource_mana = MANA,
		tickets = 163817670u,
		mana_rating_icon = 194159662u,
	}

	/// <summary>
	/// Town activities; bit values, since promo events match them against a mask.
	/// </summary>
	public enum EnumTownActivity {
		DUNGEON = 1,
		HEAL = 2,
		ALTAR = 4,
		LABORATORY = 8,
		HIRE_HERO = 16,
		MANA_DRAIN = 32,
	}

	/// <summary>
	/// Keys of the player's on/off settings.
	/// </summary>
	public enum EnumUserSetting {
		SOUNDS = 1,
		MUSIC = 2,
	}

	/// <summary>
	/// Outcome of a save-file operation.
	/// </summary>
	public enum StateError {
		OK = 0,
		NO_FILE = 1,
		DATA_ERR = 2,
		IO_ERR = 3,
		IO_ERR_DISK_FULL = 4,
	}
}
