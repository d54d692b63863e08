/*
 * Shows a window listing what the player has gained on the current level and offers to resume play
 * or return to town. Start gathers the new items from inventory, equipment and abilities into one
 * list, sorts it with Inventory.HumanSort, and fills a grid with clones of a template row.
 * Resuming closes PauseUI and then this window. Returning calls DropLootHelper.DropForRevive on
 * the player object, logs leaving the current location with reason "return", and starts the
 * town-travel coroutine on G.self.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game {

public class ReturnToTownUI : UIWindow<ReturnToTownUI> {
	public static readonly string[] PREFABS = new string[]{"collected_window",};
	
	void Start() {
		UI.MarkAsFloater(this); // CloseSelf will not affect player's movement
		UI.MarkExclusive(this); // disallows other windows to appear on top of this one
		MakeButton("close_btn", CloseSelf);
		GetChild("resume_btn/txt_resume").GetComponent<UILabel>().text = L.T("Resume Game");
		MakeButton("resume_btn", ResumeGame);

		GetChild("return_btn/txt_return").GetComponent<UILabel>().text = L.T("Return to Town");
		MakeButton("return_btn", DoReturnToTown);

		var descr_text = GetChild("description").GetComponent<UILabel>();
		descr_text.text = L.T("You will lose all collected loot from this level");

		// All three sources append to one list, so a single sort orders them together.
		List<InventoryItem> items = new List<InventoryItem>();
		G.self.player.inventory.GetNewItems(items);
		G.self.player.equipment.GetNewItems(items);
		G.self.player.abilities.GetNewItems(items);
		Inventory.HumanSort(items);

		var grid = GetChild("scroll_view/grid").GetComponent<UIGrid>();
		var tpl = GetChild("scroll_view/grid/item");
		for (int i=0; i<items.Count; ++i) {
			var item = items[i];
			var stock = item.stock;
			var go = CloneTpl(tpl);
			go.SetActive(true);
			go.GetChild("selection").SetActive(false);
			// ProtoItem stocks get the full item info; any other stock gets only stock info, with
			// the item amount cast to uint.
			if (stock is ProtoItem) {
				FillItemInfo(go, item, true);
			} else {
				FillStockInfo(go, stock, (uint)item.amount);
			}
			var go_nm = go.GetChild("txt_name");
			go_nm.GetComponent<UILabel>().text = item.GetName();
			go.AddComponent<InventoryItemRef>().item = item;

			var ii = go.AddComponentOnce<ItemInfoComponent>();
			// Info windows opened from these rows get item_owned set to false through
			// SetupItemInfo.
			ii.onOpened = SetupItemInfo;
			ii.Refresh();
		}
		// The template is hidden only after cloning, and the grid is repositioned once, after
		// every row has been added.
		tpl.SetActive(false);
		grid.Reposition();
		gameObject.AddComponentOnce<PauseComponent>();
	}

    void SetupItemInfo(ItemInfoUI wnd)
    {
        wnd.item_owned = false;
    }

	void DoReturnToTown(GameObject go = null) {
		DropLootHelper.DropForRevive(G.self.player.gameObject);
		G.self.curr_loc.LogLeave("return");
		G.self.StartCoroutine(G.self.GoToLocation(G.TOWN_ID, 0));
	}

	void ResumeGame(GameObject go = null) {
		UI.Close<PauseUI>();
		CloseSelf();
	}
}

} // ns
