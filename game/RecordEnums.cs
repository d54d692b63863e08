// The enums that the records use. Records store them as their int value.
using System;

namespace game
{
	/// <summary>
	/// Records keep these enums as ints, so renumbering a member changes what already saved data
	/// means. Adding a member with an unused number leaves stored values reading as before.
	/// </summary>
	public enum EnumAbility
	{
		NONE = 0,
		Dodge = 1,
		LightDodge = 2,
	}

	public enum EnumAbilityBaseValue
	{
		DAMAGE = 0,
		DEFENCE = 1,
		HEALTH = 2,
		DODGE = 3,
		Armor = 4,
		DecoyHP = 5,
		Evasion = 6,
	}

	public enum EnumAbilityStatus
	{
		PREPARE = 0,
		Active = 1,
	}

	public enum EnumAffixTitleType
	{
		PREFIX = 0,
		SUFFIX = 1,
	}

	public enum EnumAnimMode
	{
		WaitUntilStateChange = 0,
		ONCE = 1,
		DontWait = 2,
	}

	public enum EnumAttackElement
	{
		none = 0,
		attack = 1,
	}

	public enum EnumClipSource
	{
		SELF = 0,
		GLOB = 1,
		World = 2,
		/// <summary>
		/// Self is a second name for SELF, so both read 0 from a record; Enum.ToString on 0 may
		/// give either name.
		/// </summary>
		Self = SELF,
	}

	public enum EnumCompareOp
	{
		/// <summary>
		/// These six are in the same order as the comparison opcodes of EnumEvalOpcode, which sit 9
		/// higher: LT is 2 here and 11 there.
		/// </summary>
		EQ = 0,
		NE = 1,
		LT = 2,
		LE = 3,
		GT = 4,
		GE = 5,
	}

	public enum EnumDailyRewardFilter
	{
		NONE = 0,
		RANDOM = 1,
		PLAYER = 2,
	}

	public enum EnumDefenceElement
	{
		none = 0,
		defence = 1,
	}

	public enum EnumEquipmentCategory
	{
		NONE = 0,
		ALL = 1,
		MAIN = 2,
		bow = 3,
		weapon = 4,
		crossbow = 5,
		gun = 6,
		staff = 7,
		missile = 8,
		hand_2h = 9,
		hand_1h_maingauche = 10,
		arrow = 11,
		Ability = 12,
		ABILITY_1 = 13,
		/// <summary>
		/// ABILITY is an alias for Ability (12) and takes no number of its own. Bow and Staff below
		/// likewise reuse 3 and 7, so the distinct values run from 0 to 44 with none skipped.
		/// </summary>
		ABILITY = Ability,
		MELEE_WEAPON = 14,
		RANGED_WEAPON = 15,
		MAGIC_WEAPON = 16,
		Archer = 17,
		Mage = 18,
		ARMOR = 19,
		potion = 20,
		quarrel = 21,
		ammo = 22,
		ICON_1 = 23,
		ICON_2 = 24,
		ICON_3 = 25,
		TWO_HANDED = 26,
		Bow = bow,
		Staff = staff,
		HEAD = 27,
		TOY = 28,
		CHEST = 29,
		FEET = 30,
		HAND = 31,
		COSTUME = 32,
		ANY = 33,
		BRACERS = 34,
		MELEE = 35,
		RANGED = 36,
		MAGIC = 37,
		GemRed = 38,
		GemBlue = 39,
		GemYellow = 40,
		augmentation_weapon_sword = 41,
		augmentation_weapon_staff = 42,
		augmentation_weapon_bow = 43,
		Shield = 44,
	}

	public enum EnumEquipmentSlot
	{
		none = 0,
		/// <summary>
		/// All three spellings of none share 0; no other slot value has more than one name.
		/// </summary>
		NONE = none,
		None = none,
		Costume = 1,
		Weapon = 2,
		Untradeable = 3,
		OBSOLETE = 4,
		Head = 5,
	}

	// EvalSystem's stack machine: operands push, the others pop theirs and push the result.
	public enum EnumEvalOpcode
	{
		PUSH_NUM = 0,
		PUSH_STR = 1,
		PUSH_VAR = 2,
		PUSH_GVAR = 3,
		ADD = 4,
		SUB = 5,
		MUL = 6,
		DIV = 7,
		NEG = 8,
		/// <summary>
		/// EQ to GE mirror EnumCompareOp in order, each 9 higher: GE is 5 there and 14 here.
		/// </summary>
		EQ = 9,
		NE = 10,
		LT = 11,
		LE = 12,
		GT = 13,
		GE = 14,
		AND = 15,
		OR = 16,
		NOT = 17,
		RANDOM = 18,
	}

