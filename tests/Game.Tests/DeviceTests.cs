using UnityEngine;
using Xunit;
using game;

/// <summary>
/// The device's part around the game (issue 15) as the host does it: the app in the background
/// while the clock moves on.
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

		Engine.SendToAll("OnApplicationPause", true);
		Time.Pass(86400f);
		Engine.SendToAll("OnApplicationPause", false);
		Assert.Equal(today.raw + 1, DailyRewards.current_day.raw);
		// a new month starts a new list with its first reward
		Assert.Equal(DailyRewards.current_day.month == today.month ? unlocked + 1 : 1u, DailyRewards.CountUnlocked());
	}
}
