/*
 * Small download indicator that shows the running content download in megabytes and stops its
 * spinner once the task is no longer busy. ShowIfNeeded opens it only in the town location or
 * while the map is open, and only when a task exists. Clicking it closes the indicator and opens
 * the full download window.
 */
using UnityEngine;

namespace game
{
    public class DownloadBackgroundUI : UIWindow<DownloadBackgroundUI>
    {
        public static readonly string[] PREFABS = new[] {"download_indicator"};

        private GameObject spinner;
        private GameObject txt_progress;

        public static void ShowIfNeeded()
        {
            var loc_proto = G.self.curr_loc.proto;
            if (loc_proto.strid == "@location/town" || UI.Find<MapUI>() != null)
            {
                if (!G.self.dlc_task.empty)
                {
                    UI.Open<DownloadBackgroundUI>();
                }
            }
        }

        public void Start()
        {
            spinner = GetChild("spinner");
            spinner.GetComponent<TweenRotation>().enabled = true;
            txt_progress = GetChild("txt_dialog");
            UIEventListener.Get(gameObject).onClick += OnToggle;
        }

        public void Update()
        {
            if (!G.self.dlc_task.empty)
            {
                txt_progress.SetText(string.Format("{0:0.00}/{1:0.00} mb", G.self.dlc_task.loaded_mb, G.self.dlc_task.total_mb));
                if (!G.self.dlc_task.busy)
                {
                    // The spinner is started only once, in Start, so after it stops here it stays
                    // stopped.
                    spinner.GetComponent<TweenRotation>().enabled = false;
                }
            }
        }

        private void OnToggle(GameObject wnd)
        {
            CloseSelf();
            UI.Open<DownloadUI>();
        }
    }
}
