// Player info

using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace game
{
public class FriendInfoUI : UIWindow<FriendInfoUI>
{
  public static readonly string[] PREFABS = new[] {
    "friend_info"
  };

  /// <summary>
  /// Built in Start from finfo and set to null in OnRelease; LateUpdate checks it for null before
  /// use.
  /// </summary>
  private EquipmentView<game.InventoryViewStub> ev;
  private GameObject ui_back;
  private FriendInfo finfo;
  private GameObject hire_btn;

  void Awake()
  {
    BindAnchorsToUIRoot(gameObject);
  }

  public void Start()
  {
    UI.MarkAsFloater(this);
    UI.MarkExclusive(this);
    UI.Close<CraftUI>();
    UI.Close<StorageUI>();
    // The counters are pushed here and popped through OnClosed, which keeps push and pop paired.
    // They are locked one depth below this window's panel.
    CountersUI.Push();
    CountersUI cui = UI.Find<CountersUI>();
    cui.LockDepth(gameObject.GetComponent<UIPanel>().depth - 1);
    OnClosed += CountersUI.Pop;
    
    MakeButton("front/window/close_btn", CloseSelf);

    ev = new EquipmentView<InventoryViewStub>(this, "front/window/preview", null, finfo);

    ui_back = GetChild("back");
    ui_back.AddComponent<KeepUILayer>();
    
    // If this player is the currently hired friend, the hire button and price are hidden and
    // hire_btn stays null, which turns off the per-frame check in Update.
    if (FriendCharacter.Exists() && FriendCharacter.Get().id == finfo.player_id)
    {
      GetChild("front/window/hire_btn").SetActive(false);
      GetChild("front/window/txt_gold").SetActive(false);
      GetChild("front/window/gold_icon").SetActive(false);
    }
    else
    {
      GetChild("front/window/txt_gold").GetComponent<UILabel>().text = finfo.hire_cost.ToString();
      hire_btn = MakeButton("front/window/hire_btn", OnHire);
      GetChild("front/window/hire_btn/txt_hire").GetComponent<UILabel>().text = L.T("Hire");
    }
    MakeButton("front/window/chat_btn", OnChat);
    GetChild("front/window/chat_btn/txt_chat").GetComponent<UILabel>().text = L.T("Chat");

    ev.RefreshEquipment();
    ev.RefreshInventory();
    RefreshAbilities();
  }

  private void OnHire(GameObject go)
  {
    FriendCtlUI.Hire(finfo);
  }

  private void OnChat(GameObject go)
  {
    UI.Open<ChatUI>(delegate(ChatUI ui)
    {
      ui.InitPrivate(finfo.player_id, finfo.name);
    });
  }

  public void LateUpdate()
  {
    if(ev != null)
      ev.LateUpdate();
  }

  public void Update()
  {
    if (hire_btn != null)
    {
      // Recomputed every frame, so the button turns off as soon as this player's hire-attempt
      // limit is reached or the player is banned.
      LimitId friend_limit = EnumLimit.HIRE_ATTEMPT.AsId(finfo.player_id);
      hire_btn.Enable(!Limits.Reached(friend_limit) && !finfo.is_banned);
    }
    ev.Update();
  }

  public override void OnRelease()
  {
    // Setting ev to null after Destruct keeps LateUpdate from using the released view.
    ev.Destruct();
    ev = null;
    base.OnRelease();
  }

  public void RefreshAbilities()
  {
    // Slot objects are numbered from 1, so index 0 fills "slot1". A slot without a gem ability
    // hides its icon and border and disables its collider, so it cannot be tapped.
    for (int i = 0; i < Abilities.SET_SIZE; ++i)
    {
      GameObject slot = GetChildRecursive("slot" + (i + 1));

      InventoryItem item_abil = ev.player.abilities.GetAsItem(i);
      GameObject icon = slot.GetChild("icon");
      GameObject border = slot.GetChild("border");

      InventoryItemRef iref = slot.AddComponentOnce<InventoryItemRef>();
      iref.item = item_abil;

      ItemInfoComponent ic = slot.AddComponentOnce<ItemInfoComponent>();
      // Item info opened from these slots is marked as not owned by the viewer.
      ic.onOpened = SetupItemInfo;
      ic.Refresh();

      ProtoAbility proto_ab = item_abil.GetGemAbility();

      bool has_item = proto_ab != null;
      icon.SetActive(has_item);
      border.SetActive(has_item);
      slot.collider.enabled = has_item;
      if(has_item)
      {
        SetAtlasIcon(icon, proto_ab.icon);
        MakeAbilityFrame(border, item_abil.proto as ProtoGem);
      }
    }
  }

  private static void SetupItemInfo(ItemInfoUI ui)
  {
    ui.item_owned = false;
  }

  /// <summary>
  /// Start reads finfo without a null check, so it has to be set here.
  /// </summary>
  public static void Show(FriendInfo finfo)
  {
    UI.Open<FriendInfoUI>(delegate(FriendInfoUI wnd)
    {
      wnd.finfo = finfo;
    });
  }
}
}
