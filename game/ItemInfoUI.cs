/*
 * Floating item detail window. Init resolves the player, registers the window as a floater and
 * reads the source slot's index from its IdRef. PlaceWindowWithinScreenBounds puts the window
 * beside slot_transform and then clamps it to the screen. Update closes the window at the end of
 * any touch that did not start on its own collider, as recorded by OnColliderPressed. The button
 * handlers take, put, drop, upgrade or sell the item, and OnRelease hides the source slot's
 * "selection" child.
 */
using UnityEngine;

namespace game {

public class ItemInfoUI : UIWindowBase {
  public enum SrcWndKind {
    UNSPECIFIED,
    STORAGE,
    SHOP,
    JEWELLERY,
    ABILITY_UPG,
    DAILY_REWARD,
  };

	/// <summary>
	/// Called from OnDrop after the item has left its container. It receives the slot index, which
	/// is -1 when the source has no IdRef.
	/// </summary>
	public delegate void UserDropCb(int index, InventoryItem dropped_item);

	public Character player;
  public GameObject source;
  public InventoryItem item;
	public SrcWndKind src_wnd;

  public bool item_owned = true;
	public bool can_drop = true;
	public bool from_equipment;
  public bool from_storage;
  public bool show_set_bonus = true;
  public bool align_to_left = true;

  // Interaction
  public UserDropCb on_drop;

  public bool from_storage_window { get { return src_wnd == SrcWndKind.STORAGE; } }
  public bool from_shop { get { return src_wnd == SrcWndKind.SHOP; } }
  public bool from_jewellery { get { return src_wnd == SrcWndKind.JEWELLERY; } }
  public bool from_ability_upgrade { get { return src_wnd == SrcWndKind.ABILITY_UPG; } }
  public bool from_daily_rewards { get { return src_wnd == SrcWndKind.DAILY_REWARD; } }

  protected int inventory_idx = -1;
  public Transform slot_transform;
  protected UIWidget body;
  bool touch_began_on_wnd;

  /// <summary>
  /// touch_began_on_wnd is set by OnColliderPressed while a touch is down and cleared on every
  /// touch end. A later tap outside the window therefore closes it.
  /// </summary>
  public void Update() {
    if (!UI.IsTouchEnded())
      return;
    if (!touch_began_on_wnd)
      UI.Close(this);
    touch_began_on_wnd = false;
  }

  /// <summary>
  /// If an ExpandInventoryUI is open, the window closes at once and nothing else is set up. Without
  /// an IdRef on the source, inventory_idx stays -1.
  /// </summary>
  protected void Init() {
    if (UI.Find<ExpandInventoryUI>() != null) {
      UI.Close(this);
      return;
    }

    if (player == null)
      player = G.self.player;
    UI.MarkAsFloater(this);

    IdRef source_id = (source == null ? null : source.GetComponent<IdRef>());
    if (source_id != null)
      inventory_idx = (int) source_id.id;
  }

  void OnColliderPressed(GameObject go, bool pressed) {
    if (!pressed)
      return;

    touch_began_on_wnd = true;
  }

  /// <summary>
  /// Example with align_to_left, body width 200 and slot width 40: x moves left by 100+40+5 = 145.
  /// With slot height 40 and body height 300, y moves down by 0.5*(340)+10 = 180. The screen clamp
  /// runs even when there is no slot_transform.
  /// </summary>
  protected void PlaceWindowWithinScreenBounds(float hdiff = 0f)
  {
    if (slot_transform) {
      Bounds slot_bounds = NGUIMath.CalculateRelativeWidgetBounds(slot_transform);
      var pos = transform.InverseTransformPoint(slot_transform.position);
      if (align_to_left)
        pos.x -= 0.5f * body.width + slot_bounds.size.x + 5;
      else
        pos.x += slot_bounds.size.x + 5;
      pos.y -= 0.5f * (slot_bounds.size.y + body.height) + 10;
      transform.localPosition = pos;
    }
    CheckWindowScreenBounds(hdiff);
  }

  public void OnTake(GameObject w) {
    if (G.self.player != null)
      MoveToAnotherInventory(w, G.self.player.chest, G.self.player.inventory, L.T("Bag is full!"));
  }

  public void OnPut(GameObject w) {
    if (G.self.player != null)
      MoveToAnotherInventory(w, G.self.player.inventory, G.self.player.chest, L.T("Chest is full!"));
  }

