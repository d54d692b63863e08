/*
 * Turns a Unit into the player's character. It adds profile data that Load and Save copy to and
 * from DataPlayer, a display name with a floating label, experience, three CraftProduction
 * components, a potion production component and a chest. Attack, GoTo and UseAbility wrap input in
 * an ActionTarget and hand it to NewTarget. NewTarget compares it with GetCurrentTarget and then
 * runs it, runs it as a background ability, drops it or queues it in a one-slot queue. NextTarget
 * drains that slot and is given to abilities.Use as its callback. Inventory events feed resource
 * statistics. OwnedItemsSave snapshots items into lists that OwnedItemsAddStock adjusts and
 * OwnedItemsRollback restores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Crosstales.BadWord;

namespace game {

public class Character : Unit {
  public bool force_is_bot = false;
  /// <summary>
  /// These ObscuredUInt fields are filled by Load and written back by Save, and are cast to uint
  /// wherever a plain value is needed.
  /// </summary>
  public ObscuredUInt id = 0U;
  public ObscuredUInt reg_time = 0U;
  public ObscuredUInt login_time = 0U;
  public ObscuredUInt options = 0U;
  public string version = string.Empty;
  /// <summary>
  /// Holds the stored form of the name: backslash-free, cut to NAME_MAX_LENGTH characters, then
  /// passed through EncodeNonAsciiCharacters. Save writes this form, not the filtered display name.
  /// </summary>
  public string name_ = string.Empty;
  /// <summary>
  /// The limit counts characters before encoding, so the encoded name_ can end up longer than 14
  /// characters.
  /// </summary>
  public readonly static int NAME_MAX_LENGTH = 14;
  private string fb_id_ = string.Empty;
  private string vk_id_ = string.Empty;
  public static readonly float PAIN_HP_PERCENT = 25f / 100f;
  /// <summary>
  /// Minimum number of seconds between gamepad path recomputations in UpdateGamepadAxes, so at most
  /// about ten per second.
  /// </summary>
  private readonly static float GOAL_POS_TIME_THRESHOLD = 0.1f;

  /// <summary>
  /// Item proto ids. Paid gems are kept as a separate item, and consuming gems draws the paid part
  /// down first, as OnInventoryChange shows.
  /// </summary>
  private const uint GEM_ID = 9211505u;
  private const uint PAID_GEM_ID = 51128752u;

  public static ProtoUnit conf_ = null;
  /// <summary>
  /// Loads the unit config on first read and caches it in the static conf_; setting conf_ to null
  /// makes the next read load it again.
  /// </summary>
  public static ProtoUnit conf {
      get {
        if (Character.conf_ == null) {
          Character.conf_ = G.conf.Get<ProtoUnit>("@unit/character");
        }
        return Character.conf_;
      }
  }

  private string unescaped_name_;
  public string name {
      get {
        // The display name is built once per assignment: name_ is unescaped and bad words are
        // masked. The setter clears this cache.
        if (unescaped_name_ == null) {
          unescaped_name_ = Crosstales.BadWord.MultiManager.ReplaceAll(UIExtensions.Unescape(name_), ManagerMask.BadWord, new string[0]);
        }
        return unescaped_name_;
      }
      set {
        unescaped_name_ = null;
        // Strips backslashes before truncating and encoding, so backslashes in the input never
        // reach name_ or the later Unescape calls.
        name_ = value.Replace("\\", string.Empty);
        int size = Math.Min(name_.Length, Character.NAME_MAX_LENGTH);
        // Empty input, or input made only of backslashes, falls back to the localized default
        // name, which gets the same 14-character cut.
        if (size == 0) {
          name_ = Character.DEFAULT_NAME;
          size = Math.Min(name_.Length, Character.NAME_MAX_LENGTH);
        }
        // Truncates before encoding. A 20-character input keeps its first 14 characters, and only
        // those are encoded.
        name_ = NameUI.EncodeNonAsciiCharacters(name_.Substring(0, size));
        if (this.nick_name_label != null) {
          string new_name = UIExtensions.Unescape(name_);
          // The label shows only the first word, so "Red Fox" is shown as "Red".
          int start = new_name.IndexOf(" ");
          if (start != -1) { new_name = new_name.Substring(0, start); }
          this.nick_name_label.FindChild("txt_name").GetComponent<UILabel>().text = new_name;
        }
      }
  }

  private static string def_name = null;
  public static string DEFAULT_NAME {
      get {
        // Localized once and cached, so a later language switch does not change this value.
        if (Character.def_name == null) {
          Character.def_name = L.T("Player");
        }
        return Character.def_name;
      }
  }

  public XP xp { get; private set; }
  public PotionProduction potion_prod { get; private set; }
  public CraftProduction craft_prod { get; private set; }
  public CraftProduction ability_upgrade_prod { get; private set; }
  public CraftProduction mana_drain_prod { get; private set; }
  public GameObject nick_name_label { get; private set; }
  public Inventory chest { get; private set; }

  public string fb_id {
      get { return this.fb_id_; }
      set {
        // Null is ignored, so a DataPlayer without a social id keeps whatever value was already
        // set.
        if (value == null) { return; }
        this.fb_id_ = value;
      }
  }

  public string vk_id {
      get { return this.vk_id_; }
      set {
        if (value == null) { return; }
        this.vk_id_ = value;
      }
  }

  public string soc_id {
      // Prefers fb_id and returns vk_id when fb_id is empty. The result can still be empty when
      // neither id is set.
      get { return string.IsNullOrEmpty(this.fb_id) ? this.vk_id : this.fb_id; }
  }
  VFX target_vfx = null;

  Vector3 gamepad_axes_vec = Vector3.zero;

  float  last_update_goal_pos = 0;
  
  /// <summary>
  /// Stores the stick vector for UpdateGamepadAxes. A non-zero stick outside battle mode moves the
  /// camera from FOLLOW to PAN, and releasing the stick returns PAN to FOLLOW. Other camera modes
  /// are left alone, and without a world camera only the vector is stored.
  /// </summary>
  public void SetGamepadAxesVec(Vector3 vec) {
    gamepad_axes_vec = vec;
    var wcam = G.self.wcamera;
    if (wcam == null) { return; }
    if (gamepad_axes_vec != Vector3.zero &&
      !G.self.IsInBattleMode() &&
      wcam.mode == EnumCameraTrackingMode.FOLLOW) {
      wcam.mode = EnumCameraTrackingMode.PAN;
    }
    if (gamepad_axes_vec == Vector3.zero && wcam.mode == EnumCameraTrackingMode.PAN) {
      wcam.mode = EnumCameraTrackingMode.FOLLOW;
    }
  }

  /// <summary>
  /// Hides Unit.Init, so it runs only when called through a Character reference. Components are
  /// reused from the pool, which is why the handler below is unsubscribed before it is subscribed.
  /// </summary>
  public new void Init(ProtoUnit _proto) {
    base.Init(_proto);
    {
      xp = this.ReuseComponent<XP>();
      combat.is_fixed_hp = false;
      combat.is_fixed_effect_resistance = false;

      potion_prod = ReuseComponent<PotionProduction>();

      craft_prod = ReuseComponent<CraftProduction>();
      craft_prod.Init(EnumItemList.CRAFT, 3);

      ability_upgrade_prod = ReuseComponent<CraftProduction>();
      ability_upgrade_prod.Init(EnumItemList.ABILITY_UPGRADE, 3);

      mana_drain_prod = ReuseComponent<CraftProduction>();
      mana_drain_prod.Init(EnumItemList.MANA_DRAIN, 3, EnumItemList.UPGRADE_SLOT_2);

      chest = ReuseComponent<Inventory>();
      chest.Init(5, 35, 5, "@config/inventory_upgrade/chest");

      if (health_bar != null) {
        health_bar.SetActive(false);
      }

      // The name label is a reused object. AddComponentOnce keeps a second panel from piling up,
      // and the label stays hidden here.
      nick_name_label = Entity.ReuseGameObject(Assets.R("player_name"));

      var nick_name_panel = nick_name_label.AddComponentOnce<UIPanel>();
      nick_name_panel.depth = UI.INITIAL_DEPTH - 1;

      UI.ChangeParent(nick_name_label, UI.location_layer);
      nick_name_label.SetActive(false);

      // Removing before adding keeps exactly one subscription when a pooled Character is
      // initialised again.
      inventory.OnChange -= OnInventoryChange;
      inventory.OnChange += OnInventoryChange;
    }
  }

  /// <summary>
  /// Load needs the XP component that Init(proto) creates. MaxHP runs after Load so HP fills to the
  /// maximum for the loaded level.
  /// </summary>
  public void Init(ProtoUnit proto, DataPlayer data) {
    Init(proto);
    {
      Load(data);
      combat.MaxHP();
    }
  }

  /// <summary>
  /// ADDED and STACKED events are logged only for the player's own character and only when the
  /// event asks for tracking. CONSUME of regular gems is split into paid and free parts.
  /// UPGRADE_SLOTS is logged without the player check.
  /// </summary>
  void OnInventoryChange(InventoryEvent e) {
    if (e.type == InventoryEventType.ADDED && this == G.self.player) {
      if (e.with_tracking) {
        TrackAddedItem(e.item.proto_id, e.amount);
      }
    } else if (e.type == InventoryEventType.STACKED && this == G.self.player) {
      if (e.with_tracking) {
        TrackAddedItem(e.item.proto_id, e.amount);
      }
    } else if (e.type == InventoryEventType.CONSUME && this == G.self.player) {
      InventoryItem item = e.item;
      if (item.proto_id == GEM_ID) {
        uint paid_gems = inventory.GetPaidGems();
        // Paid gems are used first. Spending 30 gems while holding 10 paid ones consumes 10 paid
        // gems and logs PAID_GEM -10 and GEM -20.
        uint consume_paid_gems = Math.Min((uint)item.amount, paid_gems);
        InventoryItem consume_item = InventoryItem.Make(PAID_GEM_ID, consume_paid_gems);
        inventory.ConsumeItem(consume_item);
        uint consume_gems = (uint)(item.amount - consume_paid_gems);
        NStats.LogResource(EnumStock.PAID_GEM, -(int)consume_paid_gems);
        NStats.LogResource(EnumStock.GEM, -(int)consume_gems);
      } else if (item.proto_id != PAID_GEM_ID) {
        NStats.LogResource(item.proto_id, -item.amount);
      }
    } else if (e.type == InventoryEventType.UPGRADE_SLOTS) {
      if (inventory == G.self.player.chest) {
        AmpStats.Event("/storage/buy_upgrade");
      } else {
        AmpStats.Event("/inventory/buy_upgrade");
      }
    }
  }

  /// <summary>
  /// A paid gem purchase logs the paid stock up and the gem stock down by the same amount, and adds
  /// the amount to both stock entries of the saved snapshot. Buying 50 logs +50 and -50 and adds 50
  /// to each entry.
  /// </summary>
  void TrackAddedItem(uint proto_id, int amount) {
    bool is_paid_gems = proto_id == PAID_GEM_ID;
    if (is_paid_gems) {
      NStats.LogResource(EnumStock.PAID_GEM, amount);
      NStats.LogResource(EnumStock.GEM, 0 - amount);
      OwnedItemsAddStock(PAID_GEM_ID, amount);
      OwnedItemsAddStock(GEM_ID, amount);
    } else {
      NStats.LogResource(proto_id, amount);
    }
  }

  /// <summary>
  /// Returns the extra components and the label to their pools and empties the item snapshot, so a
  /// reused Character starts without saved items.
  /// </summary>
  public override void OnRelease() {
    base.OnRelease();
    if (nick_name_label != null) {
      ReleaseGameObject(nick_name_label);
      nick_name_label = null;
    }
    EntityComponent.Release<XP>(xp);
    EntityComponent.Release<PotionProduction>(potion_prod);
    EntityComponent.Release<CraftProduction>(craft_prod);
    EntityComponent.Release<CraftProduction>(ability_upgrade_prod);
    EntityComponent.Release<CraftProduction>(mana_drain_prod);
    EntityComponent.Release<Inventory>(chest);

    saved_items.Clear();
    saved_inventories.Clear();
  }

  /// <summary>
  /// login_time is always stamped with the current time. A zero reg_time is treated as a new
  /// registration and also set to now.
  /// </summary>
  public void Load(DataPlayer data) {
    this.id = data.id;
    this.fb_id = data.fb_id;
    this.vk_id = data.vk_id;
    this.login_time = (uint)G.time_stamp;
    this.reg_time = data.reg_time;
    if ((uint)reg_time == 0U) {
      this.reg_time = (uint)G.time_stamp;
    }
    this.options = data.options;
    this.version = data.version;

    if (data.name == null || data.name.Length == 0) {
      this.name = Character.DEFAULT_NAME;
    } else {
      // Any exception from unescaping or from the name setter falls back to the default name.
      try {
        this.name = UIExtensions.Unescape(data.name);
      } catch (Exception) {
        this.name = Character.DEFAULT_NAME;
      }
    }

    // Switches language only if none has been switched yet and the stored value is a defined
    // EnumLanguage.
    if (!L.IsLanguageSwitched() && Enum.IsDefined(typeof(EnumLanguage), (int)data.lang)) {
      L.SwitchLanguage((EnumLanguage)data.lang);
    }

    // A positive xp_new wins over the older xp field. Save always writes xp as 0 and the current
    // value to xp_new.
    if (data.xp_new > 0) {
      xp.Init(data.level, data.xp_new);
    } else {
      xp.Init(data.level, data.xp);
    }

    combat.SetXpLevel((uint)xp.level);
  }

  /// <summary>
  /// Writes name_ in its encoded form; Load unescapes it before the setter encodes it again.
  /// </summary>
  public void Save(ref DataPlayer data) {
    data.id = id;
    data.reg_time = reg_time;
    data.options = options;
    data.version = version;
    data.level = (uint)xp.level;
    data.name = name_;
    data.fb_id = this.fb_id;
    data.vk_id = this.vk_id;
    data.rating = this.TotalRating();
    data.login_time = (uint)login_time;
    data.lang = (uint)L.language;
    data.xp = 0U;
    data.xp_new = xp.current;
    data.bill_table_id = Billing.GetConfig().id;
  }

  /// <summary>
  /// Uses xp.level, not the level argument, then refills HP to the new maximum.
  /// </summary>
  public void NewLevel(uint level) {
    combat.SetXpLevel((uint)xp.level);
    combat.MaxHP();
  }

  /// <summary>
  /// Reverses Sleep: AI idle, object and colliders active, party SELF, full HP, and combat
  /// registered again. The target ring is recreated lazily by UpdateTargetVFX.
  /// </summary>
  public void Wakeup() {
    ai.state = EnumScriptState.IDLE;
    gameObject.SetActive(true);

    if (health_bar != null) {
      health_bar.SetActive(true);
    }

    controller.enabled = true;
    sel_capsule.enabled = true;
    col_capsule.enabled = true;
    this.party = EnumParty.SELF;

    ResetIsStuck();
    combat.MaxHP();
    combat.Register();
    combat.Refresh();
  }

  /// <summary>
  /// Stops abilities and the AI before disabling the object. The target ring is removed, so it is
  /// rebuilt on the next Update after Wakeup.
  /// </summary>
  public void Sleep() {
    StopAbilities();
    ResetHoldAbilities();
    RebootBrain();
    combat.Sleep();
    ResetFlags();
    Interrupt();
    ai.state = EnumScriptState.SLEEP;
    nav_guo.RemoveGUO();
    RemoveTargetVFX();
    gameObject.SetActive(false);

    if (health_bar != null) {
      health_bar.SetActive(false);
    }
  }

  /// <summary>
  /// Rebuilds combat for the current level and proto max health, refreshes it, fills HP, and clears
  /// every ability cooldown to 0 ms.
  /// </summary>
  public void Revive() {
    combat.Init((uint)xp.level, proto.max_health, CalcCombatRadius());
    combat.Refresh();
    combat.MaxHP();
    controller.enabled = true;
    sel_capsule.enabled = true;
    col_capsule.enabled = true;
    this.party = EnumParty.SELF;

    SetAbilityCooldowns(0);

    Sound.Play(this.gameObject, "revive");
  }

  /// <summary>
  /// Passes force_ms unchanged to SetCooldown for every ability slot; Revive passes 0.
  /// </summary>
  public void SetAbilityCooldowns(int force_ms = -1) {
    for (int i = 0; i < abilities.Count; i++) {
      abilities.SetCooldown(abilities.At(i), force_ms);
    }
  }

  public void Update() {
    base.Update();
    UpdateTargetVFX();
    UpdateGamepadAxes();
  }

  /// <summary>
  /// Runs only while the stick is held. The goal is the position plus the stick vector, and a path
  /// is started only if that point is at least partly inside camera bounds sized by this
  /// character's screen rectangle.
  /// </summary>
  void UpdateGamepadAxes() {
    if (gamepad_axes_vec != Vector3.zero) {
      if (Time.time - last_update_goal_pos > GOAL_POS_TIME_THRESHOLD) {
        last_update_goal_pos = Time.time;
        Vector3 axes_vec = this.transform.position + gamepad_axes_vec;
        Vector2 bounds = G.self.wcamera.GetScreenRect(GetBounds()).size;
        if (G.self.wcamera.IsPartiallyInBounds(axes_vec, bounds)) { 
          goal_pos.Set(this.transform.position + gamepad_axes_vec);
          nav_path.Set(seeker.StartPath(transform.position, goal_pos.Get()));
          G.self.astar.Update();
        }
      }
    }
  }

  public void LateUpdate() {
    base.LateUpdate();
    UpdateNickNameLabel();
  }

  /// <summary>
  /// Re-attacking the current target only promotes it to foreground and interrupts once. Any other
  /// unit goes through NewTarget.
  /// </summary>
  public void Attack(Unit unit) {
    if (flags.is_responsive.No()) { return; }
    if (combat.target == unit) {
      if (!combat.target_is_foreground) {
        combat.target_is_foreground = true;
        Interrupt();
      }
    } else {
      var at = new ActionTarget();
      at.type = ActionType.UNIT;
      at.unit = unit;
      NewTarget(at);
    }
  }

  public void GoTo(Vector3 point) {
    if (flags.is_responsive.No() || flags.is_mobile.No()) { return; }
    // 0.25 is a squared distance, so a click closer than 0.5 units is ignored; a click 0.4 away
    // gives 0.16 and does nothing.
    if ((point - transform.position).sqrMagnitude < 0.25f) { return; }
    var at = new ActionTarget();
    at.type = ActionType.POSITION;
    at.position = point;
    NewTarget(at);
  }

  /// <summary>
  /// Bypasses NewTarget and the responsive and mobile flags.
  /// </summary>
  public void GoToView(Vector3 point) {
    ai.state = EnumScriptState.NON_BATTLE_MODE;
    SetGoPos(point);
  }

  public void TeleportTo(Vector3 pos) {
    Debug.DrawLine(transform.position, pos, Color.cyan, 3.0f);
    ResetIsStuck();
    this.transform.position = pos;
  }

  /// <summary>
  /// Requires an interactive unit and an ability that abilities.Find knows; on success the combat
  /// target is made foreground.
  /// </summary>
  bool UseAbility(ActionTarget at) {
    if (!is_interactive) { return false; }
    if (!IsAbilityCanBeUsed(at.ability.id)) { return false; }
    combat.target_is_foreground = true;
    NewTarget(at);
    return true;
  }

  /// <summary>
  /// An ability_idx of -1 means no slot, so NewTarget and FindActiveAbility look the ability up by
  /// id.
  /// </summary>
  public bool UseAbility(uint ability_id) {
    var at = new ActionTarget();
    at.type = ActionType.ABILITY;
    at.ability = Abilities.Proto(ability_id);
    at.ability_idx = -1;
    return UseAbility(at);
  }

  /// <summary>
  /// Returns false for an empty slot.
  /// </summary>
  public bool UseAbility(int ability_index, bool is_autopilot = false) {
    var at = new ActionTarget();
    at.type = ActionType.ABILITY;
    var ab = abilities.At(ability_index);
    if (ab == null) { return false; }
    at.ability = ab.proto;
    at.ability_idx = ability_index;
    at.is_autopilot = is_autopilot;
    return UseAbility(at);
  }

  /// <summary>
  /// Priority order: a pending go-position, then the active primary ability, then a combat target
  /// that can still be targeted, otherwise None. ability_idx is not set here.
  /// </summary>
  public ActionTarget GetCurrentTarget() {
    var at = ActionTarget.None();
    Vector3 pos = Vector3.zero;
    if (GetGoPos(ref pos)) {
      at.type = ActionType.POSITION;
      at.position = pos;
    } else if (abilities.FindActivePrimary() != null) {
      at.type = ActionType.ABILITY;
      at.ability = abilities.FindActivePrimary().proto;
    } else if (combat.target != null && combat.target.can_be_target) {
      at.type = ActionType.UNIT;
      at.unit = combat.target;
    }
    return at;
  }

  private ActiveAbility FindActiveAbility() {
    ActiveAbility active = null;
    ActionTarget at = GetCurrentTarget();
    if (at.ability_idx >= 0) {
      active = abilities.FindActive(at.ability_idx);
    }
    if (active != null) {
      return active;
    }
    return abilities.FindActive(at.ability.id);
  }

  /// <summary>
  /// Equal targets are ignored, and anything runs at once when idle. A background-capable ability
  /// runs alongside the current target. An ability that may interrupt the current one stops it by
  /// slot or id and takes over. Movement or attack is replaced directly. An interruptible ability
  /// lets a non-ability target through. Every other case goes to the queue.
  /// </summary>
  void NewTarget(ActionTarget at) {
    var curr_at = GetCurrentTarget();
    if (curr_at.Equal(at)) { return; }

    if (curr_at.Empty()) {
      ExecTarget(at);
    } else if (at.type == ActionType.ABILITY && at.ability.CanBeBackground()) {
      abilities.Use(at);
    } else if (at.type == ActionType.ABILITY && curr_at.type == ActionType.ABILITY && curr_at.ability.CanBeInterruptedBy(at.ability)) {
      if (curr_at.ability_idx >= 0) {
        abilities.StopActive(curr_at.ability_idx);
      } else {
        abilities.StopActive(curr_at.ability.id);
      }
      ExecTarget(at);
    } else if (curr_at.type != ActionType.ABILITY) {
      ExecTarget(at);
    } else if (curr_at.type == ActionType.ABILITY && curr_at.ability.CanBeInterruptedByChangeTarget() &&
               (!FindActiveAbility().is_primary || (FindActiveAbility().is_primary && !curr_at.ability.OverridesMainBehavior()))) {
      if (at.type != ActionType.ABILITY) {
        ExecTarget(at);
      }
    } else {
      QueueTarget(at);
    }
  }

  /// <summary>
  /// The queue holds at most one entry, and a different new target replaces it, so the latest wins.
  /// </summary>
  void QueueTarget(ActionTarget at) {
    if (tqueue.Count == 0) {
      tqueue.Add(at);
    } else if (tqueue.Count == 1) {
      if (tqueue[0].Equal(at)) { return; }
      tqueue[0] = at;
    }
  }

  /// <summary>
  /// The ring is created on first use. It follows the queued unit target if one is pending,
  /// otherwise the combat target, and is hidden when there is none or it cannot be targeted.
  /// </summary>
  void UpdateTargetVFX() {
    if (target_vfx == null) {
      target_vfx = VFX.Create(Assets.R("effects/selection_ring"));
      target_vfx.manual = true;
      target_vfx.transform.localRotation =
        Quaternion.Euler(90f, 45f, 0f);
    }

    if (target_vfx != null) {
      Unit vfx_target = combat.target;
      if (tqueue.Count > 0 && tqueue[tqueue.Count - 1].type == ActionType.UNIT) {
        vfx_target = tqueue[tqueue.Count - 1].unit;
      }
      if (vfx_target == null || !vfx_target.can_be_target) {
        target_vfx.gameObject.SetActive(false);
      } else {
        target_vfx.gameObject.SetActive(true);
        Vector3 pos = vfx_target.transform.position;
        // The ring sits at height 0.05, just above y = 0.
        pos.y = 0.05f;
        target_vfx.transform.position = pos;
      }
    }
  }

  void RemoveTargetVFX() {
    if (target_vfx != null) {
      VFX.Remove(target_vfx);
      target_vfx = null;
    }
  }

  void UpdateNickNameLabel() {
    if (nick_name_label == null) {
      return;
    }
    if (G.self.wcamera != null && UI.camera != null) {
      // Projects a point raised by proto.nick_name_position through the world camera, then back
      // into UI space so the label follows the character.
      Vector2 pos = G.self.wcamera.camera.WorldToScreenPoint(transform.position + new Vector3(0, proto.nick_name_position, 0));
      nick_name_label.transform.position = UI.camera.ScreenToWorldPoint(pos);
    }
  }

  /// <summary>
  /// Given to abilities.Use as its completion callback; it pops the front of the queue and executes
  /// it.
  /// </summary>
  public void NextTarget() {
    if (tqueue.Count == 0) { return; }
    var at = tqueue[0];
    tqueue.RemoveAt(0);
    ExecTarget(at);
  }

  public uint TotalRating() {
    uint ability_rating = abilities.TotalRating();
    uint equipment_rating = equipment.TotalRating();
    uint total_rating = ability_rating + equipment_rating;
    return total_rating;
  }

  public bool IsAbilityCanBeUsed(uint ability_id) {
    if (flags.can_use_abilities.No()) { return false; }
    var active = abilities.Find(ability_id);
    if (active == null) { return false; }
    return true;
  }

  /// <summary>
  /// Position targets drop foreground combat and refresh the AI at once. Unit targets become the
  /// foreground combat target. Ability targets are checked again before use.
  /// </summary>
  void ExecTarget(ActionTarget at) {
    if (at.type == ActionType.POSITION) {
      Interrupt();
      combat.target_is_foreground = false;
      SetGoPos(at.position);
      ai.Update();
    } else if (at.type == ActionType.UNIT) {
      Interrupt();
      combat.target_is_foreground = true;
      combat.target = at.unit;
    } else if (at.type == ActionType.ABILITY) {
      if (IsAbilityCanBeUsed(at.ability.id)) {
        if (at.ability.OverridesMainBehavior()) {
          // Keeps the current combat target but marks it foreground when the ability takes over
          // main behaviour.
          Unit tmp = combat.target;
          combat.target_is_foreground = true;
          combat.target = tmp;
        }
        abilities.Use(at, true, NextTarget);
      }
    }
  }

  public void TurnTowardsPath() {
    if (G.self.wcamera.path == null) { return; }
    // Faces a point 2 percent further along the camera path than its current percent.
    float division = 0.02f;
    float percent = G.self.wcamera.curr_percent + division;
    Vector3 point = G.self.wcamera.path.GetPathPosition(percent, false);
    transform.TurnTo(point);
  }

  private List<DataItem> saved_items = new List<DataItem>();
  private List<DataInventoryInfo> saved_inventories = new List<DataInventoryInfo>();

  /// <summary>
  /// Rebuilds the snapshot from equipment, inventory and abilities in that order, then lets
  /// Migration adjust the saved items.
  /// </summary>
  public void OwnedItemsSave() {
    saved_items.Clear();
    saved_inventories.Clear();
    equipment.Save(ref saved_items);
    inventory.Save(saved_items, saved_inventories);
    abilities.Save(saved_items);
    Migration.OnSaveItems(saved_items);
  }

  public void OwnedItemsAddStock(uint proto_id, int amount) {
    bool find = false;
    for (int i = 0; i < saved_items.Count; ++i) {
      DataItem possible_stock = saved_items[i];
      // Only entries with list 0 are stock entries; items that belong to a list are skipped.
      if (possible_stock.list != 0U) { continue; }
      {
        if (saved_items[i].proto_id == proto_id) {
          DataItem new_item = saved_items[i];
          // Widens to long so a negative amount subtracts: 10 plus -3 gives 7.
          new_item.amount = (uint)((long)new_item.amount + amount);
          saved_items[i] = new_item;
          find = true;
          break;
        }
      }
    }
    if (!find) {
      // No stock entry exists yet, so one is added with list 0.
      DataItem new_item = InventoryItem.Make(proto_id, (uint)amount).ToData();
      new_item.list = 0U;
      saved_items.Add(new_item);
    }
  }

  /// <summary>
  /// Restores only equipment and inventory from the snapshot; abilities are not reloaded here.
  /// </summary>
  public void OwnedItemsRollback() {
    equipment.Load(this.saved_items);
    inventory.Load(saved_items, saved_inventories);
  }

  /// <summary>
  /// Appends to the caller's lists without clearing them.
  /// </summary>
  public void OwnedItemsCopy(List<DataItem> data, List<DataInventoryInfo> inventories) {
    for (int i = 0; i < saved_items.Count; ++i) {
      data.Add(saved_items[i]);
    }
    for (int i = 0; i < saved_inventories.Count; ++i) {
      inventories.Add(saved_inventories[i]);
    }
  }

  public CharacterSummary GetSummary() {
    var summary = new CharacterSummary();
    summary.id = id;
    summary.name = name;
    summary.level = (uint)xp.level;
    summary.rating = TotalRating();
    summary.max_hp = combat.GetMaxHP();
    summary.armor = Mathf.Ceil(combat.armor);
    summary.attack = Mathf.Ceil(combat.GetAttackDamage().Center());
    // Integer division: a rating of 10 costs 3, a rating of 2 costs 0, and a rating of 0 costs 1.
    summary.hire_cost = summary.rating != 0 ? (uint)(summary.rating / 3) : 1;
    return summary;
  }

  /// <summary>
  /// Commits new items first so the snapshot taken afterwards includes them.
  /// </summary>
  public void CommitAndSaveItems() {
    equipment.CommitNew();
    inventory.CommitNew();
    abilities.CommitNew();
    OwnedItemsSave();
  }

  /// <summary>
  /// Builds equipment for the current level and weapon type, and loads its assets synchronously
  /// before equipment and abilities read the same item list.
  /// </summary>
  public void GenerateEquipment(EnumWeaponType weapon_type) {
    var data_items = Stranger.MakeEquipment((uint)xp.level, weapon_type);
    for (int i = 0; i < data_items.Count; ++i) {
      Assets.LoadSyncForResource(data_items[i].proto_id);
    }
    equipment.Load(data_items);
    abilities.Load(data_items);
  }
}

}
