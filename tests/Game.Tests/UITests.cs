using UnityEngine;
using Xunit;
using game;

public class UITests {
	// The HUD that the game opened through UI.Open, a tap on its options button, the options window
	// that opens from its prefab, and a tap on that window's close button that really closes it.
	[Fact]
	public void HudOptionsButton_OpensOptions_CloseButtonClosesIt() {
		TestGame.Start();
		MainUI main = UI.Find<MainUI>();
		Assert.NotNull(main);

		Assert.True(UICamera.Tap(main.GetChild("options")));
		Engine.Frame();
		OptionsUI options = UI.Find<OptionsUI>();
		Assert.NotNull(options);
		Assert.Equal(L.T("Options"), options.GetChild("txt_title").GetComponent<UILabel>().text);
		Assert.Equal(0f, G.time_scale);

		GameObject go = options.gameObject;
		Assert.True(UICamera.Tap(options.GetChild("close_btn")));
		Engine.Frame();
		Assert.Null(UI.Find<OptionsUI>());
		Assert.True(go == null);
		Assert.NotEqual(0f, G.time_scale);
		Assert.Same(main, UI.Find<MainUI>());
	}

	// The HUD's bag button opens the inventory; a tap on the equipped item opens its info window
	// for that item; the bag button again closes the inventory and the info with it.
	[Fact]
	public void BagButton_OpensInventory_TapOnItemShowsItsInfo() {
		TestGame.Start();
		MainUI main = UI.Find<MainUI>();
		Assert.True(UICamera.Tap(main.btn_bag));
		Engine.Frame();
		EquipmentUI inventory = UI.Find<EquipmentUI>();
		Assert.NotNull(inventory);

		GameObject slot = inventory.ev.eslots[0];
		InventoryItem item = slot.GetComponent<InventoryItemRef>().item;
		Assert.True(UICamera.Tap(slot));
		Engine.Frame();
		ItemInfoUI info = UI.FindItemInfo();
		Assert.IsType<RegularItemInfoUI>(info);
		Assert.Same(slot, info.source);
		Assert.True(info.item.IsEqual(item));
		Assert.Contains(info.GetChildRecursive("floating_text").GetComponentsInChildren<UILabel>(), l => l.text == item.GetName());

		Assert.True(UICamera.Tap(main.btn_bag));
		Engine.Frame();
		Assert.Null(UI.Find<EquipmentUI>());
		Assert.Null(UI.FindItemInfo());
	}

	[Fact]
	public void ErrorWindow_ShowsText_OkCallsBackAndCloses() {
		TestGame.Start();
		GameObject tapped = null;
		ErrorMessageUI wnd = UI.ShowError("Title", "Something failed", "Retry", go => tapped = go);
		Engine.Frame();
		Assert.Equal("Something failed", wnd.GetChild("txt_description").GetComponent<UILabel>().text);
		Assert.Equal("Retry", wnd.GetChild("txt_ok_btn").GetComponent<UILabel>().text);
		Assert.False(wnd.GetChild("close_btn").activeSelf);

		GameObject ok = wnd.GetChild("ok_btn");
		Assert.True(UICamera.Tap(ok));
		Assert.Same(ok, tapped);
		Assert.Null(UI.Find<ErrorMessageUI>());
	}

	// An exclusive window gets the background right below it, above the windows opened before;
	// a tap on the background closes a floater but not a window without a close button.
	[Fact]
	public void ExclusiveWindow_BackgroundBelowIt_TapClosesOnlyAFloater() {
		TestGame.Start();
		int depth_before = UI.depth_counter;
		bool bg_before = UI.exclusive_bg.activeSelf;

		ChoiceUI fixed_wnd = UI.ShowChoice("Sure?", "Yes", null, "No");
		Engine.Frame();
		ErrorMessageUI floater = UI.ShowError("B", "with close button", null, null, true);
		Engine.Frame();
		Assert.True(UI.exclusive_bg.activeSelf);
		int bg_depth = UI.exclusive_bg.GetComponent<UIPanel>().depth;
		Assert.True(bg_depth < floater.depth);
		Assert.True(bg_depth > fixed_wnd.depth);
		Assert.True(fixed_wnd.depth > depth_before);

		Assert.True(UICamera.Tap(UI.exclusive_bg));
		Assert.True(floater.released);
		Assert.Null(UI.Find<ErrorMessageUI>());
		Assert.Equal(fixed_wnd.depth - 1, UI.exclusive_bg.GetComponent<UIPanel>().depth);

		Assert.True(UICamera.Tap(UI.exclusive_bg));
		Assert.Same(fixed_wnd, UI.Find<ChoiceUI>());

		UI.Close(fixed_wnd);
		Assert.Equal(bg_before, UI.exclusive_bg.activeSelf);
		Assert.Equal(depth_before, UI.depth_counter);
	}

	// A window that allows no second instance is replaced by the new one; ChoiceUI allows several,
	// and its action button calls back and closes only its own dialog.
	[Fact]
	public void SecondOpen_ReplacesTheOpenWindow_UnlessSeveralAreAllowed() {
		TestGame.Start();
		ErrorMessageUI first = UI.ShowError("A", "first");
		int depth = UI.depth_counter;
		ErrorMessageUI second = UI.ShowError("B", "second");
		Assert.NotSame(first, second);
		Assert.True(first.released);
		Assert.Same(second, UI.Find<ErrorMessageUI>());
		Assert.Equal(depth, UI.depth_counter);
		Engine.Frame();
		Assert.True(first == null);
		Assert.Equal("second", second.GetChild("txt_description").GetComponent<UILabel>().text);
		UI.Close(second);

		int actions = 0;
		ChoiceUI a = UI.ShowChoice("first?", "Yes", go => actions++, "No");
		ChoiceUI b = UI.ShowChoice("second?", "Yes", go => actions += 10, "No");
		Assert.NotSame(a, b);
		Engine.Frame();
		Assert.True(UICamera.Tap(b.GetChild("resume_btn")));
		Assert.Equal(10, actions);
		Assert.Same(a, UI.Find<ChoiceUI>());

		ChoiceUI c = UI.ShowChoice("third?", "Yes", null, "No", null, true);
		Assert.Same(c, UI.Find<ChoiceUI>());
		Engine.Frame();
		Assert.True(a == null);
	}

	// Windows of one instance group replace each other: the storage closes the inventory.
	[Fact]
	public void InstanceGroup_NewWindowClosesTheOther() {
		TestGame.Start();
		EquipmentUI inventory = UI.Open<EquipmentUI>();
		Engine.Frame();
		StorageUI storage = UI.Open<StorageUI>();
		Assert.True(inventory.released);
		Assert.Same(storage, UI.Find<StorageUI>());
		Assert.Null(UI.Find<EquipmentUI>());
		Engine.Frame();
		Assert.True(inventory == null);
		UI.Close(storage);
	}

	// Close runs the window's release and its OnClosed once, however often it is called.
	[Fact]
	public void Close_ReleasesOnce() {
		TestGame.Start();
		int closed = 0;
		ErrorMessageUI wnd = UI.ShowError("T", "x");
		wnd.OnClosed += () => closed++;
		UI.Close(wnd);
		UI.Close(wnd);
		UI.Close<ErrorMessageUI>();
		Assert.Equal(1, closed);
		Engine.Frame();
		Assert.True(wnd == null);
	}
}
