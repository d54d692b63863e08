/*
 * A debug overlay showing frame rate, managed heap figures, device information and whether a bot
 * script is running. Start adds a PerfStats component for the FPS value and writes the device line
 * once. Update samples the heap every frame but rewrites the labels only every updateInterval
 * seconds.
 */
using System;
using UnityEngine;

namespace game
{
public class PerfUI : UIWindow<PerfUI>
{
    public static readonly string[] PREFABS = new [] {"perf_stats_screen"};

    private UILabel fps;
    private UILabel memory;
    private UILabel info;

    private UILabel bot_info;

    float updateInterval = 0.3f;
    /// <summary>
    /// This starts far in the past so the first frame already takes an allocation sample.
    /// </summary>
    float lastAllocSet = -9999;

    PerfStats perf_stats;

    void Start () {
        perf_stats  = gameObject.AddComponent<PerfStats>();
        perf_stats.updateInterval = updateInterval;
        var container = GetChild("container");
        fps    = container.GetChild("fps").GetComponent<UILabel>();
        memory = container.GetChild("memory").GetComponent<UILabel>();
        info   = container.GetChild("title_info").GetComponent<UILabel>();
        info.text = SystemInfo.deviceModel + ";" + SystemInfo.graphicsDeviceName + ";" + SystemInfo.systemMemorySize + "mb/" + SystemInfo.graphicsMemorySize + "mb;" + Screen.width + "x" + Screen.height + ";" + Screen.dpi;

        bot_info = container.GetChild("bot_info").GetComponent<UILabel>();
        UpdateBotInfo();

        timeleft = updateInterval;
    }

    float timeleft;

    float lastCollectNum;
    int allocRate;
    int lastAllocMemory;
    int allocMem;
    int collectAlloc;
    int peakAlloc;

    void Update () {
        // Collect method data
        int collectNum = GC.CollectionCount(0);
        // Here allocMem still holds the previous frame's heap size. So on a new gen-0 collection
        // this keeps the size just before it, which is shown as lst.
        if (lastCollectNum != collectNum) {
            lastCollectNum = collectNum;
            collectAlloc = allocMem;
        }

        // Get Total Method memory
        allocMem = (int) GC.GetTotalMemory(false);
        peakAlloc = allocMem <= peakAlloc ? peakAlloc : allocMem;

        // Calc about memory
        if (Time.realtimeSinceStartup - lastAllocSet > updateInterval) {
            int diff = allocMem - lastAllocMemory;
            lastAllocMemory = allocMem;
            lastAllocSet = Time.realtimeSinceStartup;

            if (diff >= 0) {
                allocRate = diff;
            }
        }

        // fps
        timeleft -= Time.deltaTime;
        // Colour bands are: below 10 red, 10 to below 30 yellow, 30 and above green.
        if (timeleft <= 0f) {
            float f = perf_stats.FPS;
            var str = string.Format("{0:F2}", f);
            fps.text = str;

            if (f < 10) fps.color = Color.red; else if (f < 30) fps.color = Color.yellow; else fps.color = Color.green;

            // A megabyte here is 1,000,000 bytes. For example, 52,000,000 current, 60,000,000
            // peak, 58,000,000 before the last collection and a rate of 600,000 give 52/pk 60(lst
            // 58)/rate 0.6 mb.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append((allocMem / 1000000f).ToString("0"));
            sb.Append("/");

            sb.Append("pk ");
            sb.Append((peakAlloc / 1000000f).ToString("0"));
            sb.Append("(lst ");
            sb.Append((collectAlloc / 1000000f).ToString("0"));
            sb.Append(")/");

            sb.Append("rate ");
            sb.Append((allocRate / 1000000f).ToString("0.0"));
            sb.Append(" mb");

            memory.text = sb.ToString();

            UpdateBotInfo();

            timeleft = updateInterval;
        }
    }

    private void UpdateBotInfo ()
    {
        bool is_bot_running = false;
        // A BOT_SCRIPT of None means no bot. Otherwise the player AI is asked whether the script,
        // keyed by the hash of its nodes, is running, and the label is shown only then.
        if (Settings.BOT_SCRIPT != "None") {
            var script_nodes = G.conf.Get<ConfStandaloneScript>(Settings.BOT_SCRIPT).nodes;
            is_bot_running = G.self.player.ai.IsRunning(script_nodes.GetHashCode());
        }

        bot_info.gameObject.SetActive(is_bot_running);
        if (!is_bot_running)
            return;

        bot_info.text = !is_bot_running ? string.Empty : "Bot is playing";
    }
}
}
