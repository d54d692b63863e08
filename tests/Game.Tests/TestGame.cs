using System;
using System.IO;
using UnityEngine;
using game;

/// <summary>
/// Starts the game for tests as host/ does: G on the engine stand-in, frames until the town and
/// the main HUD are up.
/// </summary>
public static class TestGame {
	// The game's file helpers fix the data folder on first use, so one folder serves the process
	// and a fresh start empties it.
	static readonly string data_path = Path.Combine(Path.GetTempPath(), "game_tests_" + Guid.NewGuid().ToString("N"));

	public static void Start() {
		Start(false);
	}

	public static void Start(bool keep_data) {
		Boot(keep_data);
		// Today's daily rewards, then the starter pack, open by themselves at the start: closed as a
		// player does, so a test begins in the plain town.
		for (int i = 0; i < 30 && UI.Find<DailyRewardUI>() == null; i++) {
			Engine.Frame();
		}
		UI.Close<DailyRewardUI>();
		for (int i = 0; i < 30 && UI.Find<StarterPackUI>() == null; i++) {
			Engine.Frame();
		}
		UI.Close<StarterPackUI>();
		Engine.Frames(1);
	}

	public static void Boot(bool keep_data) {
		// Windows left open by an earlier test are closed as the game closes them, so the counts
		// they keep in statics (CountersUI's pushes) are given back before the engine resets.
		// (A window whose Start failed in an earlier test fails its close too: the reset drops it.)
		try { UI.Close<UIWindowBase>(); } catch (Exception) { }
		Engine.Reset();
		// The reset (here or in a test of its own) drops units without the release that takes them
		// out of Combat's list (a static) when the game leaves a location, so the list is emptied
		// and the next game's units seek their targets among their own alone.
		// The earlier game's analytics sender stops as at its quit (its threads would pick up the next
		// game's event files and send them to the earlier test's server).
		NStats.Destroy();
		// The counters' pushes (statics) that a window left when a test ended before its close.
		typeof(CountersUI).GetField("counter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0u);
		typeof(CountersUI).GetField("visible", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		// The strangers met (a static list) go as when the player leaves a location.
		Stranger.DestroyAll();
		// The offers, a static list too, run their scripts afresh at each start, as at the app's.
		SpecialOffers.Clear();
		// Windows the reset dropped unreleased (a test of its own resets the engine) leave their handlers.
		DailyRewards.OnChange = null;
		SpecialOffers.OnChange = null;
		((System.Collections.IList)typeof(Combat).GetField("units", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
		if (!keep_data) {
			// An earlier game's background sender may still be writing its cache there: tried again.
			for (int i = 0; i < 20 && Directory.Exists(data_path); i++) {
				try { Directory.Delete(data_path, true); } catch (IOException) { System.Threading.Thread.Sleep(10); }
			}
			// Where an earlier test fixed the game's data folder elsewhere.
			FS.DeleteFile(G.SAVE_FILE);
			FS.DeleteFile("ext_cfg/bundle.bytes");
			FS.DeleteFile("ext_cfg/meta.bytes");
			PlayerPrefs.DeleteAll();
		}
		Directory.CreateDirectory(data_path);
		Engine.PersistentDataPath = data_path;
		var go = new GameObject("G");
		go.AddComponent<G>();
		// Up means the town's script has spawned the player too.
		for (int i = 0; i < 600 && (G.status != GameStatus.LOADED || UI.Find<MainUI>() == null || !G.self.units.Contains(G.self.player)); i++) {
			Engine.Frame();
		}
		Engine.Frames(2);
	}
}
