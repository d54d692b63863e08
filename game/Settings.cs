using System.Collections.Generic;

namespace game {
	/// <summary>
	/// Build settings. Every server address points at this machine (127.0.0.1), where the stand-in
	/// servers run; the fields that a host or a test may switch are static, not const.
	/// </summary>
	public static class Settings {
		public const string VERSION = "1.0.0";
		public const int VERSION_CODE = 100;

		// Servers on this machine: RPC and HTTP downloads (config overlay, content, stats) on
		// RPC_PORT, chat on CHAT_PORT.
		public static int RPC_PORT = 18810;
		public static int CHAT_PORT = 18811;
		public static string RPC_URL { get { return "http://127.0.0.1:" + RPC_PORT + "/rpc"; } }
		public static string CHAT_URI { get { return "ws://127.0.0.1:" + CHAT_PORT + "/chat"; } }
		public static string HTTP_EXT_CONFIG_ROOT = "http://127.0.0.1:18810/ext_cfg/";
		public static string DLC_HTTP_ROOT = "http://127.0.0.1:18810/dlc/";
		public static List<string> SYLAVEX_SERVERS = new List<string> { "http://127.0.0.1:18810/s/" };
		public static bool USE_SERVER = true;

		// Configs: the bundle in Resources is plain MessagePack unless this is set.
		public static bool USE_LZ4_CONFIGS = false;
		public static string START_LOCATION = "@location/town";

		// Combat: slack added to attack and contact radii, and the share of the character
		// controller's radius that counts as the unit's radius.
		public const float ATTACK_DIST_THRESHOLD = 0.1f;
		public const float CONTROLLER_RADIUS_MULT = 1.0f;

		// Community pages and support, all on this machine.
		public static string FACEBOOK_COMMUNITY_URL_EN = "http://127.0.0.1:18810/community/en";
		public static string FACEBOOK_COMMUNITY_URL_RU = "http://127.0.0.1:18810/community/ru";
		public static string VK_COMMUNITY_URL = "http://127.0.0.1:18810/community/vk";
		public static string VK_COMMUNITY_PAGE_ID = "0";
		public static string SUPPORT_EMAIL = "support@localhost";

		// Analytics keys: empty, no account is used.
		public static string AMPLITUDE_API_KEY = string.Empty;
		public static string SYLAVEX_API_KEY = string.Empty;
		public static string GA_TRACKING_ID_IOS = string.Empty;
		public static string GA_TRACKING_ID_ANDROID = string.Empty;

		// The debug screen (DebugUI) on the debug key: off unless the host starts with --debug.
		public static bool DEBUG = false;

		// Autotest bot: "None" means no bot script runs.
		public static bool BOT_TEST_MODE = false;
		public static string BOT_SCRIPT = "None";
		public static string BOT_LOG_DIR = "bot_logs";
	}
}