	public enum EnumFTextStyle
	{
		HIT = 0,
		INFO = 1,
		PLAYER_RES = 2,
		CRIT = 3,
		REGULAR = 4,
		NEGATIVE = 5,
	}

	public enum EnumGroundType
	{
		LAND = 0,
	}

	// 0 is a melee hit, 1 a ranged one (CombatUnit.IsHitDodged).
	public enum EnumHit
	{
		MELEE = 0,
		RANGED = 1,
		PURE = 2,
		DAMAGE = 3,
		ATTACK = 4,
	}

	public enum EnumInventoryValue
	{
		VALUE = 0,
		RATING = 1,
		NUMBER_OF_ARMOR_ITEMS = 2,
		NUMBER_OF_GEM_ITEMS = 3,
		SELL_VALUE_ITEM_PROTOS = 4,
		SELL_VALUE_STOCKS = 5,
		NUMBER_OF_TOTAL_SLOTS = 6,
		NUMBER_OF_EMPTY_SLOTS = 7,
		NUMBER_OF_USED_SLOTS = 8,
	}

	public enum EnumItemList
	{
		CRAFTING = 0,
		Generated = 1,
		Storage = 2,
		Gems = 3,
		Inventory = 4,
		/// <summary>
		/// INVENTORY repeats Inventory (4); further down, ABILITY_UPGRADE repeats 10, distillation
		/// 26, SMITH 29 and Equipment 22.
		/// </summary>
		INVENTORY = Inventory,
		ability_melee = 5,
		ability_archer = 6,
		Evolution = 7,
		potion_crafting_jobs = 8,
		BAG = 9,
		ability_upgrade = 10,
		daily_reward = 11,
		potion_crafting_upgrade = 12,
		CRAFT = 13,
		ABILITY_UPGRADE = ability_upgrade,
		MANA_DRAIN = 14,
		LOOTBOX_REWARD = 15,
		EQUIP_GEM_1 = 16,
		EQUIP_GEM_2 = 17,
		EQUIP_GEM_3 = 18,
		CHARACHTER_ABILITIES = 19,
		CHARACHTER_ABILITIES_RANGED = 20,
		CHARACHTER_ABILITIES_MAGIC = 21,
		equipment = 22,
		ability = 23,
		gemstone = 24,
		workshop = 25,
		craft_dismantle = 26,
		resource_mana = 27,
		/// <summary>
		/// distillation shares 26 with craft_dismantle, so a stored 26 matches both names. No
		/// member has 28 or 30, so those ints fall outside the named values.
		/// </summary>
		distillation = craft_dismantle,
		upgrade = 29,
		SMITH = upgrade,
		POTION = 31,
		UNIT_MELEE_ABILITIES = 32,
		UNIT_RANGED_ABILITIES = 33,
		UNIT_MAGIC_ABILITIES = 34,
		EMPTY = 35,
		GEAR = 36,
		QUEST = 37,
		QUEST_INVEST = 38,
		NEW = 39,
		UPGRADE_SLOT_2 = 40,
		Equipment = equipment,
	}

	// In rising order: CraftRecipe compares qualities with >.
	public enum EnumItemQuality
	{
		/// <summary>
		/// The aliases Common, violet, orange and red reuse 0, 4, 5 and 6, so comparisons treat
		/// them as COMMON, EPIC, HEROIC and SPECIAL. For example, orange &gt; EPIC holds because 5
		/// &gt; 4.
		/// </summary>
		COMMON = 0,
		Common = COMMON,
		UNCOMMON = 1,
		MAGIC = 2,
		RARE = 3,
		EPIC = 4,
		violet = EPIC,
		HEROIC = 5,
		orange = HEROIC,
		SPECIAL = 6,
		red = SPECIAL,
	}

	public enum EnumItemType
	{
		NONE = 0,
		None = NONE,
	}

	public enum EnumLanguage
	{
		EN = 0,
		RU = 1,
		/// <summary>
		/// ru is another name for RU, so both are stored as 1.
		/// </summary>
		ru = RU,
	}

	public enum EnumLevelRelativeDifficulty
	{
		NONE = 0,
		AVERAGE = 1,
		VERY_EASY = 2,
		EASY = 3,
		NORMAL = 4,
		HARD = 5,
		VERY_HARD = 6,
	}

	public enum EnumLimit
	{
		dummy = 0,
		HireFriend = 1,
		SpecialOfferFresh = 2,
		OpenedFriendWindow = 3,
		LOGIN8 = 4,
		SHOP_LOCKBOX_REWARD_ID = 5,
		LOCKBOX_ITEM = 6,
		HIRE_ATTEMPT = 7,
		FRIEND_KIA = 8,
	}

