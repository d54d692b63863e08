// The host: does the engine's part around the game: creates G under the engine stand-in, runs its frames, taps on UI objects and prints the screen, from commands on standard input.
using System;
using System.Collections.Generic;
using UnityEngine;
using game;

static class Program {
	static int Main(string[] args) {
		if (args.Length > 0 && args[0] == "--write-configs") {
			return ConfigWriter.Write(args.Length > 1 ? args[1] : "host/configs.json", args.Length > 2 ? args[2] : "Resources/Build/configs/packed_bundle.en");
		}
		// The game server and chat stand-ins on 127.0.0.1, unless they run beside (--no-servers).
		server.RpcServer rpc = null;
		server.ChatServer chat = null;
		if (Array.IndexOf(args, "--no-servers") < 0) {
			try {
				rpc = new server.RpcServer(Settings.RPC_PORT);
				rpc.Start();
				chat = new server.ChatServer(Settings.CHAT_PORT);
				chat.Start();
			} catch (Exception e) {
				Console.WriteLine("server stand-ins not started (" + e.Message + "): the game runs without them");
			}
		}
		// The debug screen opens on the debug key (`key Menu`) only with --debug.
		Settings.DEBUG = Array.IndexOf(args, "--debug") >= 0;
		var go = new GameObject("G");
		go.AddComponent<G>();
		// The boot runs over a few frames: configs, save, services, then the town and the HUD.
		for (int i = 0; i < 600 && (G.status != GameStatus.LOADED || UI.Find<MainUI>() == null || !G.self.units.Contains(G.self.player)); i++) {
			Engine.Frame();
		}
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp);
			string arg = sp < 0 ? string.Empty : line.Substring(sp + 1).Trim();
			if (cmd == "quit") {
				break;
			} else if (cmd == "frames") {
				Engine.Frames(int.Parse(arg));
			} else if (cmd == "screen") {
				PrintScreen();
			} else if (cmd == "tap") {
				var target = FindByPath(arg);
				if (target == null) {
					Console.WriteLine("no object " + arg);
				} else {
					UICamera.Tap(target);
					Engine.Frame();
				}
			} else if (cmd == "key") {
				// A device key, e.g. the back key (Escape) that opens the quit alert.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				Engine.Frame();
			} else if (cmd.Length > 0) {
				Console.WriteLine("commands: tap <object path or label>, key <key name>, frames <n>, screen, quit");
			}
		}
		// As on a device: every object hears OnApplicationQuit, and G saves.
		Application.Quit();
		if (rpc != null) { rpc.Dispose(); }
		if (chat != null) { chat.Dispose(); }
		return 0;
	}

	static string PathOf(Transform t) {
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	/// <summary>
	/// The full path from a root, or the end of one: "btn_bag" finds ".../ui_main/btn_bag"; else
	/// the button a label with that text sits on (the debug screen's buttons share one name).
	/// </summary>
	static GameObject FindByPath(string path) {
		GameObject found = null;
		foreach (var root in Engine.Roots) {
			Walk(root.transform, t => {
				if (found != null || !t.gameObject.activeInHierarchy) { return; }
				string p = PathOf(t);
				if (p == path || p.EndsWith("/" + path)) { found = t.gameObject; }
			});
		}
		foreach (var root in Engine.Roots) {
			Walk(root.transform, t => {
				if (found != null || !t.gameObject.activeInHierarchy) { return; }
				var label = t.GetComponent<UILabel>();
				if (label == null || label.text != path) { return; }
				for (var b = t; b != null && found == null; b = b.parent) {
					if (b.GetComponent<UIEventListener>() != null) { found = b.gameObject; }
				}
			});
		}
		return found;
	}

	static void Walk(Transform t, Action<Transform> visit) {
		visit(t);
		for (int i = 0; i < t.childCount; i++) {
			Walk(t.GetChild(i), visit);
		}
	}

	static void PrintScreen() {
		var roots = new List<GameObject>(Engine.Roots);
		foreach (var root in roots) {
			Walk(root.transform, t => {
				if (!t.gameObject.activeInHierarchy) { return; }
				var wnd = t.GetComponent<UIWindowBase>();
				if (wnd == null) { return; }
				string wpath = PathOf(t);
				Console.WriteLine("window " + wnd.GetType().Name + " (" + wpath + ")");
				if (wnd is MainUI && G.self.player != null) {
					// The HUD draws these two as bars, not as text.
					var p = G.self.player;
					Console.WriteLine("  player_health_bar: " + (int)p.combat.HP + "/" + (int)p.combat.HP_MAX);
					Console.WriteLine("  player_xp_bar: level " + p.xp.level + ", " + (int)(p.xp.GetNextLevelProgress() * 100) + "% to the next");
				}
				Walk(t, c => {
					var label = c.GetComponent<UILabel>();
					if (label != null && c.gameObject.activeInHierarchy) {
						Console.WriteLine("  " + PathOf(c).Substring(wpath.Length + 1) + ": " + label.text);
					}
				});
			});
		}
	}
}
