/*
 * Shows up to four active player boosters as icon frames with countdown timers, with the panel
 * stretched over the UI root. Start builds one entry per frame and binds its timer to the booster
 * at the same list index. Update then shows or hides the frames and the background sprite each
 * frame, according to how many boosters the player has.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public class BoosterPanel : UIWindow<BoosterPanel>
    {
        public static readonly string[] PREFABS = new[] { "booster_panel" };

        static readonly int BOOSTERS_MAX = 4;

        Boosters b;

        UISprite sprite;
        List<BoosterItem> items = new List<BoosterItem>();

        class BoosterItem
        {
            public GameObject root;
            public TimerView timer;
            public int index;
        }

        void Awake()
        {
            var w = GetComponent<UIWidget>();

            w.topAnchor.target = UI.root.transform;
            w.bottomAnchor.target = UI.root.transform;
            
            w.leftAnchor.target = UI.root.transform;
            w.rightAnchor.target = UI.root.transform;

            w.ResetAnchors();
        }

        public void Start()
        {
            GetComponent<UIPanel>().depth = 0;
            b = G.self.player.boosters;

            for (var i = 1; i <= BOOSTERS_MAX; ++i)
            {
                var bi = new BoosterItem();
                bi.index = (i-1);
                bi.root = GetChild("frame" + i);
                bi.timer = bi.root.GetChild("health_counter").AddComponentOnce<TimerView>();
                // The timer reads the booster at this frame's index each time it is polled and
                // returns 0 when fewer boosters exist. Milliseconds are cut to whole seconds, e.g.
                // 65500 ms shows as 65.
                bi.timer.Init(go => b.boosters.Count <= bi.index ? 0u : (uint)((int)b.boosters[bi.index].time_left_ms / 1000), UInt32.MaxValue);
                bi.root.SetActive(false);
                items.Add(bi);
            }
            sprite = GetComponent<UISprite>();
        }

        public void Update()
        {
            sprite.enabled = (b.boosters.Count > 0);

            for (int j = 0; j < BOOSTERS_MAX; ++j)
            {
                if (j >= b.boosters.Count)
                {
                    items[j].root.SetActive(false);
                }
                else
                {
                    items[j].root.SetActive(true);
                    SetAtlasIcon(items[j].root.GetChild("icon"), b.boosters[j].item.stock.icon);
                }
            }
        }
    } 
}
