/*
 * Loading screen whose progress bar eases between milestones set by SetLoadingMilestone, while the
 * fraction in G.self.load_info moves the bar within the current milestone. A coroutine started in
 * Start calls UpdateProgress every frame, but UpdateProgress only reacts when load_info changes.
 * During a download it shows the megabytes received and sends an analytics event for each 20
 * percent crossed. TrackError and ResetTracking share the milestone counter and error flag with
 * those events, and a timing is sent when a download reaches 100 percent without errors.
 */
using System.Collections;
using UnityEngine;

namespace game
{
    public class LoadingUI : UIWindow<LoadingUI>
    {
        public static readonly string[] PREFABS = new string[] { "loading_screen" };
        static readonly int TRACK_EACH_PERCENT = 20;

        float start_loading_progress;
        float target_loading_progress;
        float loading_progress;
        float current_smooth_time = 1.0f;
        UILabel text;
        string caption_text;
        UISprite bar;
        float download_start_time;
        bool had_errors;

        AssetsLoadInfo prev_loading_info = new AssetsLoadInfo();
        int tracking_milestone = -1;

        void Start()
        {
            // Panel depth is set 100 above the UI depth counter so this screen draws over open
            // windows.
            GetComponent<UIPanel>().depth = UI.depth_counter + 100;
            text = GetChild("progress_bar/txt_connect").GetComponent<UILabel>();
            bar = GetChild("progress_bar/progress").GetComponent<UISprite>();
            GetChild("txt_version").GetComponent<UILabel>().text = Settings.VERSION;
            SetLoadingMilestone(string.Empty, 0);
            StartCoroutine(UpdateLoop());
        }

        public void SetLoadingMilestone(string caption, float progress)
        {
            // The smoothing time is five times the size of the jump: moving the target from 0.2 to
            // 0.6 gives 2 seconds.
            current_smooth_time = (progress - target_loading_progress) * 5;

            // The bar snaps to the previous target, which becomes the start of the new span.
            loading_progress = target_loading_progress;

            start_loading_progress = loading_progress;
            target_loading_progress = progress;
            caption_text = caption;
            text.text = caption_text;

            UpdateProgress();
        }

        int Milestone2Percent()
        {
            // A tracking_milestone of -1 gives 0, 0 gives 20, and 4 or more gives the 100 cap.
            int p = (tracking_milestone + 1) * TRACK_EACH_PERCENT;
            return p <= 100 ? p : 100;
        }

        public void TrackProgress()
        {
            int p = Milestone2Percent();
            string event_name = "dlc/initial/download_" + p;
            NStats.Event(event_name);
            if (p == 0)
            {
                download_start_time = Time.realtimeSinceStartup;
            }

            // had_errors is only ever set, never cleared, including in ResetTracking, so after any
            // error no timing is sent for later retries.
            if (p == 100 && !had_errors)
            {
                float time = Time.realtimeSinceStartup - download_start_time;
                GAStats.TrackTiming("DLC", "Initial", (long)(time * 1000));
            }
        }

        public void TrackError(DLCErrorMessage.Code code)
        {
            had_errors = true;
            int p = Milestone2Percent();

            string event_name = string.Format("dlc/initial/error_{0}/{1}", p, DLCErrorMessage.GetShortDesc(code));
            NStats.Event(event_name);
        }

        public void ResetTracking()
        {
            tracking_milestone = -1;
            string event_name = "dlc/initial/retry";
            NStats.Event(event_name);
        }

        void UpdateProgress()
        {
            bool need_recompute_target = false;
            if (!G.self.load_info.IsEqual(prev_loading_info))
            {
                prev_loading_info = G.self.load_info;
                string download_milestone = string.Empty;
                if (prev_loading_info.download_size > 0)
                {
                    download_milestone += string.Format(
                            "({0} / {1} Mb)",
                            string.Format("{0:0.00}", ((uint)(prev_loading_info.download_progress *
                                                       prev_loading_info.download_size)).Megabytes()),
                            string.Format("{0:0.00}", prev_loading_info.download_size.Megabytes()));

                    RecalcDownloadProgress(prev_loading_info.download_progress);
                }
                else
                {
                    need_recompute_target = RecalcProgress(prev_loading_info.progress);
                }
                text.text = string.Format("{0} {1}", caption_text, download_milestone);
            }

            // Easing is skipped on frames where RecalcProgress has just moved the bar forward, and
            // vel restarts at zero on every call.
            if (!need_recompute_target && target_loading_progress - loading_progress >= 0.001f)
            {
                float vel = 0f;
                loading_progress = Mathf.SmoothDamp(loading_progress, target_loading_progress, ref vel, current_smooth_time);
            }

            bar.fillAmount = loading_progress;

        }

        void RecalcDownloadProgress(float progress)
        {
            RecalcProgress(progress);

            // Each 20 percent step crossed is reported once, in order. At progress 0.45 starting
            // from -1, events for 0, 20 and 40 fire, and tracking_milestone ends at 2.
            int percent = (int)(100.0f * progress);
            int milestone = percent / TRACK_EACH_PERCENT;
            while (tracking_milestone < milestone)
            {
                TrackProgress();
                tracking_milestone += 1;
            }
        }

        bool RecalcProgress(float progress)
        {
            float prev_p = loading_progress;
            // Linear interpolation within the milestone span: start 0.2, target 0.6 and progress
            // 0.5 give 0.4.
            loading_progress = start_loading_progress + progress * (target_loading_progress - start_loading_progress);
            return loading_progress > prev_p;
        }

        IEnumerator UpdateLoop()
        {
            while (true)
            {
                UpdateProgress();
                yield return null;
            }
        }
    }
}
