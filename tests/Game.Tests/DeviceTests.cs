using UnityEngine;
using Xunit;
using game;

/// <summary>
/// The device's part around the game as the host does it: the app in the background
/// while the clock moves on, and the bank on the phone's store.
/// </summary>
public class DeviceTests {
	// the host's sleep: a day in the background gives the next day's reward when the app comes back
	[Fact]
	public void Sleep_ADayInTheBackground_UnlocksTheNextDailyReward() {
		TestGame.Start();
		uint unlocked = DailyRewards.CountUnlocked();
		MonthDay today = DailyRewards.current_day;
		Assert.True(unlocked > 0);
		Engine.SendToAll("OnApplicationPause", true);
		Engine.SendToAll("OnApplicationPause", false);
		Assert.Equal(unlocked, DailyRewards.CountUnlocked());
		Engine.Frames(3);
		Assert.Null(UI.Find<DailyRewardUI>());

		Engine.SendToAll("OnApplicationPause", true);
		Time.Pass(86400f);
		Engine.SendToAll("OnApplicationPause", false);
		Assert.Equal(today.raw + 1, DailyRewards.current_day.raw);
		// a new month starts a new list with its first reward
		Assert.Equal(DailyRewards.current_day.month == today.month ? unlocked + 1 : 1u, DailyRewards.CountUnlocked());
		// and its window opens again, as at the start
		Engine.Frames(3);
		Assert.NotNull(UI.Find<DailyRewardUI>());
	}

	// the bank from the gems counter's + on the phone: the store lists the packs with its price and
	// currency, so the bank fills at once
	[Fact]
	public void Bank_OnThePhone_ListsThePacksAtTheStoresPrices() {
		Application.platform = RuntimePlatform.Android;
		try {
			TestGame.Start();
			Assert.True(UICamera.Tap(UI.Find<MainUI>().btn_bag));
			Engine.Frames(2);
			Assert.True(UICamera.Tap(UI.Find<CountersUI>().GetChild("crystal_counter/btn_add")));
			Engine.Frames(2);
			BillingGemsUI bank = UI.Find<BillingGemsUI>();
			Assert.True(bank.GetChild("window").activeSelf);
			var prices = new System.Collections.Generic.List<string>();
			foreach (Transform item in bank.GetChild("window/scroll_view/grid").transform) {
				if (item.gameObject.activeSelf) {
					prices.Add(item.gameObject.GetChild("txt_item_price").GetComponent<UILabel>().text);
				}
			}
			Assert.Equal(new[] { "$1.00", "$2.00", "$20.00" }, prices);
			// the recommended and the popular packs stand apart
			Assert.Equal("$10.00", bank.GetChild("window/txt_price").GetComponent<UILabel>().text);
			Assert.Equal("$5.00", bank.GetChild("window/get_free_bgr/txt_price").GetComponent<UILabel>().text);
		} finally {
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}
}