  /// <summary>
  /// The item is consumed from src only when dst.AddItem returns an empty remainder, so a full
  /// destination leaves src unchanged. On failure the error floats 0.25 above the ground point
  /// under the pressed button, and the window stays open.
  /// </summary>
  void MoveToAnotherInventory(GameObject w, Inventory src, Inventory dst, string err_msg) {
    int idx = (int)source.GetIndexOr(-1);
    var res = dst.AddItem(item);
    if (res.IsEmpty()) {
      src.ConsumeItem(idx, item);
      ItemSoundInteraction(item);
      UI.Close(this);
      return;
    }

    Vector3 pos = UI.GetGroundPosition(w.transform.position);
    pos.y += 0.25f;
    FText.Create(err_msg, pos);
  }

  /// <summary>
  /// hdiff trims the measured bounds by hdiff/2 at the top and at the bottom before clamping. For
  /// each axis only one edge is corrected, and the min edge is checked first. Example: if the left
  /// edge sits at -clamp_x-20, pos.x becomes -clamp_x - bnds.min.x, which puts that edge exactly on
  /// -clamp_x.
  /// </summary>
  protected void CheckWindowScreenBounds(float hdiff) {
    Vector3 pos = transform.localPosition; 
    Bounds bnds = NGUIMath.CalculateRelativeWidgetBounds(transform);
    Vector3 mn = bnds.min;
    mn.y += 0.5f * hdiff;
    Vector3 mx = bnds.max;
    mx.y -= 0.5f * hdiff;
    bnds.min = mn;
    bnds.max = mx;
    mn = transform.localPosition + mn;
    mx = transform.localPosition + mx;
    float clamp_x = UI.MakeRestrictionCoord(Screen.width*0.5f, 0);
    float clamp_y = UI.MakeRestrictionCoord(Screen.height*0.5f, 0);
    if (mn.x < -clamp_x)
      pos.x = -clamp_x - bnds.min.x;
    else if (mx.x > clamp_x)
      pos.x = clamp_x - bnds.max.x;
    if (mn.y < -clamp_y)
      pos.y = -clamp_y - bnds.min.y;
    else if (mx.y > clamp_y)
      pos.y = clamp_y - bnds.max.y;
    transform.localPosition = pos;
  }

  /// <summary>
  /// With no source, the window just closes. Storage items go through the chest drop. Equipped gems
  /// leave the ability slots, and other equipped items are unequipped. Anything else is consumed
  /// from the inventory, which must succeed (Error.Verify). Every non-storage path then spawns loot
  /// at the player before on_drop runs.
  /// </summary>
  public void OnDrop(GameObject w) {
    if (source == null) {
      UI.Close(this);
      return;
    }

    if (player == null || G.self.player == null)
      return;

    var source_id = source.GetComponent<IdRef>();
    int idx = (source_id == null ? -1 : (int)source_id.id);

    if (from_storage) {
      if (source_id == null)
        DragDropChestItem.DropFromChest(item, -1);
      else
        DragDropChestItem.DropFromChest(item, idx);
      
    } else {
      if (from_equipment) {
        if (item.proto is ProtoGem)
          G.self.player.abilities.RemoveUnsafe(idx, EnumEquipmentCategory.Ability);
        else
          player.equipment.Unequip(item);
      } else {
        bool success_consume = player.inventory.ConsumeItem(idx, item);
        Error.Verify(success_consume);
      }

      Loot.DropFromInventory(G.self.player.transform, item);
    }

    if (on_drop != null) {
      on_drop(idx, item);
    }

    UI.Close(this);
  }

  /// <summary>
  /// Does nothing unless a CraftUI is already open. The slot index passed is -1 when the source has
  /// no IdRef.
  /// </summary>
  public void OnUpgrade(GameObject w) {
    CraftUI craft = UI.Find<CraftUI>();
    if (craft == null)
      return;
    var source_id = source.GetComponent<IdRef>();
    craft.SelectItem(source_id == null ? -1 : (int)source_id.id, item);
    ItemSoundInteraction(item);
    UI.Close(this);
  }

  public void OnSell(GameObject w) {
    ShopUI.SellFromSlot(source);
    CloseSelf();
  }

  /// <summary>
  /// Only direct children are visited. Every child whose name differs is deactivated, so a name
  /// that matches no child hides all of them.
  /// </summary>
  protected static void SelectChild(GameObject obj, string name) {
    foreach (Transform t in obj.transform) {
      var t_go = t.gameObject;
      t_go.SetActive(t_go.name == name);
    }
  }

  /// <summary>
  /// Clears the highlight on the originating slot before the base release runs.
  /// </summary>
  public override void OnRelease() {
    if (source) {
      var selection_go = source.FindChild("selection");
      if (selection_go != null)
        selection_go.SetActive(false);
    }
    base.OnRelease();
  }
}

}