	public enum EnumModifier
	{
		NONE = 0,
		EM_ARMOR_TWEAK = 1,
		EM_ARMOR_ADD = 2,
		attack_boost = 3,
		attack_percent = 4,
		magic_attack_boost = 5,
		magic_attack_percent = 6,
		heal_attack_boost = 7,
		heal_attack_percent = 8,
		override_dps = 9,
		weapon_atk_speed = 10,
		armor_value = 11,
		block_percent_delta = 12,
		EM_DAMAGE_ADD = 13,
		EM_MELEE_DAMAGE_ADD = 14,
		EM_MAGIC_DAMAGE_ADD = 15,
		EM_RANGED_DAMAGE_ADD = 16,
		EM_DAMAGE_TWEAK = 17,
		EM_MELEE_DAMAGE_TWEAK = 18,
		EM_MAGIC_DAMAGE_TWEAK = 19,
		EM_RANGED_DAMAGE_TWEAK = 20,
		EM_CRIT_DAMAGE_TWEAK = 21,
		EM_COOLDOWN_TWEAK = 22,
		hp_boost = 23,
		hp_percent = 24,
		phys_attack_boost = 25,
		phys_attack_percent = 26,
		aps_percent = 27,
		armor_boost = 28,
		armor_percent = 29,
		damage_absorb = 30,
		evasion_boost = 31,
		dodge_chance = 32,
		dodge_melee_chance = 33,
		dodge_ranged_chance = 34,
		crit_chance = 35,
		crit_percent = 36,
		crit_receive_chance = 37,
		crit_receive_percent = 38,
		damage_received_percent = 39,
		movement_speed_percent = 40,
		stun_duration_percent = 41,
		bad_effect_resistance_boost = 42,
		cooldown_reduction_percent = 43,
		miss_chance = 44,
		xp_boost = 45,
		xp_percent = 46,
		gold_percent = 47,
		potion_discount_percent = 48,
		craft_discount_percent = 49,
		upgrade_discount_percent = 50,
		/// <summary>
		/// UNDEFINED equals NONE (0), so an unset modifier field and an explicit NONE read the
		/// same.
		/// </summary>
		UNDEFINED = NONE,
	}

	public enum EnumNavTag
	{
		LAND = 0,
		NonDestSpawn = 1,
		OFF_SCREEN = 2,
		NearDestSpawn = 3,
		UNIT = 4,
		ModeAllCollisions = 5,
	}

	public enum EnumNotificationType
	{
		UNKNOWN = 0,
	}

	public enum EnumOfferTimeFormat
	{
		RAW_STRING = 0,
	}

	// Bit flags: a party group is a mask of parties. ALLY and ENEMY are relative to a unit (Combat.ResolveParty).
	[Flags]
	public enum EnumParty
	{
		/// <summary>
		/// NONE is 0, so a test like (mask &amp; NONE) != 0 is never true and HasFlag(NONE) is
		/// always true; compare against NONE itself to find an empty mask.
		/// </summary>
		NONE = 0,
		None = NONE,
		PLAYER = 1,
		/// <summary>
		/// Each alias shares its target's bit: SELF is 1; Monster, EVIL and enemies are 2; FRIEND
		/// is 8; and Chest is 32.
		/// </summary>
		SELF = PLAYER,
		OPPONENT = 2,
		Monster = OPPONENT,
		EVIL = OPPONENT,
		enemies = OPPONENT,
		OPPONENT_ALLY = 4,
		PLAYER_ALLY = 8,
		FRIEND = PLAYER_ALLY,
		NEUTRAL = 16,
		ITEM = 32,
		Chest = ITEM,
		STRANGER = 64,
		/// <summary>
		/// GROUP_ANY ORs the seven single-bit parties from 1 to 64 into 127; for example, PLAYER |
		/// OPPONENT is 3, which lies inside it.
		/// </summary>
		GROUP_ANY = PLAYER | OPPONENT | OPPONENT_ALLY | PLAYER_ALLY | NEUTRAL | ITEM | STRANGER,
		/// <summary>
		/// ALLY (128) and ENEMY (256) lie above GROUP_ANY, so mask &amp; GROUP_ANY clears them.
		/// </summary>
		ALLY = 128,
		QUERY_ALLIES = ALLY,
		ENEMY = 256,
		QUERY_ENEMIES = ENEMY,
	}

	public enum EnumPlatform
	{
		NONE = 0,
		ANDROID = 1,
		iPHONE = 2,
	}

