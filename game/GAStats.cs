using System;

using UnityEngine;

namespace game
{
	public static class GAStats
	{
		public enum CustomDimension {
			LEVEL          = 1,
			LIFETIME       = 2,
			SESSION        = 3,
			SYSTEM_LANGUAGE = 4
		}
		
		public static readonly uint SESSION_INTERVAL = 1800; // seconds
		
		#if UNITY_ANDROID
		private static readonly string PLUGIN_CLASS = "com.lorvonix.utils.gabh.GoogleAnalyticsPlugin";
		private static AndroidJavaClass gabh = new AndroidJavaClass(PLUGIN_CLASS);
		#endif
		
		private static readonly uint SECONDS_PER_DAY = 24 * 60 * 60;
		
		private static Boolean session_data_loaded = false;
		public static uint last_session_stamp { get; private set; }
		public static uint total_sessions { get; private set; }
		
		private static uint last_tracked_session = 0;
		
		private static bool is_debug { get {
			return false;
			}
		}
		
		private static string GetTrackerId() {
		#if UNITY_IOS
			return Settings.GA_TRACKING_ID_IOS;
		#elif UNITY_ANDROID
			return Settings.GA_TRACKING_ID_ANDROID;
		#else 
			return String.Empty;
		#endif
		}

		private static bool CheckGABH() {

		#if UNITY_ANDROID
			if(gabh != null) {
				return true;
			}
		#endif

			return false;
		}

		public static void Init() {
		#if UNITY_ANDROID
			// Call a static method
			// method name, params
			if(gabh != null){
				gabh.CallStatic("init", new object[]{
					GetTrackerId(), 
					(int)SESSION_INTERVAL,
					is_debug});
			}
		#endif	
		}
		
		public static void SetCustomDimensionValue(CustomDimension dimension, uint value) {
			SetCustomDimensionValue(dimension, value.ToString());
		}
		
		public static void SetCustomDimensionValue(CustomDimension dimension, string value) {
			if(CheckGABH ()) {
				#if UNITY_ANDROID
				gabh.CallStatic("setCustomDimensionValue", new object[] {(int)dimension, value});
				#endif
			}
		}
		
		public static void SetScreen(string screen) {
			if(CheckGABH ()) {
				#if UNITY_ANDROID
				gabh.CallStatic("trackScreen", screen);
				#endif
			}
		}
		
		public static void TrackTiming(string category, string name, long value_ms) {
			if(CheckGABH ()) {
				#if UNITY_ANDROID
				gabh.CallStatic("trackTiming", new object[] {category, name, value_ms});
				#endif
			}
		}
		
		public static void TrackEvent(string category, string action, string label = "") {
			if(CheckGABH ()) {
				#if UNITY_ANDROID
				gabh.CallStatic("trackEvent", new object[] {category, action, label});
				#endif
			}
		}
		
		public static void TrackPayment(ConfBillingItem item, string order_id) {

			if(!CheckGABH ()) { 
				return;
			}

			#if UNITY_ANDROID
			gabh.CallStatic("trackPayment", new object[] { 
				order_id, 
				item.id,
				item.id,
				"gems",
				(long)item.usd_price,
				(long)1});
			#endif
		}

		public static void LoadSessionData(DataPlayer dp)
		{
			last_session_stamp = dp.last_session_stamp;
			total_sessions = dp.total_sessions;
			
			SetCustomDimensionValue(CustomDimension.LEVEL, dp.level);
			uint reg_time = dp.reg_time <= 0 ? (uint)G.time_stamp : dp.reg_time;
			uint lifetime = (uint)((G.time_stamp - reg_time) / SECONDS_PER_DAY);
			SetCustomDimensionValue(CustomDimension.LIFETIME, lifetime);
			
			SetCustomDimensionValue(CustomDimension.SYSTEM_LANGUAGE, Application.systemLanguage.ToString());
			
			session_data_loaded = true;
		}
		
		public static void UpdateSessionStamp()
		{
			last_session_stamp = (uint)G.time_stamp;
			// no saves. Sorry!
		}
		
		public static void TrackSession()
		{
			if (!session_data_loaded) {
				return;
			}
			
			uint seconds_passed = (uint)(G.time_stamp - last_session_stamp);
			
			UpdateSessionStamp();
			
			if (seconds_passed > SESSION_INTERVAL)
			{
				++total_sessions;
			}
			
			if (total_sessions != last_tracked_session)
			{
				SetCustomDimensionValue(CustomDimension.SESSION, total_sessions);
				last_tracked_session = total_sessions;
			}
		}
		
		public static void OpenGameBillWindow() {
			TrackEvent("billing", "open_game_win", String.Empty);
		}
		
		public static void OpenSocBillWindow() {
			TrackEvent("billing", "open_soc_win", String.Empty);
		}
		
		public static void CloseSocBillWindow() {
			TrackEvent("billing", "close_soc_win", String.Empty);
		}

		public static void OnPause()
		{
			UpdateSessionStamp();
		}
		
		public static void OnResume()
		{
			TrackSession();
		}


	}
}
