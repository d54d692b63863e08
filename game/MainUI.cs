/*
 * Main HUD: ability slots, healing panel, a health bar with animated and predicted masks, the XP
 * bar, friend summoning, chat notifications and a better-item indicator. Start wires children and
 * click handlers. OnPlayerSpawned subscribes to ability and inventory changes, which rebuild the
 * slots through RefreshAbilities and rerun the delayed better-item scan. Every frame, Update
 * refreshes cooldown overlays, health masks and the XP fill. EnableChat subscribes the chat
 * handlers and starts the chat coroutine, and OnRelease unsubscribes everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game {

public class MainUI : UIWindow<MainUI> {
  public static readonly string[] PREFABS = new string[] { "ui_main" };
  /// <summary>
  /// Local x of the XP spark marker at 0 and at full progress. For example, progress 0.5 gives -230
  /// + 465*0.5 = 2.5.
  /// </summary>
  public static readonly int XP_SPOT_MIN_X = -230;
  public static readonly int XP_SPOT_MAX_X = 235;

  /// <summary>
  /// Filled by RefreshAbilities in display order and read by UpdateAbilities. A list position is a
  /// display slot, not an ability index, because healing abilities are skipped.
  /// </summary>
  List<GameObject> slots = new List<GameObject>();
  UITexture health;
  UITexture health_sub;

  /// <summary>
  /// -1 marks "not yet sampled", so the first UpdateHealth snaps to the real HP instead of
  /// animating from zero.
  /// </summary>
  float anim_health = -1;

  GameObject chat;

  public GameObject drag_surf;
  public GameObject btn_bag;
  public GameObject xp_spot;
  GameObject xp_progress;
  GameObject xp_progress_overlay;
  GameObject xp_glow;
  GameObject xp_sparks;
  GameObject heal_panel;
  GameObject health_bar;
  GameObject better_indicator;
  GameObject target_slot;
  Ability curr_healing;

  public UILabel health_counter;
  string player_str_hp = string.Empty;
  string player_str_hp_max = string.Empty;

  bool can_check_inventory = true;
  /// <summary>
  /// Persistent key holding, as a string, the newest chat message time already seen.
  /// </summary>
  VarName var_LAST_MSG_TIME = new VarName("LAST_MSG_TIME");

  Color cooldown_color = new Color(0, 0, 0, 0.69f);

  public List<GameObject> GetSlots() { return slots; }

  // This one is needed, because ability slots may be removed (and slots -- reset)
  // at any time (e.g. on upgrade panel show). But tweening should continue anyway
  public GameObject tween_target_slot {
    // Created lazily as a child at the local origin, and recreated if it was destroyed.
    get {
      if (target_slot == null) {
        target_slot = new GameObject("target_slot");
        target_slot.transform.parent = transform;
        target_slot.transform.localPosition = Vector3.zero;
        target_slot.transform.localScale = Vector3.one;
        target_slot.transform.rotation = Quaternion.identity;
      }
      return target_slot;
    }
  }

  bool CanSummon() {
    return FriendCharacter.Exists();
  }

  public GameObject friend { get; private set; }

  public void ShowFriend() {
    ShowFriend(CanSummon(), false);
  }

  /// <summary>
  /// Hiding the panel returns before the friend lookup. The avatar is requested only for a
  /// non-empty soc_id and is applied whenever the callback delivers it.
  /// </summary>
  public void ShowFriend(bool show_panel, bool show_timer) {
    friend.SetActive(show_panel);
    friend.GetChild("txt_timer").GetComponent<UILabel>().enabled = show_timer;
    friend.GetChild("shadow").GetComponent<UISprite>().enabled = show_timer;

    if (!show_panel)
      return;
    Character fr = FriendCharacter.Get();
    if (fr == null)
      return;

    friend.GetChild("txt_name").GetComponent<UILabel>().text = fr.name.UnescapeName();
    if (fr.soc_id.Length > 0) {
      var tex = friend.GetChild("tex").GetComponent<UITexture>();
      AvatarCache.Request(fr.soc_id, delegate(Texture2D texture) {
        tex.mainTexture = texture;
      });
    }
  }

  /// <summary>
  /// Child lookups must come before RefreshAbilities, which uses health_bar and heal_panel, and
  /// before UpdateLevelProgress(true), which needs the xp objects.
  /// </summary>
  public void Start() {
    GetComponent<UIPanel>().depth = UI.INITIAL_DEPTH;

    health = GetChild("player_health_bar/health").GetComponent<UITexture>();
    health.GetComponent<GameUIMask>().enabled = true;

    better_indicator = GetChild("better_indicator");

    heal_panel = GetChild("heal_panel");
    health_bar = GetChild("player_health_bar");

    // Friend button
    friend = GetChild("friend");
    MakeButton(friend, SummonFriend);
    ShowFriend(CanSummon(), false);

    chat = GetChild("chat");
    MakeButton(chat, OnShowChat);

    health_counter = GetChild("player_health_bar/health_counter").GetComponent<UILabel>();
    health_counter.gameObject.SetActive(false);

    health_sub = GetChild("player_health_bar/health_sub").GetComponent<UITexture>();
    health_sub.GetComponent<GameUIMask>().enabled = true;

    // Inventory
    drag_surf = GetChild("drag_surf");
    btn_bag = GetChild("btn_bag");
    UIEventListener.Get(btn_bag).onClick += OnInventory;

    GameObject options = GetChild("options");
    GameObject pause = GetChild("pause");
    if (G.self.IsInTown()) {
      // Town/cellar are NOT pausable
      pause.SetActive(false);
      UIEventListener.Get(options).onClick += UI.ShowOptions;
    } else {
      // Battle IS pausable
      options.SetActive(false); 
      UIEventListener.Get(pause).onClick += OnPause;
    }

    // xp bar
    xp_progress = GetChild("player_xp_bar/xp_progress");
    xp_progress_overlay = GetChild("player_xp_bar/xp_overlay");
    xp_spot = GetChild("player_xp_bar/xp_vfx");
    xp_glow = GetChild("player_xp_bar/xp_vfx/xp_intense_glow");
    xp_sparks = GetChild("player_xp_bar/xp_vfx/xp_sparks");
    UI.SetAlpha(xp_glow, 0.0f);
    UI.SetAlpha(xp_sparks, 0.0f);

    RefreshAbilities();
    RefreshBetterIndicator();
    UpdateLevelProgress(true);

    DownloadBackgroundUI.ShowIfNeeded();

    // Show booster btn if not active
    UI.Open<BoosterPanel>(null);
  }

  /// <summary>
  /// can_check_inventory drops calls that arrive while a scan is pending. The one-frame wait
  /// therefore folds a burst of inventory changes into a single scan. The indicator shows if any
  /// slot compares better than its equipped counterpart.
  /// </summary>
  IEnumerator CheckBetterIndicatorDelayed() {
    if (!can_check_inventory)
      yield break;
    can_check_inventory = false;

    yield return null;

    bool found = false;
    var inv = G.self.player.inventory;
    for (int i = 0; i < inv.TOTAL_SLOTS; ++i) {
      var item = inv.GetSlot(i);
      if (CompareInventoryItems.CompareToEquipped(item) > 0) {
        better_indicator.SetActive(true);
        found = true;
        break;
      }
    }
    if (!found)
      better_indicator.SetActive(false);

    can_check_inventory = true;
  }

  /// <summary>
  /// This is a no-op without a friend or while one is already active. Summoning in town shows an
  /// error instead, and a successful summon hides the panel.
  /// </summary>
  void SummonFriend(GameObject go) {
    if (!CanSummon() || FriendCharacter.Active())
      return;
    if (G.self.IsInTown()) {
      UI.ShowError(L.T("Not available here"), L.T("There's nothing your friend can do here. Go to battle to summon friend."));
      return;
    }
    FriendCharacter.Summon();
    ShowFriend(false, false);
  }

  void OnShowChat(GameObject go) {
    UI.Open<ChatUI>(null);
    chat.GetChild("message").SetActive(false);
    chat.GetChild("shine").SetActive(false);
  }

  /// <summary>
  /// Enabling starts a new chat coroutine and resets both badges. Disabling removes the same
  /// handlers, stops the chat and hides the chat button.
  /// </summary>
  public void EnableChat(bool flag) {
    if (flag) {
      StartCoroutine(G.self.chat.Run());
      G.self.chat.OnEvent += OnChatEvent;
      G.self.chat.OnRoomEnter += OnChatRoomEnter;
      G.self.chat.OnMessage += OnChatMessage;
      chat.GetChild("message").SetActive(false);
      chat.GetChild("shine").SetActive(false);
    } else {
      G.self.chat.OnEvent -= OnChatEvent;
      G.self.chat.OnRoomEnter -= OnChatRoomEnter;
      G.self.chat.OnMessage -= OnChatMessage;
      G.self.chat.Stop();
    }
    chat.SetActive(flag);
  }

  /// <summary>
  /// Only Entry rooms count. If the stored time fails to parse, TryParse leaves 0. Example: stored
  /// 100 and history times 90, 120, 110 light the shine (when ChatUI is closed) and store 120.
  /// </summary>
  void OnChatRoomEnter(NetChatRoomId rid, List<NetChatMsg> history) {
    if (rid.Type() != ChatRoomType.Entry)
      return;

    uint last_time;
    uint.TryParse((string)G.self.pmemory.GetOr(var_LAST_MSG_TIME, "0"), out last_time);

    for (int i = 0; i < history.Count; ++i) {
      var it = history[i];
      if (it.time > last_time) {
        last_time = it.time;
        if (UI.Find<ChatUI>() == null)
          chat.FindChild("shine").SetActive(true);
      }
    }

    G.self.pmemory.Set(var_LAST_MSG_TIME, last_time.ToString());
  }

  void OnChatMessage(NetChatRoomId rid, NetChatMsg nmsg) {
    if (rid.Type() != ChatRoomType.Entry)
      return;
    if (nmsg.Type() != ChatEntryType.Entry)
      return;
    if (UI.Find<ChatUI>() == null)
      chat.FindChild("shine").SetActive(true);
  }

  /// <summary>
  /// Connection state drives the chat setup in turn: Connected triggers login, LoggedIn checks
  /// private messages and enters the global room, and a private notification lights the message
  /// badge.
  /// </summary>
  void OnChatEvent(NetChatEvent ev) {
    if (ev.Type() == ChatEvent.Connected) {
      G.self.chat.Login((uint)G.self.player.id, G.self.player.name);
    } else if (ev.Type() == ChatEvent.LoggedIn) {
      G.self.chat.CheckPrivates(false);
      G.self.chat.EnterToGlobalRoom();
    } else if (ev.Type() == ChatEvent.NewPrivateNotification) {
      if (UI.Find<ChatUI>() == null)
        chat.FindChild("message").SetActive(true);
    }
  }

  /// <summary>
  /// A coroutine cannot start on an inactive object, so the check is skipped while hidden.
  /// </summary>
  void RefreshBetterIndicator() {
    if (!gameObject.activeSelf)
      return;
    StartCoroutine(CheckBetterIndicatorDelayed());
  }

  void OnPause(GameObject wnd) {
    UI.Toggle<PauseUI>();
  }

  void OnInventory(GameObject wnd) {
    if (G.self.in_tutorial) {
      FText.Create(L.T("Not right now"), UI.GetWorldPosition(wnd.transform.position));
      return;
    }
    UI.Toggle<EquipmentUI>();
  }

  /// <summary>
  /// A negative time hides the panel and the timer. "{0:0}" rounds to a whole number, so 4.6 shows
  /// "5".
  /// </summary>
  public void OnFriendTimerTick(float time) {
    var txt_timer = friend.GetChild("txt_timer").GetComponent<UILabel>();
    txt_timer.text = string.Format("{0:0}", time);
    // show or hide with the timer
    ShowFriend(time >= 0, time >= 0);
  }

  /// <summary>
  /// Removing each handler before adding it keeps repeated spawns from subscribing twice. Progress
  /// is snapped to the real value so the bar does not animate from a stale one.
  /// </summary>
  public void OnPlayerSpawned() {
    G.self.player.abilities.OnChange -= RefreshAbilities;
    G.self.player.abilities.OnChange += RefreshAbilities;

    G.self.player.inventory.OnChange -= OnInventoryChange;
    G.self.player.inventory.OnChange += OnInventoryChange;

    RefreshAbilities();
    RefreshBetterIndicator();

    // Force update level progress bar
    level_progress = G.self.player.xp.GetNextLevelProgress();
    target_level_progress = level_progress;
  }

  public override void OnRelease() {
    base.OnRelease();
    EnableChat(false);
    if (G.self.player != null) {
      G.self.player.abilities.OnChange -= RefreshAbilities;
      G.self.player.inventory.OnChange -= OnInventoryChange;
    }
  }

  void OnInventoryChange(InventoryEvent e) {
    RefreshBetterIndicator();
  }

  /// <summary>
  /// Walks ability indices i while filling display slots. Healing abilities are skipped, and the
  /// last one seen drives the heal panel and health bar. Example: abilities [A, Heal, B] give slot1
  /// id 0 and slot2 id 2. The loop stops at Abilities.MAX filled slots or at the first missing
  /// slotN child. The health bar click is cleared first, so it responds only when a healing ability
  /// exists.
  /// </summary>
  public void RefreshAbilities() {
    Character curr_player = G.self.player;

    slots.Clear();
    Abilities abilities = curr_player.abilities;
    UIEventListener.Get(health_bar).onClick = null;
    // unregister all slots
    Ability healing_ab = null;
    int slot_idx = 0;
    for (int i = 0; slot_idx < Abilities.MAX; ++i) {
      Ability ab = abilities.At(i);

      if (ab != null && ab.is_healing) {
        healing_ab = ab;
        continue;
      } else {
        GameObject slot = FindChild("slots/slot" + (slot_idx + 1));
        if (slot == null)
          break;
        GameObject slot_icon = slot.GetChild("icon");
        GameObject slot_txt_amount = slot.GetChild("txt_amount");
        slot_txt_amount.GetComponent<UIWidget>().color = Color.white;
        NGUITools.SetActive(slot_txt_amount, false);
        // Slot IdRef holds the ability index, which OnSlot passes to UseAbility.
        slot.AddComponentOnce<IdRef>().id = (uint)i;
        slot.GetChild("ability_active_fx").SetActive(false);
        slots.Add(slot);

        NGUITools.SetActive(slot_icon, false);
        UIEventListener.Get(slot).onClick = null;

        // A null ability or proto id 0 leaves the slot empty, with no icon and no click handler.
        if (ab != null && ab.proto.id != 0) {
          NGUITools.SetActive(slot_icon, true);
          MakeActiveAbility(slot, ab);
        }
        ++slot_idx;
      }
    }
    curr_healing = healing_ab;
    heal_panel.GetChild("txt_amount").SetActive(healing_ab != null);
    heal_panel.GetChild("icon").SetActive(healing_ab != null);
    if (healing_ab != null) {
      MakeActiveAbility(heal_panel, healing_ab);
      MakeActiveAbility(health_bar, healing_ab);
    }
  }
  /// <summary>
  /// The icon is set only when its atlas asset is found. ConfComponent keeps the proto for OnSlot's
  /// fallback path.
  /// </summary>
  void MakeActiveAbility(GameObject slot, Ability ab) {
    GameObject slot_icon = slot.FindChild("icon");
    if (slot_icon != null && Assets.Find(ab.proto.icon.atlas) != null)
      SetAtlasIcon(slot_icon, ab.proto.icon);
    var comp = slot.AddComponentOnce<ConfComponent>();
    comp.conf = ab.proto;
    UIEventListener.Get(slot).onClick = OnSlot;
  }

  /// <summary>
  /// Rising HP eases in with SmoothDamp, using a velocity reset every frame. Falling HP snaps. Each
  /// mask offset is 1 - percent, clamped to [0, 0.999], so 30% HP gives 0.7. health_sub shows the
  /// predicted future HP. The counter text is rebuilt only while the counter is active and either
  /// fmt.FmtNum call returns false.
  /// </summary>
  void UpdateHealth() {
    Character curr_player = G.self.player;
    float future_hp = curr_player.combat.GetFutureHPPercent();
    float hp = curr_player.combat.GetHPPercent();
    if (anim_health == -1)
      anim_health = hp;

    if (hp > anim_health) {
      float vel_v = 0;
      anim_health = Mathf.SmoothDamp(anim_health, hp, ref vel_v, 0.1f);
    } else {
      anim_health = hp;
    }

    float future_hp_mask = Mathf.Clamp(1.0f - future_hp, 0, 0.999f);
    float anim_hp_mask = Mathf.Clamp(1.0f - anim_health, 0, 0.999f);

    health.GetComponent<GameUIMask>().SetOffsetY(anim_hp_mask);
    health_sub.GetComponent<GameUIMask>().SetOffsetY(future_hp_mask);

    if (health_counter.gameObject.activeInHierarchy
        && (!fmt.FmtNum(ref player_str_hp, (int)curr_player.combat.HP) 
          || !fmt.FmtNum(ref player_str_hp_max, (int)curr_player.combat.HP_MAX)))
      health_counter.text = string.Format("{0}/{1}", player_str_hp, player_str_hp_max);
  }

  /// <summary>
  /// An ability whose required items are not equipped shows a full cooldown. The button is usable
  /// only at zero cooldown. For consumables, zero charges also disables the button, fills the
  /// overlay and turns the count red.
  /// </summary>
  void UpdateActiveAbility(GameObject slot, Ability ab) {
    slot.GetComponent<GameUIButton>().enabled = true; 
    float cooldown_progress = !ab.required_items_equipped ? 1.0f : ab.GetCooldownPercent();
    GameObject cooldown_obj = slot.GetChild("cooldown");
    slot.GetComponent<GameUIButton>().enabled = cooldown_progress == 0;
    cooldown_obj.GetComponent<UISprite>().fillAmount = cooldown_progress;

    if (ab.is_consumable) {
      uint charges = G.self.player.abilities.GetChargesAmount(ab.proto.id);
      slot.GetComponent<GameUIButton>().enabled = charges != 0;
      if (charges == 0)
        cooldown_obj.GetComponent<UISprite>().fillAmount = 1.0f;
      GameObject t = slot.GetChild("txt_amount");
      fmt.FmtLabelNum(t.GetComponent<UILabel>(), (int)charges);
      t.GetComponent<UIWidget>().color = (charges != 0 ? Color.white : Color.red);
      NGUITools.SetActive(t, true);
    }
  }

  /// <summary>
  /// Repeats RefreshAbilities' walk, so slots[slot_idx] pairs with ability i. Indices past
  /// abilities.Count get a disabled button with an empty overlay. A player who is not responsive, a
  /// disabled ability set, or an unusable ability gets a full overlay.
  /// </summary>
  void UpdateAbilities() {
    Character curr_player = G.self.player;
    Abilities abilities = curr_player.abilities;

    Ability healing_ab = null;
    int slot_idx = 0;
    for (int i = 0; slot_idx < Abilities.MAX; ++i) {
      Ability ab = abilities.At(i);

      if (ab != null && ab.is_healing) {
        healing_ab = ab;
      } else {
        if (slot_idx >= slots.Count)
          break;
        GameObject slot = slots[slot_idx];
        ++slot_idx;

        GameObject cooldown_obj = slot.GetChild("cooldown");
        var sprite = cooldown_obj.GetComponent<UISprite>();
        sprite.color = cooldown_color;
        if (i >= abilities.Count) {
          slot.GetComponent<GameUIButton>().enabled = false; 
          sprite.fillAmount = 0.0f;
          continue;
        }
      
        if (curr_player.flags.is_responsive.No() ||
            !abilities.current_set_enabled ||
            !curr_player.IsAbilityCanBeUsed(ab.proto.id)) {
          slot.GetComponent<GameUIButton>().enabled = false; 
          sprite.fillAmount = 1.0f;
          continue;
        }
        
        UpdateActiveAbility(slot, ab);
      }
    }

    // Heal targets accept touches only while the player is responsive and outside the tutorial.
    heal_panel.collider.enabled = curr_player.flags.is_responsive.Yes() && !G.self.in_tutorial;
    health_bar.collider.enabled = curr_player.flags.is_responsive.Yes() && !G.self.in_tutorial;
    if (curr_player.flags.is_responsive.No()) {
      heal_panel.GetChild("cooldown").GetComponent<UISprite>().fillAmount = 1.0f;
      heal_panel.GetComponent<GameUIButton>().enabled = false;
    }
    else if (healing_ab != null) {
      UpdateActiveAbility(heal_panel, healing_ab);
    }

  }

  float level_progress;
  float target_level_progress;
  /// <summary>
  /// While the target is below the current value (a level-up in progress), the bar is left
  /// untouched until the values are reset. Glow alpha is diff/0.02, clamped, so a gap of 0.01 gives
  /// 0.5. force redraws even when the fill already matches.
  /// </summary>
  void UpdateLevelProgress(bool force = false) {
    if (target_level_progress < level_progress) // level up animation control
      return;

    float tmp = 0;
    level_progress = Mathf.SmoothDamp(level_progress, target_level_progress, ref tmp, 0.1f);

    UISprite prog = xp_progress.GetComponent<UISprite>();
    if (force || level_progress != prog.fillAmount) {
      float diff = Mathf.Abs(target_level_progress - level_progress);
      float max_diff = 0.02f;
      float glow_alpha = Mathf.Clamp(diff / max_diff, 0.0f, 1.0f);
      UI.SetAlpha(xp_glow, glow_alpha);
      UI.SetAlpha(xp_sparks, glow_alpha);

      Vector3 pos = xp_spot.transform.localPosition;
      pos.x = XP_SPOT_MIN_X + (XP_SPOT_MAX_X - XP_SPOT_MIN_X) * level_progress;
      xp_spot.transform.localPosition = pos;

      prog.fillAmount = level_progress;
      xp_progress_overlay.GetComponent<UISprite>().fillAmount = level_progress;
    }
  }

  /// <summary>
  /// Counts as reached within 0.01.
  /// </summary>
  public bool LevelProgressReached() {
    return Mathf.Abs(target_level_progress - level_progress) < 0.01f;
  }

  public void SetLevelProgress(float progress) {
    target_level_progress = progress;
  }

  /// <summary>
  /// Sets the starting point and the target together, so the bar animates from progress.
  /// </summary>
  public void SetLevelProgress(float progress, float target) {
    level_progress = progress;
    target_level_progress = target;
  }

  void Update() {
    UpdateAbilities();
    UpdateHealth();
    UpdateLevelProgress();
  }

  /// <summary>
  /// Ability slots carry an IdRef with the ability index. The heal panel and health bar get no
  /// IdRef from RefreshAbilities and fall back to the proto id.
  /// </summary>
  void OnSlot(GameObject slot) {
    UI.CloseFloaters();
    HintAccent.Remove();
    IdRef idref = slot.GetComponent<IdRef>();
    if (idref != null)
      G.self.player.UseAbility((int)idref.id);
    else {
      ConfComponent ab_id = slot.GetComponent<ConfComponent>();
      G.self.player.UseAbility(ab_id.conf.id);
    }
  }

  /// <summary>
  /// Indices at or beyond SET_SIZE, or with no valid item, are ignored.
  /// </summary>
  public void PressAbilitySlot(int idx, bool is_autopilot = false) {
    if (idx >= Abilities.SET_SIZE 
        || !G.self.player.abilities.GetAsItem(idx, EnumEquipmentCategory.Ability).IsValid())
      return;
    G.self.player.UseAbility(idx, is_autopilot);
  }

  public void PressHealing() {
    if (G.self.in_tutorial)
      return;
    if (curr_healing != null) {
      G.self.player.UseAbility(curr_healing.proto.id);
    }
  }
}

/// <summary>
/// Maps a flat index to a page and grid cell. Example: index 25 with a 4x3 grid gives page 2
/// (25/12), x 1 (25%4) and y 0 ((25/4)%3).
/// </summary>
struct SlotPos {
  public int page;
  public int x;
  public int y;

  public static SlotPos Make(int index, int max_per_x, int max_per_y) {
    var slot = new SlotPos();
    slot.page = index / (max_per_x * max_per_y);
    slot.x = index % max_per_x;
    slot.y = (index / max_per_x) % max_per_y;
    return slot;
  }
}

} // namespace game
