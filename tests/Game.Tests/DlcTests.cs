using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;
using game;
using server;

namespace Game.Tests
{
	/// <summary>
	/// Downloads on a phone: the Orchard's location comes in the DLC list's bundle from the RPC
	/// server stand-in (on a free port, serving a folder laid out as the README's --serve example).
	/// </summary>
	public class DlcTests : IDisposable
	{
		readonly RpcServer rpc;
		readonly string files = Path.Combine(Path.GetTempPath(), "dlc_tests_" + Guid.NewGuid().ToString("N"));
		readonly int port = Settings.RPC_PORT;
		readonly string dlc_root = Settings.DLC_HTTP_ROOT;
		readonly RuntimePlatform platform = Application.platform;
		readonly uint orchard = Configs.ID("@location/fields/orchard");

		public DlcTests()
		{
			// The bundle: the stand-in's form (a zip laid out like Resources/) of the location's prefab.
			var dir = Path.Combine(files, "dlc", "android");
			Directory.CreateDirectory(dir);
			ZipFile.CreateFromDirectory(Path.Combine(Engine.ResourcesPath, "location", "orchard"), Path.Combine(dir, "orchard.bundle"), CompressionLevel.NoCompression, true);
			Settings.RPC_PORT = NetTests.FreePort();
			Settings.DLC_HTTP_ROOT = "http://127.0.0.1:" + Settings.RPC_PORT + "/dlc/";
			rpc = new RpcServer(Settings.RPC_PORT, files);
			rpc.Start();
			Application.platform = RuntimePlatform.Android;
			// The assets an earlier test's game left loaded (a static list) load afresh.
			Assets.refs.Clear();
		}

		public void Dispose()
		{
			rpc.Dispose();
			Settings.RPC_PORT = port;
			Settings.DLC_HTTP_ROOT = dlc_root;
			Application.platform = platform;
			Directory.Delete(files, true);
		}

		// In the Orchard, the hero spawned.
		bool Entered()
		{
			return G.self.curr_loc_id == orchard && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player);
		}

		[Fact]
		public void LocationWithNonCachedDlc_AsksToDownload_ThenEnters()
		{
			TestGame.Start();
			Assert.True(UICamera.Tap(UI.Find<NPCIndicators>().GetChild("guard_icon")));
			Engine.Frame();
			Assert.True(UICamera.Tap(UI.Find<MapUI>().GetChild("orchard")));
			Engine.Frames(2);
			var download = UI.Find<DownloadUI>();
			Assert.True(G.self.IsInTown());
			Assert.Equal("location/orchard", Assert.Single(download.to_download).dlc);

			Assert.True(UICamera.Tap(download.GetChild("download_btn")));
			Assert.True(NetTests.RunUntil(() => G.self.dlc_task.done));
			Assert.Null(G.self.dlc_task.error);
			Engine.Frame();
			// "Show me": the map, where the Orchard is entered again.
			Assert.True(UICamera.Tap(download.GetChild("download_btn")));
			Engine.Frames(2);
			Assert.Null(UI.Find<DownloadUI>());
			Assert.True(UICamera.Tap(UI.Find<MapUI>().GetChild("orchard")));
			Assert.True(NetTests.RunUntil(Entered));
			Engine.Frames(2);
			Assert.Equal(AssetRef.Type.BUNDLE, Assets.Find("location/orchard/orchard").type);
		}

		// A download that fails shows its error, and the window offers the download again, not the location;
		// the retry (its window reopened from the indicator while it waits to start) ends complete.
		[Fact]
		public void FailedDownload_ShowsTheError_AndOffersItAgain()
		{
			var bundle = Path.Combine(files, "dlc", "android", "orchard.bundle");
			File.Move(bundle, bundle + ".away");
			TestGame.Start();
			UI.Open<DownloadUI>(w => { w.loc_id = orchard; w.to_download = Assets.conf_dlc; });
			Engine.Frame();
			var download = UI.Find<DownloadUI>();
			Assert.True(UICamera.Tap(download.GetChild("download_btn")));
			Assert.True(NetTests.RunUntil(() => UI.Find<ErrorMessageUI>() != null));
			Assert.Equal("Download", download.GetChild("download_btn/txt_download").GetComponent<UILabel>().text);

			File.Move(bundle + ".away", bundle);
			Engine.Frame();
			Assert.True(UICamera.Tap(UI.Find<ErrorMessageUI>().GetChild("ok_btn")));
			Assert.True(UICamera.Tap(download.GetChild("download_btn")));
			Assert.True(UICamera.Tap(download.GetChild("hide_btn")));
			Engine.Frame();
			Assert.True(UICamera.Tap(UI.Find<DownloadBackgroundUI>().gameObject));
			Engine.Frame();
			download = UI.Find<DownloadUI>();
			Assert.Equal("location/orchard", Assert.Single(download.to_download).dlc);
			Assert.True(NetTests.RunUntil(() => download.GetChild("download_btn/txt_download").GetComponent<UILabel>().text == "Show me"));
			Assert.Null(G.self.dlc_task.error);
			Assert.Null(UI.Find<ErrorMessageUI>());
		}

		// The bundle the location's load takes from the download cache stays loaded while the
		// location is up: unloading it (Unload(true)) would take the prefabs just loaded from it.
		[Fact]
		public void LocationLoadedFromItsDownload_KeepsTheBundle()
		{
			TestGame.Start();
			G.self.dlc_task.Start(orchard, Assets.conf_dlc);
			Assert.True(NetTests.RunUntil(() => G.self.dlc_task.done));
			G.self.TryGoToLocation(orchard);
			Assert.True(NetTests.RunUntil(Entered));
			AssetBundleRef abref;
			Assert.True(Assets.brefs.TryGetValue(Assets.FindDLCInfo("location/orchard"), out abref));
			Assert.NotNull(abref.bundle);
		}

		// The download is kept with the game's data: a restart finds it (the server gone), a new
		// install (its data emptied) does not.
		[Fact]
		public void DownloadedDlc_IsCachedAfterARestart()
		{
			TestGame.Start();
			G.self.dlc_task.Start(orchard, Assets.conf_dlc);
			Assert.True(NetTests.RunUntil(() => G.self.dlc_task.done));
			rpc.Dispose();

			TestGame.Start(true);
			G.self.TryGoToLocation(orchard);
			Assert.True(NetTests.RunUntil(Entered));
			Engine.Frames(2);
			Assert.Null(UI.Find<DownloadUI>());

			TestGame.Start();
			Assert.Single(Assets.GetNonCachedAssetsDLCs(G.conf.Get<ProtoLocation>(orchard).prefab_deps));
		}
	}
}
