/*
 * Full download window for the content a location needs: it states the total size, starts the
 * download on request, shows progress, and on completion offers to jump to the location's dungeon
 * on the map. It shares the global download task with the small indicator, closing the indicator
 * when it opens and reopening it when hidden. Update drives the buttons from the task state: while
 * busy, the hide button shows. On an error, the task is taken and the download is offered again.
 * The first completion rewires the button from downloading to showing the map.
 */
using UnityEngine;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine.Assertions;

namespace game
{
	public class DownloadUI : UIWindow<DownloadUI>
	{
	    public static readonly string[] PREFABS = new[] { "download_window" };

	    public uint loc_id = 0;
        public List<ConfDlcItem> to_download = null;

	    private string loc_name;

		private GameObject txt_text;
		private GameObject txt_progress;
		private GameObject progress_bar;
		private GameObject spinner;
		private GameObject download_btn;
        private GameObject hide_btn;

		private BaseDungeon dungeon;
		/// <summary>
		/// Guards the one-time switch to the completed state, so the button handlers are swapped
		/// only once.
		/// </summary>
		private bool first_time_done = true;

		void Start()
		{
			UI.Close<DownloadBackgroundUI>();

			// A running task overrides the fields set by the opener, so reopening shows the
			// current download; the indicator sets none, and takes the last one's.
			if (!G.self.dlc_task.empty || to_download == null)
			{
				to_download = G.self.dlc_task.curr_downloads;
				loc_id = G.self.dlc_task.loc_id;
			}

			txt_text = GetChild("txt_text");
			txt_progress = GetChild("txt_progress");
			progress_bar = GetChild("progress/progress_bar");
			progress_bar.GetComponent<UISprite>().fillAmount = 0;
			spinner = GetChild("spinner");
			spinner.GetComponent<TweenRotation>().enabled = false;
			download_btn = GetChild("download_btn");
			download_btn.GetChild("txt_download").SetText(L.T("Download"));
			UIEventListener.Get(download_btn).onClick += OnDownload;
            hide_btn = GetChild("hide_btn");
            UIEventListener.Get(hide_btn).onClick += OnHide;

			dungeon = WorldNavigator.FindDungeonForLocation(loc_id);
			// Falls back to a generic translated word when the location has no known dungeon.
			loc_name = dungeon != null ? "'" + dungeon.GetName() + "'" : L.T("location");

			var total_size = to_download.GetTotalSize();
			// The total size is in bytes, and dividing twice by 1024 gives megabytes, e.g. 5242880
			// bytes shows as 5.00.
			txt_text.SetText(string.Format(L.T("You need to download {0:0.00} mb in order to enter {1}"),
				(float)total_size / 1024 / 1024, loc_name));

			txt_progress.SetText("0 Mb");
		}

		void Update()
		{
			if (G.self.dlc_task.empty)
				return;

			txt_progress.SetText(string.Format("{0:0.00} Mb", G.self.dlc_task.loaded_mb));
			progress_bar.GetComponent<UISprite>().fillAmount = G.self.dlc_task.progress;

			if (!G.self.dlc_task.busy)
			{
				if (!string.IsNullOrEmpty(G.self.dlc_task.error))
				{
					// A failed download is taken and its error shown; the button offers it again.
					G.self.dlc_task.Take();
					DLCErrorMessage.Show(G.self.dlc_task.error);
					spinner.GetComponent<TweenRotation>().enabled = false;
					hide_btn.SetActive(false);
					download_btn.SetActive(true);
				}
				else if (first_time_done)
				{
					first_time_done = false;
					txt_text.SetText(string.Format(L.T("Download complete, you can enter {0}"), loc_name));
					spinner.GetComponent<TweenRotation>().enabled = false;
					hide_btn.SetActive(false);
					download_btn.SetActive(true);
					download_btn.GetChild("txt_download").SetText(L.T("Show me"));
					// Removing the download handler before adding OnDone keeps a click on the
					// finished window from starting the download again.
					UIEventListener.Get(download_btn).onClick -= OnDownload;
					UIEventListener.Get(download_btn).onClick += OnDone;
				}
			}
			else
			{
				spinner.GetComponent<TweenRotation>().enabled = true;
				download_btn.SetActive(false);
                hide_btn.SetActive(true);
                hide_btn.GetChild("txt_hide").SetText(L.T("Hide"));
			}
		}

		void OnDownload(GameObject wnd)
		{
			G.self.dlc_task.Start(loc_id, to_download);
			download_btn.SetActive(false);
			hide_btn.SetActive(true);
		}

		void OnDone(GameObject wnd)
		{
			G.self.dlc_task.Take();

			var map_ui = UI.Find<MapUI>();
			if (map_ui != null)
			{
				map_ui.FocusOnDungeonNow(dungeon);
			}
			else
			{
				// When the map isn't open, the dungeon to focus on is passed through the opener
				// callback.
				UI.Open<MapUI>(_ui => { _ui.focus_on_dungeon = dungeon; });
			}

			CloseSelf();
		}
        
        void OnHide(GameObject wnd)
        {
            CloseSelf();
            UI.Open<DownloadBackgroundUI>();
        }
	}
}