	public enum EnumPositionType
	{
		CURRENT = 0,
		BoneOnFrontUI = 1,
		BoneGlobalUI = 2,
		ViewportB = 3,
		NotSet = 4,
		ABSOLUTE = 5,
		LOCAL = 6,
		VAR = 7,
		OBJECT = 8,
		BONE = 9,
		PLAYER = 10,
		TARGET = 11,
	}

	public enum EnumPotionCost
	{
		BREW = 0,
		BOOST = 1,
	}

	public enum EnumProjectileCollideMode
	{
		ANYTHING = 0,
		ONLY_TARGET = 1,
		DEST = 2,
		OBJ = 3,
	}

	public enum EnumRotationType
	{
		NONE = 0,
		CURRENT = 1,
		VAR = 2,
		OBJECT = 3,
		PLAYER = 4,
	}

	// RpcError.isOk tests NONE with the field at its default, and a reset response holds SUCCESS.
	public enum EnumRpcError
	{
		SUCCESS = 0,
		/// <summary>
		/// Only E_CANCELLED (1) and E_NETWORK (2) differ from the success value.
		/// </summary>
		NONE = SUCCESS,
		E_CANCELLED = 1,
		E_NETWORK = 2,
	}

	public enum EnumScriptState
	{
		NONE = 0,
		DONE = 1,
		DISABLED = 2,
		Scatter = 3,
		OverrideRunning = 4,
		Attack = 5,
		ES_SLEEPING = 6,
		Active = 7,
		/// <summary>
		/// None here and ACTIVE further on repeat 0 and 7, so the states take 33 distinct values, 0
		/// to 32, with none skipped.
		/// </summary>
		None = NONE,
		SPAWNED = 8,
		DISABLED_PERM = 9,
		PAUSED = 10,
		OVERWRITING = 11,
		SPAWNING = 12,
		NORMAL = 13,
		INCAPACITATED = 14,
		GRABBED = 15,
		EXIT = 16,
		CUSTOM = 17,
		ACTIVE = Active,
		Spawn = 18,
		Activation = 19,
		Deactivation = 20,
		Death = 21,
		ES_INITIAL = 22,
		ES_ESCAPING = 23,
		OverrideFinished = 24,
		RUNESTONE_CHARGING = 25,
		STEALED = 26,
		IDLE = 27,
		SLEEP = 28,
		NON_BATTLE_MODE = 29,
		RUNESTONE_CHARGE_READY = 30,
		PATROL = 31,
		GO_HOME = 32,
	}

	public enum EnumSocketType
	{
		NONE = 0,
		None = NONE,
	}

	public enum EnumSpawnZone
	{
		none = 0,
		NONE = none,
		/// <summary>
		/// There are three names for 0 and no other value, so any nonzero stored int has no name.
		/// </summary>
		nothing = none,
	}

	/// <summary>
	/// This enum has no named members: a stored int casts to it unchanged, and since even the
	/// default 0 has no name, ToString gives the number.
	/// </summary>
	public enum EnumStatsProvider
	{
	}

	public enum EnumStatusEffect
	{
		NONE = 0,
		BLEEDING = 1,
	}

	public enum EnumStatusEffectKind
	{
		STATUS_EFFECT = 0,
		STATE = 1,
		STAT_MODIFIER = 2,
		DAMAGE_OVER_TIME = 3,
		MODIFIER = 4,
	}

	public enum EnumTag
	{
		NONE = 0,
	}

	public enum EnumTargetType
	{
		NONE = 0,
		SELF = 1,
		PLAYER = 2,
		VAR = 3,
		PATH = 4,
		TARGET = 5,
		LAST_HITTER = 6,
	}

	public enum EnumTranslate
	{
		FWD_DIST = 0,
		Forward = 1,
		XZ = 2,
		YZ = 3,
	}

	public enum EnumWallType
	{
		NEWS = 0,
	}

	/// <summary>
	/// The three weapon classes, 1 to 3 (a stranger's class is drawn as Random.Range(1, 4)), each
	/// under the names its callers use: the attack type, the stranger makers' and the debug equip.
	/// </summary>
	public enum EnumWeaponType
	{
		NONE = 0,
		/// <summary>
		/// Every alias below maps to NONE or to one of these three; for example, UNIT_WEAPON_PSI,
		/// WAND and stuff are all 3.
		/// </summary>
		MELEE = 1,
		Range = 2,
		Magic = 3,
		UNIT_WEAPON_MELEE = MELEE,
		UNIT_WEAPON_ARCHER = Range,
		UNIT_WEAPON_PSI = Magic,
		ONE_HAND = MELEE,
		BOW = Range,
		WAND = Magic,
		sword_1h = MELEE,
		bow = BOW,
		stuff = Magic,
		Melee = MELEE,
		None = NONE,
	}
}
