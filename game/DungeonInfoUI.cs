/*
 * Dungeon details window showing the title, level progress, difficulty stars, reward previews per
 * difficulty, and a play button that becomes a cooldown timer while the replay limit is reached.
 * Start fills the static texts and sets up the buttons; SetDifficulty, SetCollectionItems and
 * SetProgress then draw the current state, and SelectDifficulty highlights the active difficulty.
 * A star or reward click goes through AskSelectDifficulty, which switches at once if no level was
 * started and otherwise asks for confirmation. UI difficulties are 1-based, while
 * dungeon.difficulty and reward indices are 0-based.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public class DungeonInfoUI : UIWindow<DungeonInfoUI>
    {
        public static readonly string[] PREFABS = new string[] { "dungeon_info_window", "location_banners" };

        public Dungeon dungeon;
        ChangeLevelView lv;
        GameObject btn_timer;
        GameObject btn_play;
        /// <summary>
        /// Holds the 1-based difficulty from the last star or reward click, waiting for the
        /// confirmation dialog; it is -1 until the first click.
        /// </summary>
        int pending_diff = -1;

        void Start()
        {
            UI.MarkAsFloater(this);
            UI.MarkExclusive(this);
            GetChild("window/txt_title").GetComponent<UILabel>().text = dungeon.proto.name;
            UIEventListener.Get(GetChild("window/btn_close")).onClick += OnClose;
            btn_play = GetChild("window/btn_play");
            btn_play.GetChild("txt_play_label").GetComponent<UILabel>().text = L.T("Play");
            MakeButton(btn_play, OnPlay);

            btn_timer = GetChild("window/btn_timer");
            MakeButton(btn_timer, OnTimer);
            // The timer label counts the seconds left on the same replay limit that Update uses to
            // swap the play and timer buttons.
            btn_timer.GetChild("txt_play_label").AddComponentOnce<TimerView>().Init(
                (self) => Limits.GetSecondsBeforeExpired(dungeon.GetReplayLimit()));

            GetChild("window/txt_chest").GetComponent<UILabel>().text = L.T("Complete every level to unlock next difficulty");
            GetChild("window/txt_difficulty").GetComponent<UILabel>().text = L.T("Difficulty:");

            GetChild("window/txt_difficulty_level/very_easy").SetText(L.T("Very Easy"));
            GetChild("window/txt_difficulty_level/easy").SetText(L.T("Easy"));
            GetChild("window/txt_difficulty_level/normal").SetText(L.T("Normal"));
            GetChild("window/txt_difficulty_level/hard").SetText(L.T("Hard"));
            GetChild("window/txt_difficulty_level/very_hard").SetText(L.T("Extreme"));

            GetChild("window/txt_choose").GetComponent<UILabel>().text = L.T("Choose difficulty:");

            SetDifficulty();
            SetCollectionItems();
            SetProgress();
            // dungeon.difficulty is 0-based, so adding 1 gives the UI index. This call only
            // switches the dungeon when the clamp to MAX_DIFFICULTIES applies, because
            // SelectDifficulty switches only when the index differs from difficulty + 1.
            SelectDifficulty(Math.Min(dungeon.difficulty + 1, Dungeon.MAX_DIFFICULTIES));
            UpdateDifficultyValue();
        }

        void UpdateDifficultyValue()
        {
            GameObject d = GetChild("window/txt_difficulty_level");
            // Hides every difficulty label, then shows only the child whose name matches the
            // analyzer's result. These names must match the children texted in Start, where
            // very_hard displays as Extreme.
            for (int idx = 0; idx < d.transform.childCount; idx++)
            {
                d.transform.GetChild(idx).gameObject.SetActive(false);
            }
            d.GetChild(GetSelectedDifficultyGameObjectString()).SetActive(true);
        }

        string GetSelectedDifficultyGameObjectString()
        {
            // The relative difficulty comes from an analyzer built for this dungeon, applied to
            // its current difficulty level; any other enum value maps to undefined.
            LocationComplexityAnalizer analyzer = new LocationComplexityAnalizer(dungeon);
            EnumLevelRelativeDifficulty d = analyzer.GetDifficulty(dungeon.GetCurrentDifficultyLevel());
            if(d == EnumLevelRelativeDifficulty.VERY_EASY)
            {
                return "very_easy";
            }
            else if(d == EnumLevelRelativeDifficulty.EASY)
            {
                return "easy";
            }
            else if(d == EnumLevelRelativeDifficulty.NORMAL)
            {
                return "normal";
            }
            else if(d == EnumLevelRelativeDifficulty.HARD)
            {
                return "hard";
            }
            else if(d == EnumLevelRelativeDifficulty.VERY_HARD)
            {
                return "very_hard";
            }
            return "undefined";
        }

        void Update()
        {
            LimitId replay_limit = dungeon.GetReplayLimit();
            bool locked = (Limits.Reached(replay_limit));
            btn_timer.SetActive(locked);
            btn_play.SetActive(!locked);
        }

        void SelectDifficulty(int dif)
        {
            // Turns on only the background whose number equals dif. The dungeon switch and redraw
            // below run only when dif differs from the current difficulty.
            for (int diff = 1; diff <= Dungeon.MAX_STARS; ++diff)
            {
                GameObject g = GetChild("window/difficulty_background_" + diff);
                g.SetActive(diff == dif);
            }
            if (dungeon.difficulty + 1 != dif)
            {
                dungeon.SwitchDifficulty(dif - 1);
                SetProgress();
                SetDifficulty();
            }
        }

        void SetDifficulty()
        {
            GetChild("window/txt_level").GetComponent<UILabel>().text =
                L.T("Level") + " " + (dungeon.curr_level + 1) + L.T(" of ") + dungeon.levels.Count;
            UpdateDifficultyValue();

            for (int i = 1; i <= Dungeon.MAX_STARS; i++)
            {
                GameObject star = GetChild("window/star" + i);
                if (i > dungeon.proto.difficulty.Count)
                {
                    star.SetActive(false);
                    continue;
                }

                // A star is clickable up to one past the completed count and filled up to that
                // count. With difficults_done = 2, stars 1 to 3 respond to clicks and stars 1 and
                // 2 are filled.
                if (dungeon.difficults_done + 1 >= i)
                {
                    IdRef difficulty = star.AddComponentOnce<IdRef>();
                    difficulty.id = (uint)i;
                    MakeButton(star, AskSelectDifficulty);
                }
                if (dungeon.difficults_done >= i)
                    star.GetComponent<UISprite>().spriteName = "star_filled";
                else
                    star.GetComponent<UISprite>().spriteName = "star_empty";
            }
        }

        void ChangeDifficulty(int difficulty)
        {
            SelectDifficulty(difficulty);
            // Clears WorldNavigator.last_dungeon, then makes an open map refresh its highlight and
            // contents for the new difficulty.
            WorldNavigator.last_dungeon = 0;
            MapUI map = UI.Find<MapUI>();
            if (map != null)
            {
                map.RefreshHighlight();
                map.Refresh();
            }
        }

        void DoSelectDifficulty(GameObject go)
        {
            // The replay limit is set before switching, so a confirmed mid-dungeon change puts
            // this dungeon on cooldown.
            if (pending_diff >= 0)
            {
                dungeon.SetReplayLimit();
                ChangeDifficulty(pending_diff);
            }
        }

        void AskSelectDifficulty(GameObject go)
        {
            IdRef difficulty = go.GetComponent<IdRef>();
            // Star and reward buttons carry their 1-based difficulty in an IdRef.
            pending_diff = (int)difficulty.id;

            // do nothing if we select a diff that already is active
            if (pending_diff - 1 == dungeon.difficulty)
                return;

            // if we haven't actually started the level, switch immediately
            if (dungeon.curr_level == 0)
            {
                ChangeDifficulty(pending_diff);
                return;
            }

            // The switch runs from the OK callback, DoSelectDifficulty. Cancel passes null and
            // leaves pending_diff set but unused.
            UI.ShowChoice(
                    L.T("Are you sure you want to change difficulty? " +
                        "Current progress in this level will be lost."),
                    L.T("OK"), DoSelectDifficulty,
                    L.T("Cancel"), null, true, true
                );
        }

        void SetCollectionItems()
        {
            for (int i = 1; i <= Dungeon.MAX_STARS; i++)
            {
                GameObject star = GetChild("window/collection/item" + i);
                if (i > dungeon.proto.difficulty.Count)
                {
                    star.GetChild("item").SetActive(false);
                    star.GetChild("unknown_item").SetActive(false);
                    continue;
                }

                // Slot i shows its reward when difficulty i is unlocked, that is, difficults_done
                // >= i - 1. With one difficulty done, slots 1 and 2 show rewards and the rest show
                // the unknown placeholder.
                if (dungeon.difficults_done >= i - 1)
                {
                    GameObject reward = star.GetChild("item");
                    reward.SetActive(true);

                    IdRef difficulty = reward.AddComponentOnce<IdRef>();
                    difficulty.id = (uint)i;
                    MakeButton(reward, AskSelectDifficulty);

                    ConfReward c_reward = dungeon.GetReward(i - 1);
                    // The reward is generated from that difficulty's ConfReward, and only the
                    // first entry is shown. Items are drawn as inventory items; other stocks are
                    // drawn as stock amounts.
                    List<ItemAmount> amounts = RewardGenerator.Generate(c_reward);
                    ProtoStock proto = amounts.Count > 0 ? G.conf.Get<ProtoStock>(amounts[0].proto_id) : null;
                    if (proto != null)
                    {
                        if (proto is ProtoItem)
                        {
                            FillItemInfo(reward, InventoryItem.Make(amounts[0].proto_id, amounts[0].amount), true);
                        }
                        else
                        {
                            FillStockInfo(reward, proto, amounts[0].amount);
                        }

                        // The placeholder is hidden only when a proto was found for the first
                        // entry.
                        star.GetChild("unknown_item").SetActive(false);
                    }
                    continue;
                }

                star.GetChild("item").SetActive(false);
                star.GetChild("unknown_item").SetActive(true);
            }
        }

        void SetProgress()
        {
            int levels = dungeon.levels.Count;
            int progress = dungeon.curr_level;
            // A new ChangeLevelView is built on every call, so each difficulty switch redraws the
            // progress banner from the dungeon's current level.
            lv = new ChangeLevelView(GetChild("window"));
            lv.Init(levels, progress + 1, progress, null, ((ProtoBaseDungeon)dungeon.proto).banner_sprite);
        }

        void OnClose(GameObject wnd)
        {
            UI.Close(this);
        }

        void OnPlay(GameObject wnd)
        {
            dungeon.StartLevel();
            G.self.TryGoToLocation(((ConfBase)dungeon.GetCurrentLevel()).id);
            UI.Close(this);
        }

        void OnTimer(GameObject go)
        {
            DungeonCooldownUI.Show(dungeon);
        }
    }
}
