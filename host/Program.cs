// The host: does the engine's part around the game: creates G under the engine stand-in, runs its frames, taps on UI objects and prints the screen, from commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using game;

static class Program {
	static int Main(string[] args) {
		if (args.Length > 0 && args[0] == "--write-configs") {
			return ConfigWriter.Write(args.Length > 1 ? args[1] : "host/configs.json", args.Length > 2 ? args[2] : "Resources/Build/configs/packed_bundle.en", args.Length > 3 ? args[3] : null);
		}
		// The game server and chat stand-ins on 127.0.0.1, unless they run beside (--no-servers);
		// --serve <folder>: the files the RPC stand-in serves over GET (dlc/<platform>/, ext_cfg/).
		int serve = Array.IndexOf(args, "--serve");
		server.RpcServer rpc = null;
		server.ChatServer chat = null;
		if (Array.IndexOf(args, "--no-servers") < 0) {
			try {
				rpc = new server.RpcServer(Settings.RPC_PORT, serve >= 0 && serve + 1 < args.Length ? args[serve + 1] : null);
				rpc.Start();
				GivePlayers(rpc);
				chat = new server.ChatServer(Settings.CHAT_PORT);
				chat.Start();
			} catch (Exception e) {
				Console.WriteLine("server stand-ins not started (" + e.Message + "): the game runs without them");
			}
		}
		// The host stands for the phone the game is built for: its store, its downloads.
		Application.platform = RuntimePlatform.Android;
		// The debug screen opens on the debug key (`key Menu`) only with --debug.
		Settings.DEBUG = Array.IndexOf(args, "--debug") >= 0;
		var go = new GameObject("G");
		go.AddComponent<G>();
		go.AddComponent<LoadingCaption>();
		// The boot runs over a few frames: configs, save, services, then the town and the HUD.
		for (int i = 0; i < 600 && (G.status != GameStatus.LOADED || UI.Find<MainUI>() == null || !G.self.units.Contains(G.self.player)); i++) {
			Engine.Frame();
		}
		// The windows that open by themselves at the start (today's daily rewards) have started too.
		Engine.Frames(30);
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
				} else if (!UICamera.Tap(target)) {
					Console.WriteLine("tap " + arg + " hits nothing");
				} else {
					Settle();
				}
			} else if (cmd == "key") {
				// A device key, e.g. the back key (Escape) that opens the quit alert.
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
				Settle();
			} else if (cmd == "touch") {
				// A finger's tap on the world, where the world camera sees the object or the ground point.
				Vector3 screen;
				if (WorldToScreen(arg, out screen)) {
					Engine.Touch(screen, screen);
					Settle();
				}
			} else if (cmd == "drag") {
				// A finger drawn from the screen's middle by dx,dy pixels.
				var d = arg.Split(',');
				var from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
				var cam = G.self.wcamera.transform;
				Vector3 was = cam.position;
				Engine.Touch(from, from + new Vector3(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture), 0));
				Console.WriteLine("world camera: " + Xyz(was) + " -> " + Xyz(cam.position));
			} else if (cmd == "drop") {
				// NGUI's drag of a window's object, let go over another (an item onto the smith's upgrade pane).
				int end = arg.IndexOf(' ');
				var item = end < 0 ? null : FindByPath(arg.Substring(0, end));
				// the surface shows once the drag has begun
				var surface = end < 0 ? null : FindByPath(arg.Substring(end + 1), -1, true);
				if (item == null || surface == null || !UICamera.Drag(item, Vector2.one, surface)) {
					Console.WriteLine("no drop " + arg);
				} else {
					Settle();
				}
			} else if (cmd == "type") {
				// As the device's keyboard does: the input gets the focus and the text, and its return key submits and closes it.
				int end = arg.IndexOf(' ');
				var target = FindByPath(end < 0 ? arg : arg.Substring(0, end));
				var input = target == null ? null : target.GetComponent<UIInput>();
				if (input == null) {
					Console.WriteLine("no input " + arg);
				} else {
					input.isSelected = true;
					input.value = end < 0 ? string.Empty : arg.Substring(end + 1);
					input.Submit();
					input.RemoveFocus();
					Settle();
				}
			} else if (cmd == "sleep") {
				// The app goes to the background, the device's clock moves on, and the app comes back.
				Engine.SendToAll("OnApplicationPause", true);
				Time.Pass(float.Parse(arg, CultureInfo.InvariantCulture));
				Engine.SendToAll("OnApplicationPause", false);
				Settle();
			} else if (cmd.Length > 0) {
				Console.WriteLine("commands: tap <object path or label>, key <key name>, type <input path> <text>, sleep <seconds>, touch <world object or x,z>, drag <dx,dy>, drop <object path> <surface path>, frames <n>, screen, quit");
			}
		}
		// As on a device: every object hears OnApplicationQuit, and G saves.
		Application.Quit();
		if (rpc != null) { rpc.Dispose(); }
		if (chat != null) { chat.Dispose(); }
		return 0;
	}

	/// <summary>
	/// Where the world camera sees a world object (its collider's middle) or the ground point "x,z".
	/// Prints the point and where it is on the screen.
	/// </summary>
	static bool WorldToScreen(string what, out Vector3 screen) {
		var xz = what.Split(',');
		float x, z;
		Vector3 point;
		if (xz.Length == 2 && float.TryParse(xz[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(xz[1], NumberStyles.Float, CultureInfo.InvariantCulture, out z)) {
			point = new Vector3(x, 0, z);
		} else {
			// A unit or chest by its config's key (units share their prefab's name), else an object's path.
			var unit = G.self.units.Find(u => u.proto.strid == what);
			var chest = G.self.chests.Find(c => c != null && c.proto.strid == what);
			var go = unit != null ? unit.gameObject : chest != null ? chest.gameObject : FindByPath(what, LayerMask.NameToLayer("UI"));
			if (go == null) {
				Console.WriteLine("no world object " + what);
				screen = Vector3.zero;
				return false;
			}
			var col = go.GetComponent<Collider>();
			point = col != null ? col.bounds.center : go.transform.position;
		}
		var cam = G.self.wcamera.camera;
		screen = cam.WorldToScreenPoint(point);
		bool seen = screen.z > 0 && screen.x >= 0 && screen.x < Screen.width && screen.y >= 0 && screen.y < Screen.height;
		if (!seen) {
			Console.WriteLine("touch " + Xyz(point) + ": not in the world camera's view");
			return false;
		}
		// What the world camera's ray meets there, as G's world input casts it.
		RaycastHit hit;
		string met = "the ground";
		if (Physics.Raycast(cam.ScreenPointToRay(screen), out hit, Mathf.Infinity, cam.cullingMask)) {
			var u = hit.collider.GetComponentInParent<Unit>();
			var c = hit.collider.GetComponentInParent<Chest>();
			met = u != null ? u.proto.strid : c != null ? c.proto.strid : PathOf(hit.collider.transform);
		}
		Console.WriteLine("touch " + Xyz(point) + " at screen " + (int)screen.x + "," + (int)screen.y + ": " + met);
		return true;
	}

	static string Xyz(Vector3 v) {
		return string.Format(CultureInfo.InvariantCulture, "{0:0.0},{1:0.0},{2:0.0}", v.x, v.y, v.z);
	}

	/// <summary>
	/// A frame, then more until what it opened has started: a window's Start may open another (the bag its counters).
	/// </summary>
	static void Settle() {
		Engine.Frame();
		for (int i = 0; i < 10 && Engine.Unstarted; i++) {
			Engine.Frame();
		}
	}

	/// <summary>
	/// A few players for the RPC stand-in, each with a sword: Ann and Bob are Facebook friends of the
	/// sign-in stand-in's test user, Bob and Cid VK friends (the tavern lists them once signed in), beside
	/// two VK friends who don't play (to invite); all of them are online players a new player meets in
	/// the town as strangers.
	/// </summary>
	static void GivePlayers(server.RpcServer rpc) {
		string[] names = { "Ann", "Bob", "Cid" };
		for (uint i = 0; i < names.Length; i++) {
			var p = new DataPlayer();
			p.reset();
			p.id = 101 + i;
			p.name = names[i];
			p.level = 1 + i;
			// A new player's rating (7: his sword at @config/gold's speeds), so he meets them: he asks for 5 to 8.
			p.rating = 7;
			p.fb_id = i < 2 ? "fb" + p.id : string.Empty;
			p.vk_id = i > 0 ? "vk:" + (100 + p.id) : string.Empty;
			var sword = new DataItem();
			sword.reset();
			sword.player_id = p.id;
			sword.id = 1;
			sword.list = 1;
			sword.loot_level = 1;
			sword.proto_id = Configs.ID("@item/weapon/sword/old_sword/1");
			rpc.AddPlayer(p, sword);
			if (p.fb_id.Length > 0) { FB.friends.Add(new[] { p.fb_id, p.name }); }
			if (p.vk_id.Length > 0) { com.playGenesis.VkUnityPlugin.VkApi.friends.Add(((100 + p.id).ToString(), p.name, string.Empty, true)); }
		}
		com.playGenesis.VkUnityPlugin.VkApi.friends.Add(("301", "Dan", "Orlov", false));
		com.playGenesis.VkUnityPlugin.VkApi.friends.Add(("302", "Eve", "Sokolova", false));
	}

	static string PathOf(Transform t) {
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	/// <summary>
	/// The full path from a root, or the end of one: "btn_bag" finds ".../ui_main/btn_bag" (not under
	/// a root on skip_layer; hidden ones too with hidden_too); else the button a label with that text sits on (the
	/// debug screen's buttons share one name). An end ~N, as in the prefab format, is the Nth shown object of
	/// that path: "inventory_item~3" the bag's third slot.
	/// </summary>
	static GameObject FindByPath(string path, int skip_layer = -1, bool hidden_too = false) {
		GameObject found = null;
		int nth, tilde = path.LastIndexOf('~');
		if (tilde > 0 && int.TryParse(path.Substring(tilde + 1), out nth)) {
			path = path.Substring(0, tilde);
		} else {
			nth = 1;
		}
		foreach (var root in Engine.Roots) {
			if (root.layer == skip_layer) { continue; }
			Walk(root.transform, t => {
				if (found != null || !(hidden_too || t.gameObject.activeInHierarchy)) { return; }
				string p = PathOf(t);
				if ((p == path || p.EndsWith("/" + path)) && --nth == 0) { found = t.gameObject; }
			});
		}
		foreach (var root in Engine.Roots) {
			if (root.layer == skip_layer) { continue; }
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
					// Where the hero stands, in which location, and whom he attacks.
					Console.WriteLine("  player: at " + Xyz(p.transform.position) + " in " + G.self.curr_loc.proto.strid + (p.combat.target != null ? ", attacking " + p.combat.target.proto.strid : string.Empty));
					// The chat button's notices are sprites: the new-message shine and the private-message badge.
					foreach (var notice in new[] { "chat/shine", "chat/message" }) {
						var n = t.Find(notice);
						if (n != null && n.gameObject.activeInHierarchy) { Console.WriteLine("  " + notice + ": lit"); }
					}
					// The other units' health bars: the summoned friend, the monsters, the strangers.
					foreach (var u in G.self.units) {
						if (u == p || u.party == EnumParty.NONE || !u.gameObject.activeInHierarchy) { continue; }
						var ch = u as Character;
						var who = ch != null && !string.IsNullOrEmpty(ch.name) ? ch.name + " (" + u.party + ")" : u.proto.strid;
						// and the status effects on it (a bleeding: `, Bleeding`)
						string effects = string.Empty;
						foreach (EnumStatusEffect e in Enum.GetValues(typeof(EnumStatusEffect))) {
							var se = u.stat_effects.Find(e);
							if (se != null) { effects += ", " + se.status_text; }
						}
						Console.WriteLine("  unit " + who + ": " + (int)u.combat.HP + "/" + (int)u.combat.HP_MAX + ", kills " + u.combat.kills + effects);
					}
				}
				Walk(t, c => {
					if (c == t || !c.gameObject.activeInHierarchy) { return; }
					string path = PathOf(c).Substring(wpath.Length + 1);
					var label = c.GetComponent<UILabel>();
					if (label != null) {
						Console.WriteLine("  " + path + ": " + label.text);
					}
					// A daily reward's lock and claimed marks are sprites.
					if (wnd is DailyRewardUI && (c.name == "lock" || c.name == "claimed")) { Console.WriteLine("  " + path + ": shown"); }
					// An ability slot's cooldown is a fill over it, drawn while it runs.
					var fill = c.GetComponent<UISprite>();
					if (c.name == "cooldown" && c.parent.parent.name == "slots" && fill != null && fill.fillAmount > 0f) {
						Console.WriteLine("  " + path + ": " + (int)Math.Ceiling(fill.fillAmount * 100) + "% left");
					}
				});
			});
		}
	}
}

/// <summary>
/// Prints the loading screen's caption, as `screen` would, each time it changes (the boot's and a travel's steps).
/// </summary>
class LoadingCaption : MonoBehaviour {
	string shown;

	void LateUpdate() {
		var loading = UI.Find<LoadingUI>();
		string text = loading == null ? null : loading.GetChild("progress_bar/txt_connect").GetComponent<UILabel>().text.Trim();
		if (!string.IsNullOrEmpty(text) && text != shown) { Console.WriteLine("window LoadingUI: progress_bar/txt_connect: " + text); }
		shown = text;
	}
}
