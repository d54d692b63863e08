/*
 * Reports player, resource, payment and device statistics to a sylavex Client that Init creates.
 * Player identity combines an installation id kept in PlayerPrefs, the Android advertising id or
 * device id, and a referrer read from app storage. Resource tracking works as a transaction:
 * EventBegin opens one pending Feature, LogResource adds up net amounts per resource, and
 * EventCommit turns gains into resources_in and losses into resources_out plus a spent_resource
 * event, sends the Feature and clears the state. EventDiscard drops the transaction without
 * sending it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using sylavex;

namespace game
{
	public static class NStats
	{
		private static Client nstats;
		/// <summary>
		/// At most one transaction is open; pending_resources belongs to it and is cleared together
		/// with it.
		/// </summary>
		private static Feature pending_event = null;
		private static Dictionary <string, int> pending_resources = new Dictionary<string, int>();
		private static uint TUTORIAL_ID = Configs.ID("@location/fields/00_tutorial/start");

		private static readonly string MEM_PREF_KEY = "MEMORY_SENT_TO_NSTATS";
		private static readonly string IID_PREF_KEY = "NSTATS_INSTALLATION_ID";

		/* sylavex init functions */

		private static void Msg(string message)
		{
		}

		public static void Init()
		{
			nstats = new Client();
			nstats.start(
				Application.temporaryCachePath + "/nstats.log", Settings.SYLAVEX_API_KEY, Settings.SYLAVEX_SERVERS);
			
			nstats.log_func = Msg;
		}

		private static void TraceDict(string tag, Dictionary<string, string> d) {
			foreach (var item in d) {
				Msg(tag + " " + item.Key + ": " + item.Value);
			}
		}

		public static string GetReferrer() {
			string referrerString = string.Empty;
			// On Android, reads the app's private file data.0 byte by byte, treats the bytes as
			// UTF-8 Base64 text and decodes that to the referrer. Other platforms, or a Java-side
			// exception, give the empty string.
			if(Application.platform == RuntimePlatform.Android) {
				try {
					using(AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					using(AndroidJavaObject activityObj = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					using(AndroidJavaObject fileObj = new AndroidJavaObject("java.lang.String", new object[] { "data.0" }))
					using(AndroidJavaObject fisObj = activityObj.Call<AndroidJavaObject>("openFileInput", new object[] { fileObj })) {
						// read file byte-by-byte is necesasary, there are some bugs with the read block mechanism
						var ms = new List<byte>();
						// http://developer.android.com/reference/java/io/InputStream.html
						// -1 means 'end of stream'
						int b = fisObj.Call<int>("read"); 
						// read returns one byte as 0..255, or -1 at end of stream, so the cast to
						// byte keeps every value.
						while(b != -1) {
							ms.Add((byte)b);
							b = fisObj.Call<int>("read"); 
						}
						// bytes -> base64 string
						string str_e = System.Text.Encoding.UTF8.GetString(ms.ToArray());
						// base64 -> unicode string
						byte[] data_d = System.Convert.FromBase64String(str_e);
						// decoded unicode will be a referrer string
						referrerString = System.Text.Encoding.UTF8.GetString(data_d);
						fisObj.Call("close");
					}
				} catch (AndroidJavaException) {

				}
			}
			return referrerString;
		}

		public static string GetPlayerId()
		{
			// Returns null until an installation id is stored. The first time G.self exists with a
			// non-empty RPC_TICKET, that ticket is stored as the id, and it stays because
			// SetInstallId never overwrites the key.
			bool has_iid = PlayerPrefs.HasKey(IID_PREF_KEY);
			if (!has_iid) {
				// just an extra care if the game API is not loaded yet
				if( G.self != null && G.RPC_TICKET.ToString().Length > 0) {
					SetInstallId(G.RPC_TICKET.ToString());
				} else {
					return null;
				}
			}
			return PlayerPrefs.GetString(IID_PREF_KEY);
		}

		public static string GetAdsId() {

			// Falls back to SystemInfo.deviceUniqueIdentifier on non-Android platforms or when the
			// advertising-id lookup throws.
			if(Application.platform == RuntimePlatform.Android) { 
				try {
					string ads_id = string.Empty;
					using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
						using (AndroidJavaObject mActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
							using (AndroidJavaClass adsClient = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient")) {
								// http://developer.android.com/reference/com/google/android/gms/ads/identifier/AdvertisingIdClient.Info.html
								using (AndroidJavaObject adsInfo = adsClient.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", mActivity)) {
									ads_id = adsInfo.Call<string>("getId").ToString();
									return ads_id;
								}
							}
						}
					}
				}catch(AndroidJavaException){
					// - "com.google.android.gms.ads.identifier.AdvertisingIdClient" - class not found
					// - call to getAdvertisingIdInfo - not contained or the service is unavailable
				}
			}

			// other platforms fall into here
			return SystemInfo.deviceUniqueIdentifier;
		}

		/// <summary>
		/// Returns null when there is no player id yet, and callers then send nothing. The ads id
		/// fills both the constructor argument and user_os_id.
		/// </summary>
		private static PlayerInfo MakePlayerInfo( int level, string fb_id_str ) {
			string player_id = GetPlayerId();
			if( player_id == null ) {
				return null;
			}
			string ads_id = GetAdsId();
			PlayerInfo pi = new PlayerInfo(player_id, 0, GetReferrer(), level, ads_id);
			pi.user_os_id = ads_id;
			
			// communicate fb id if possible
			ulong fb_id = 0;
			// fb_id stays unset when fb_id_str is null, empty or not a number.
			if(UInt64.TryParse(fb_id_str, out fb_id)) {
				pi.fb_id = fb_id;
			}

			return pi;
		}
		
		public static void UpdatePlayerInfo(DataPlayer data) {
			// A level of 0 is reported as 1, so a fresh player with level 0 is sent as level 1.
			PlayerInfo pi = MakePlayerInfo((int)(data.level > 0 ? data.level : 1), data.fb_id);
			if (pi != null) { 
				nstats.on( pi ); 
			}
		}
		public static void UpdatePlayerInfo() {
			if( G.self == null || G.self.player == null) {
				return;
			}
			PlayerInfo pi = MakePlayerInfo((int)G.self.player.xp.level, G.self.player.fb_id);
			if (pi != null && nstats != null) { 
				nstats.on( pi ); 
			}
		}

		public static void OnPause()
		{
			if (nstats != null)
			{
				nstats.pause();
			}
		}

		public static void OnResume()
		{
			if (nstats != null)
			{
				nstats.resume();
			}
		}

		public static void Destroy()
		{
			if (nstats != null)
			{
				nstats.destroy();
			}
		}

		public static void EventBegin(string name)
		{
			// Starting a new transaction drops the open one and its logged resources without
			// sending them.
			if (pending_event != null)
			{
				EventDiscard();
			}

			pending_event = new Feature(GetPlayerId(), name, 1);
		}

		public static void EventDiscard()
		{
			pending_event = null; 
			pending_resources.Clear();
		}

		public static void EventCommit()
		{
			// Returns without touching the open transaction when the client has not been started.
			if (nstats == null || pending_event == null)
			{
				return;
			}

			foreach (var item in pending_resources)
			{
				string resource = item.Key;
				int amount = item.Value;
				// Net zero amounts are skipped; for example, +5 then -5 of one resource appears in
				// neither map. A net of -30 goes into resources_out as "30" and also sends
				// spent_resource/<resource>/<event name>/<level bucket> with amount 30.
				if (amount > 0) {
					pending_event.resources_in[resource] = amount.ToString();
				} else if (amount < 0) {
					pending_event.resources_out[resource] = (-amount).ToString();
					SpendResource(resource, pending_event.name, (uint)Math.Abs (amount));
				}


			}

			Msg("Event: " + pending_event.name);
			TraceDict("IN", pending_event.resources_in);
			TraceDict("OUT", pending_event.resources_out);

			nstats.on(pending_event);
			// Clearing after sending lets the next EventBegin start from empty totals.
			EventDiscard();
		}

		public static void EventCommitIfHasResources()
		{
			// A resource whose net is zero still counts here, so a commit can send a Feature with
			// both maps empty.
			if(pending_resources.Count > 0)
			{
				EventCommit();
			}
			else
			{
				EventDiscard();
			}
		}

		public static void Event(string name, uint amount = 1)
		{
			// The player id in the Feature may be null if no installation id is stored yet.
			UpdatePlayerInfo ();
			Msg ("Simple event: " + name);
			if (nstats != null)
			{
				nstats.on(new Feature(GetPlayerId(), name, amount));
			}
		}

		public static void TutorialEvent(string name) {
			// Fires only while the current location is the tutorial start location, and prefixes
			// the name with "tutorial/".
			if( G.self != null && G.self.curr_loc_id == TUTORIAL_ID) {
				Event("tutorial/" + name);
			}
		}

		private static string GetResourceStrId(uint id)
		{
			if (id == Inventory.PAID_GEM_ID)
			{
				return "diamonds_paid";
			}
			if (id == Inventory.GEM_ID)
			{
				return "diamonds_bonus";
			}

			// Ids other than the two gem ids use the last path segment of their config strid; for
			// example, a/b/c gives c, and a strid with no "/" is used whole.
			string s = id.AsConf<ConfBase>().strid;
			int p = s.LastIndexOf("/");
			if (p >= 0) { return s.Substring(p+1); }
			return s;
		}

		public static bool ShouldLogResource(uint id)
		{
			// Only gold, mana, bonus gems and paid gems are tracked; LogResource ignores every
			// other id.
			return (id == XpGoldLootGenerator.GOLD_ID
					||
				id == (uint)EnumStock.MANA
			    	|| id == Inventory.GEM_ID
			        || id == Inventory.PAID_GEM_ID);
		}

		public static void LogResource(uint id, int amount)
		{
			if (pending_event == null)
			{
				return;
			}

			if (!ShouldLogResource(id))
			{
				return;
			}

			// Amounts add up per resource name within the open transaction; for example, +10 then
			// -25 leaves -15. Calls made with no open transaction are dropped.
			int current = 0;
			string resource = GetResourceStrId(id);

			if (pending_resources.ContainsKey(resource))
			{
				current = pending_resources[resource];
			}
			pending_resources[resource] = current + amount;
		}

		public static void LogResource(EnumStock stock, int amount) 
		{
			LogResource((uint)stock, amount);
		}

		public static void Payment(ConfBillingItem bi, string transaction_id) {

			// The diamond count comes from the first reward entry, so reward needs at least one
			// entry.
			uint diamonds = bi.reward[0].amount;
			uint usd_price = bi.usd_price;
			Msg("Payment: " + diamonds + " diamonds for " + usd_price + " USD, tx_id: " + transaction_id);
			sylavex.Payment p = new sylavex.Payment(transaction_id, 
				                    GetPlayerId(),
				                    "USD", 
				                    usd_price, 
				                    "Diamonds (paid)", 
				                    diamonds, 
				                    (long)G.time_stamp);

			nstats.on(p);
			// The Payment is sent even without loaded game state; only the level-bucketed event
			// needs G.self.
			if ( G.self == null) {
				return;
			}
			uint iap_count = (uint)(float)G.self.pmemory.GetOr(new VarName("IAP_COUNT"), (DynVal)0);
			// An IAP_COUNT of zero in player memory at call time marks this as the first purchase.
			if (iap_count == 0) {
				SendEventWithCurLevel("payment/by_levels/first");
			} else {
				SendEventWithCurLevel("payment/by_levels/recurring");
			}
		}

		public static void TrackMemory()
		{
			// The PlayerPrefs flag makes the memory-grade event go out once per install.
			if(!PlayerPrefs.HasKey(MEM_PREF_KEY))
			{
				Event("device/memory/" + PerfStats.GetMemGradeStr());
				PlayerPrefs.SetInt(MEM_PREF_KEY, 1);
			}
		}

		public static void SetInstallId(string iid)
		{
			if (!PlayerPrefs.HasKey(IID_PREF_KEY))
			{
				PlayerPrefs.SetString(IID_PREF_KEY, iid);
			}
		}

		static void SpendResource(string resource, string context, uint amount)
		{
			SendEventWithCurLevel("spent_resource/" + resource + "/" + context, amount);
		}

		public static void StartDungeon(string dungeon) {
			SendEventWithCurLevel("start_dungeon/" + dungeon);
		}

		/// <summary>
		/// The event is dropped when no player is loaded, because the bucket needs the current
		/// level. For example, level 12 turns start_dungeon/x into start_dungeon/x/11-15.
		/// </summary>
		static void SendEventWithCurLevel(string event_str, uint amount = 1) {
			if ( G.self == null || G.self.player == null) {
				return;
			}
			Event(event_str + "/" + getRangeLevelsByLevel((uint)G.self.player.xp.level), amount);
		}

		/// <summary>
		/// Buckets are five levels wide, and the two lowest carry a leading zero. Level 0 falls
		/// into 01-05, and level 31 and above give &gt;30.
		/// </summary>
		static string getRangeLevelsByLevel(uint level) {
			string result;
			if (level > 30) {
				result = ">30";
			} else if (level >= 26) {
				result = "26-30";
			} else if (level >= 21) {
				result = "21-25";
			} else if (level >= 16) {
				result = "16-20";
			} else if (level >= 11) {
				result = "11-15";
			} else if (level >= 6) {
				result = "06-10";
			} else { 
				result = "01-05";
			}
			return result;
		}
	}
}
