using Xunit;

// The engine stand-in keeps one world (objects, time, the running game): tests take turns on it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestPorts {
	// The game's servers are the ones a test starts: by default it points at free ports where nothing
	// listens, not at the fixed ones where a host may run beside the tests.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init() {
		game.Settings.RPC_PORT = Game.Tests.NetTests.FreePort();
		game.Settings.CHAT_PORT = Game.Tests.NetTests.FreePort();
		string root = "http://127.0.0.1:" + game.Settings.RPC_PORT;
		game.Settings.HTTP_EXT_CONFIG_ROOT = root + "/ext_cfg/";
		game.Settings.DLC_HTTP_ROOT = root + "/dlc/";
		game.Settings.SYLAVEX_SERVERS = new System.Collections.Generic.List<string> { root + "/s/" };
	}
}
