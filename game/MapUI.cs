/*
 * World map window. Start marks the window exclusive and floating, pushes the counters UI, picks a
 * highlight, refreshes, centers the view and turns off location rendering; OnRelease undoes these
 * steps. Refresh walks every location in every configured region, finds its spot by map_id, and
 * sets visibility, locks, stars, highlights, clouds and replay counters, while queueing one-time
 * animations. Spots revealed under animated clouds wait in spots_to_appear until SpotsAppear fades
 * them in. Clicks reach OnSpot, which acts according to the location type. Arrow hints run as a
 * behaviour tree node on G.self.ai, tracked by arrow_node.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public class MapUI : UIWindow<MapUI>
    {
        public static readonly string[] PREFABS = { "map_window", "effects/map_star_beam_fx", "effects/map_star_flight", "effects/keystone" };
        public static AudioClip region_open_sound = null;
        /// <summary>
        /// When set, refresh and click handling ignore locks, clouds over closed regions and star
        /// requirements.
        /// </summary>
        public static bool unlock_all = false;

        public GameCompletionInfo completion_info;
        public BaseDungeon highlight_dungeon = null;
        public RegionGate highlight_gate = null;
        public GameObject highlight_spot = null;
        /// <summary>
        /// When set, Start centers on this dungeon with an arrow hint instead of on the highlighted
        /// spot.
        /// </summary>
        public BaseDungeon focus_on_dungeon = null; // before entering dungeon

        AnimationManager animation_manager = new AnimationManager();
        /// <summary>
        /// Replay counter objects collected during Refresh; Update shows each one only while its
        /// dungeon's replay limit is reached.
        /// </summary>
        public List<GameObject> counters = new List<GameObject>();

        public MapUI()
        {
            overlaps_main_hud = true;
        }

        /// <summary>
        /// Undoes Start: releases the animations, pops the counters UI, clears the map flag and
        /// turns location rendering back on.
        /// </summary>
        public override void OnRelease()
        {
            animation_manager.OnRelease();
            CountersUI.Pop();
            CountersUI.for_map = false;
            base.OnRelease();

            G.self.EnableLocationRendering(true);
        }

        /// <summary>
        /// With a tweener under the clouds, "hidden" means the first tweener found is enabled,
        /// meaning the reveal has started; without one, it means the clouds object is inactive.
        /// </summary>
        bool CloudsAlreadyHidden(GameObject clouds)
        {
            UITweener tw = clouds.GetComponentInChildren<UITweener>();
            if (tw != null)
                return tw.enabled;
            return !clouds.activeSelf;
        }

        /// <summary>
        /// Enables or disables every tweener under the clouds; only the first tweener gets
        /// SpotsAppear as its finish callback. With no tweeners, a true flag fades the clouds'
        /// alpha to 0 over 3 seconds with SpotsAppear on finish, while a false flag does nothing.
        /// </summary>
        void ActivateAnimation(GameObject clouds, bool flag)
        {
            int counter = 0;
            clouds.ForeachComponentR<UITweener>(delegate (Component c)
            {
                UITweener tw = c as UITweener;
                tw.enabled = flag;
                if (counter == 0)
                    tw.SetOnFinished(SpotsAppear);
                counter += 1;
            });
            if (counter == 0)
            {
                // no tweeners? emulate then
                if (flag)
                {
                    TweenAlpha tw = TweenAlpha.Begin(clouds, 3.0f, 0.0f);
                    tw.method = UITweener.Method.EaseOut;
                    tw.SetOnFinished(SpotsAppear);
                }
            }
        }

        public void ShowTreasureSearchSpot(GameObject spot)
        {
            spot.SetActive(true);
            spot.GetChild("txt_name").SetActive(true);
            spot.GetChild("counter").SetActive(false);
            spot.GetChild("ticket").SetActive(false);
            spot.GetChild("shining").SetActive(false);
        }

        /// <summary>
        /// Spots that must stay hidden until a cloud reveal finishes; drained and cleared by
        /// SpotsAppear.
        /// </summary>
        List<GameObject> spots_to_appear = new List<GameObject>();

        /// <summary>
        /// Starts the spot at alpha 0 and eases it to 1 over one second.
        /// </summary>
        private void AnimateSpotAppear(GameObject spot)
        {
            spot.SetActive(true);
            spot.GetComponent<UIWidget>().alpha = 0.0f;
            TweenAlpha tw = TweenAlpha.Begin(spot, 1.0f, 1.0f);
            tw.method = UITweener.Method.EaseOut;
        }

        void SpotsAppear()
        {
            for (int i = 0; i < spots_to_appear.Count; ++i)
            {
                GameObject spot = spots_to_appear[i];
                AnimateSpotAppear(spot);
            }
            spots_to_appear.Clear();
        }

        /// <summary>
        /// Rebuilds the whole map state from the world config; with animate set, it keeps on-screen
        /// states and queues reveals instead of jumping to the final layout.
        /// </summary>
        public void Refresh(bool animate = false)
        {
            // The completion info is stored on the window because the star, lock, gate and click
            // checks all read it later.
            completion_info = WorldNavigator.CalculateCompletion();
            G.self.RefreshCompletion(completion_info);

            GameObject items = GetChild("scroll_view/grid/item/dungeons");
            for (int i = 0; i < items.transform.childCount; ++i)
            {
                GameObject item = items.transform.GetChild(i).gameObject;
                for (int j = 0; j < item.transform.childCount; ++j)
                {
                    GameObject spot = item.transform.GetChild(j).gameObject;
                    if (spot.name.Contains("clouds"))
                    {
                        // Without animation every cloud object is reactivated; with animation each
                        // keeps its current state. Either way its tweeners are stopped. Other
                        // children start hidden, and the location loop below turns on the ones it
                        // needs.
                        spot.SetActive(!animate || spot.activeSelf);
                        ActivateAnimation(spot, false);
                    }
                    else
                        spot.SetActive(false);
                }
            }
            GameObject citys = GetChild("scroll_view/grid/item/city");
            citys.SetActive(false);

            // Lets only the first region in this refresh whose clouds still need revealing play
            // the open sound and animation.
            bool clouds_finished = false;

            counters.Clear();

            ConfWorld world = WorldNavigator.GetConfig();
            for (int i = 0; i < world.regions.Count; ++i)
            {
                ProtoWorldRegion region = G.conf.Get<ProtoWorldRegion>(world.regions[i]);
                for (int j = 0; j < region.locations.Count; ++j)
                {
                    ProtoBaseLocation loc = G.conf.Get<ProtoBaseLocation>(region.locations[j]);
                    // Locations with an empty map_id have no spot on the map.
                    if (loc.map_id.Length == 0)
                    {
                        // skip locations with no ui representation
                        continue;
                    }

                    GameObject spot = Loc2Spot(loc);
                    GameObject txt_name = spot.FindChild("txt_name");
                    if (txt_name != null)
                        txt_name.GetComponent<UILabel>().text = loc.name;
                    ConfComponent cc = spot.AddComponentOnce<ConfComponent>();
                    cc.conf = loc;
                    // The click handler is cleared before it is added, so repeated refreshes do
                    // not stack several OnSpot handlers on one spot.
                    UIEventListener.Get(spot).onClick = null;
                    UIEventListener.Get(spot).onClick += OnSpot;


                    RegionGate region_gate = WorldNavigator.FindGate(region.locked_by_gate);
                    // A region counts as closed only when its locking gate is found and not yet
                    // opened; with no gate found, the region is open.
                    bool region_closed = region_gate != null && !region_gate.opened;

                    if (loc is ProtoDungeon)
                    {
                        Dungeon dungeon = WorldNavigator.FindDungeon(loc.id) as Dungeon;
                        // Hidden dungeons are skipped before any counter, animation or star setup.
                        if (dungeon.proto.hidden > 0)
                        {
                            spot.SetActive(false);
                            continue;
                        }

                        if (dungeon.has_new_star)
                        {
                            animation_manager.AddAnimation(new NewStarAnimation(this, spot, dungeon));
                        }

                        if (dungeon.HasNewKeystones())
                        {
                            animation_manager.AddAnimation(new NewKeystoneAnimation(this, spot, dungeon.new_keystones));
                            // Keystones are reset once the animation is queued, so the next
                            // refresh does not queue it again.
                            dungeon.ResetNewKeystones();
                        }

                        GameObject counter = spot.GetChild("counter");
                        counter.AddComponentOnce<IdRef>().id = dungeon.proto.id;
                        counters.Add(counter);
                        // The timer shows the seconds left before the dungeon's replay limit
                        // expires.
                        counter.GetChild("txt_count").AddComponentOnce<TimerView>().Init(delegate(GameObject self)
                        {
                            LimitId lid = dungeon.GetReplayLimit();
                            return Limits.GetSecondsBeforeExpired(lid);
                        }, uint.MaxValue);

                        GameObject lock_img = spot.GetChild("lock");

                        bool can_enter = completion_info.CanEnter(dungeon);

                        // A dungeon that cannot be entered shows its lock and hides its name,
                        // unless unlock_all is set.
                        lock_img.SetActive(!can_enter && !unlock_all);
                        txt_name.SetActive(can_enter || unlock_all);

                        GameObject clouds = spot.GetParent().FindChild("clouds");
                        if (clouds != null)
                        {
                            // Read as (never_show == 0 && !region_closed) || unlock_all.
                            if (dungeon.proto.never_show == 0 && !region_closed || unlock_all)
                            {
                                if (!animate)
                                    clouds.SetActive(false);
                                else if (!clouds_finished)
                                {
                                    // don't replay the region open animation
                                    if (!CloudsAlreadyHidden(clouds))
                                    {
                                        if (region_open_sound != null)
                                            NGUITools.PlaySound(MapUI.region_open_sound);
                                        ActivateAnimation(clouds, true);
                                        clouds_finished = true;
                                    }
                                }
                            }

                            // make_visible is false only when the region is closed and its clouds
                            // are not hidden, and unlock_all is off. For example, a closed region
                            // whose clouds are active and have no tweener keeps its spots hidden.
                            // Without animation, or once the clouds are inactive, the spot is set
                            // directly; otherwise a hidden spot that should appear is queued for
                            // the cloud reveal.
                            bool make_visible = !(region_closed && !CloudsAlreadyHidden(clouds)) || unlock_all;
                            // don't touch current_level spot, other spots should be invisible when clouds are visible
                            if (!animate || !clouds.activeSelf)
                                spot.SetActive(make_visible);
                            else if (!spot.activeSelf)
                            {
                                // wait until clouds are hidden
                                if (make_visible)
                                    spots_to_appear.Add(spot);
                            }
                        }
                        else
                            spot.SetActive(!region_closed || unlock_all);

                        // highlight
                        bool highlight = dungeon == highlight_dungeon;
                        // If several spots match the highlight, highlight_spot ends up holding the
                        // last one.
                        spot.GetChild("shining").SetActive(highlight);
                        if (highlight)
                            highlight_spot = spot;
                        // progressbar
                        bool show_progress = highlight && dungeon.curr_level > 0;
                        // The progress bar appears only on the highlighted dungeon, and only once
                        // its current level is above 0.
                        if (show_progress)
                        {
                            GameObject progressbar = spot.GetChild("progressbar");
                            progressbar.SetActive(true);
                            progressbar.GetChild("progress").GetComponent<UISprite>().fillAmount = dungeon.GetProgress();
                        }
                        else
                            spot.GetChild("progressbar").SetActive(false);

                        // update stars
                        for (int star_no = 1; star_no <= Dungeon.MAX_STARS; ++star_no)
                        {
                            // Stars past the dungeon's difficulty count are hidden, and stars up
                            // to difficults_done are filled. The newest star is left as it is when
                            // has_new_star is set, so the new star animation can fill it. For
                            // example, with 3 difficulties, 2 done and a new star: star_1 is
                            // filled, star_2 is untouched, star_3 is empty and star_4 onward is
                            // hidden.
                            GameObject star_object = spot.GetChild("star_" + star_no);

                            if (star_no > dungeon.proto.difficulty.Count)
                            {
                                star_object.SetActive(false);
                                continue;
                            }

                            if (dungeon.difficults_done >= star_no)
                            {
                                if (!(dungeon.has_new_star && dungeon.difficults_done == star_no))
                                    star_object.GetComponent<UISprite>().spriteName = "star_filled";
                            }
                            else
                            {
                                star_object.GetComponent<UISprite>().spriteName = "star_empty";
                            }
                            star_object.SetActive(can_enter || unlock_all);
                        }
                        // Cleared after the stars and animation are set up, so the new star is
                        // shown once only.
                        dungeon.has_new_star = false;
                    }
                    else if (loc is ProtoTreasureSearchDungeon)
                    {
                        TreasureSearchDungeon dungeon = WorldNavigator.FindDungeon(loc.id) as TreasureSearchDungeon;
                        if (dungeon.proto.hidden > 0)
                        {
                            spot.SetActive(false);
                            continue;
                        }
                        // Treasure search spots appear only when they can be entered; otherwise
                        // they stay hidden.
                        bool show = completion_info.CanEnter(dungeon) || unlock_all;
                        if (!show)
                            spot.SetActive(false);

                        if (show)
                        {
                            VarName vn = new VarName("TREASURE_SEARCH_TUTORIAL_TICKETS");
                            // A persistent flag makes the 3 tutorial tickets a one-time reward,
                            // given on the first refresh in which any treasure search spot is
                            // shown.
                            if (G.self.pmemory.GetOr(vn) == 0)
                            {
                                Economics.Reward(EnumEventContext.TREASURE_SEARCH_TUTORIAL, EnumStock.tickets, 3);
                                G.self.pmemory.Set(vn, 1);
                            }

                            // A per-dungeon flag plays the appear animation on the first showing
                            // only; after that the spot is shown directly with its highlight.
                            vn = new VarName("TREASURE_SEARCH_SPOT_ANIM_PLAYED_" + dungeon.proto.id);
                            if (G.self.pmemory.GetOr(vn) == 0)
                            {
                                G.self.pmemory.Set(vn, 1);
                                animation_manager.AddAnimation(new TreasureSearchSpotApearAnimation(this, spot, dungeon));
                            }
                            else
                            {
                                ShowTreasureSearchSpot(spot);
                                spot.GetChild("shining").SetActive(dungeon == highlight_dungeon);
                            }
                        }
                    }
                    else if (loc is ProtoGate)
                    {
                        // Gates that are open or that sit in a closed region are hidden.
                        RegionGate gate = WorldNavigator.FindGate(loc.id);
                        // hide opened gate
                        if (gate.opened || region_closed)
                            spot.SetActive(false);
                        else
                        {
                            // highlight
                            bool highlight = gate == highlight_gate;
                            spot.GetChild("shining").SetActive(highlight);
                            if (highlight)
                                highlight_spot = spot;

                            // During an animated refresh a gate spot waits for SpotsAppear instead
                            // of showing at once.
                            if (animate)
                                spots_to_appear.Add(spot);
                            else
                                spot.SetActive(true);
                            GameObject gates_lock = spot.GetChild("gates_lock");
                            // A gate is available only if IsAvailable holds and it is not in
                            // development; the counter then reads collected over required stars,
                            // such as "12/20".
                            bool is_available = gate.IsAvailable() && gate.proto.in_development == 0;
                            gates_lock.SetActive(!is_available);
                            GameObject cntr = spot.GetChild("cuunter");
                            GameObject txt = spot.GetChild("txt_count");
                            cntr.SetActive(is_available);
                            txt.SetActive(is_available);
                            if (is_available)
                            {
                                txt.GetComponent<UILabel>().text = string.Format("{0}/{1}", completion_info.stars_collected, gate.proto.stars_required);
                            }
                        }
                    }
                    else
                    {
                        // positioner spot
                        spot.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Each frame, shows each replay counter only while its dungeon's limit is reached,
        /// skipping ids that do not resolve to a Dungeon, and then steps the queued animations.
        /// </summary>
        void Update()
        {
            for (int i = 0; i < counters.Count; ++i)
            {
                GameObject counter = counters[i];
                uint id = counter.GetComponent<IdRef>().id;
                Dungeon d = WorldNavigator.FindDungeon(id) as Dungeon;
                if (d == null)
                    continue;
                LimitId lid = d.GetReplayLimit();
                counter.SetActive(Limits.Reached(lid));
            }

            animation_manager.Update();
        }

        // Adds the arm (hand holding a star) to the relevant spot.
        // Does it in LateUpdate to overcome sorting issues.
        public GameObject placeholder = null;
        void LateUpdate()
        {
            // While the placeholder has a child, this runs every frame: it pins the arm to the
            // origin and stops its Animator. The hand and star are then set to render 1 and 2
            // above the placeholder's parent widget.
            if (placeholder != null && placeholder.transform.childCount > 0)
            {
                placeholder.SetActive(true);

                GameObject arm = placeholder.transform.GetChild(0).gameObject;
                arm.transform.localPosition = Vector3.zero;
                Animator anim = arm.GetComponent<Animator>();
                if (anim != null)
                    anim.enabled = false;

                if (arm.transform.childCount > 0)
                {
                    GameObject hand = arm.transform.GetChild(0).gameObject;
                    WidgetRenderQueue rq = hand.AddComponentOnce<WidgetRenderQueue>();
                    rq.target = placeholder.GetParent().GetComponent<UIWidget>();
                    rq.offset = 1;

                    GameObject star = hand.transform.GetChild(0).gameObject;
                    rq = star.AddComponentOnce<WidgetRenderQueue>();
                    rq.target = placeholder.GetParent().GetComponent<UIWidget>();
                    rq.offset = 2;
                }
            }
        }

        /// <summary>
        /// Priority order: the current dungeon, then a recommended gate, then a recommended
        /// dungeon. highlight_gate is cleared first, so only one of the two highlights is set.
        /// </summary>
        public void RefreshHighlight()
        {
            highlight_gate = null;
            highlight_dungeon = WorldNavigator.GetCurrentDungeon(); // current dungeon
            if (highlight_dungeon != null)
                return;

            highlight_gate = WorldNavigator.RecommendGate();
            if (highlight_gate != null)
                return;

            highlight_dungeon = WorldNavigator.RecommendDungeon(true, false);
        }

        public bool StarIsAnimated()
        {
            // A star animation counts as running whenever the placeholder is set.
            return placeholder != null;
        }

        public void FocusOnDungeonNow(BaseDungeon bd)
        {
            // Ignored while a star animation runs or any centering component is active, so it
            // never interrupts either.
            if (bd != null && !StarIsAnimated() && !CenteringIsActive())
            {
                HintDungeon(bd);
                CenterOnDungeon(bd, true);
            }
        }

        public void Start()
        {
            UI.MarkExclusive(this);
            UI.MarkAsFloater(this);
            CountersUI.Push();
            CountersUI.for_map = true;

            // The highlight must be picked before Refresh, because Refresh reads it to set
            // highlight_spot, which the centering below uses.
            RefreshHighlight();
            Refresh();

            // Skipped entirely while a star animation has set the placeholder.
            if (!StarIsAnimated())
            {
                if (focus_on_dungeon != null)
                {
                    HintDungeon(focus_on_dungeon);
                    CenterOnDungeon(focus_on_dungeon);
                }
                else
                    CenterOnSpot(highlight_spot);
            }

            G.self.EnableLocationRendering(false);
            GAStats.SetScreen("Map");
        }

        BehaviorTreeNode arrow_node = null;
        /// <summary>
        /// Also used as the completion callback when the arrow node is added to the AI; it removes
        /// the node if one is tracked and clears the reference.
        /// </summary>
        private void ResetArrow(Brain brain)
        {
            if (arrow_node != null)
                G.self.ai.Remove(arrow_node);
            arrow_node = null;
        }

        // points to previous dungeon
        private void PointToPreviousDungeon()
        {
            // No arrow during the tutorial, and none while an arrow is already running.
            if (G.self.in_tutorial)
                return;

            if (arrow_node != null)
                return;
            BaseDungeon dungeon = WorldNavigator.RecommendDungeon(true, false);
            HintDungeon(dungeon);
        }

        public void HintLocation(uint loc_id)
        {
            BaseDungeon dungeon = WorldNavigator.FindDungeonForLocation(loc_id);
            Error.Verify(dungeon != null);
            HintDungeon(dungeon);
        }

        /// <summary>
        /// Writes the arrow target path into the first node of the shared map_arrow script, as
        /// "&lt;window name&gt;/&lt;map id&gt;/icon", or "dungeon_icon" for treasure search. It
        /// then runs the script as a new AI sequence and tracks it in arrow_node.
        /// </summary>
        public void HintDungeon(BaseDungeon d)
        {            
            List<ScriptBase> s = G.conf.Get<ConfStandaloneScript>("@script/map_arrow").nodes;
            Script_ShowVFX vfx = s[0] as Script_ShowVFX;
            if (d is TreasureSearchDungeon)
                vfx.pos.sval = gameObject.name + "/" + d.GetMapId() + "/dungeon_icon";
            else
                vfx.pos.sval = gameObject.name + "/" + d.GetMapId() + "/icon";
            arrow_node = Script.MakeSequence(s);
            G.self.ai.Add(arrow_node, false, ResetArrow, null);
        }

        GameObject Loc2Spot(ProtoBaseLocation proto)
        {
            // The map_id is used directly as the child path of the spot under this window.
            return GetChild(proto.map_id);
        }

        public void CenterOnDungeon(BaseDungeon d, bool ignore_y = false)
        {
            // Resolves the dungeon's location config to its spot and centers on it.
            CenterOnSpot(Loc2Spot(d.GetProtoId().AsConf<ProtoBaseLocation>()), ignore_y);
        }

        private bool CenteringIsActive()
        {
            bool res = false;

            // True if any UICenterOnChild under the window is enabled.
            gameObject.ForeachComponentR<UICenterOnChild>(delegate(Component c)
            {
                if ((c as UICenterOnChild).enabled)
                    res = true;
            });
            return res;
        }

        IEnumerator<WaitForSeconds> DisableCentering(UICenterOnChild uicoc)
        {
            // Centering stays on for 0.1 seconds before the component is turned off again.
            yield return new WaitForSeconds(0.1f);
            uicoc.enabled = false;
        }

        public void CenterOnSpot(GameObject spot, bool ignore_y = false)
        {
            // Without ignore_y, only spots above local y 200 are centered; for example, a spot at
            // y 150 is left where it is.
            if (spot != null && (ignore_y || spot.transform.localPosition.y > 200.0f)) // unless forced, only center on spots which are out of viewport
            {
                UICenterOnChild uicoc = spot.AddComponentOnce<UICenterOnChild>();
                uicoc.enabled = true;
                StartCoroutine(DisableCentering(uicoc));
            }
        }

        public void AnimatedRefresh()
        {
            RefreshHighlight();
            Refresh(true);
        }

        /// <summary>
        /// Fades the gate spot out over half a second and then runs an animated refresh, which
        /// hides the opened gate and reveals the region behind it.
        /// </summary>
        public void OpenGate(RegionGate gate)
        {
            GameObject spot = Loc2Spot(gate.proto);
            spot.GetChild("shining").SetActive(false);
            TweenAlpha ta = TweenAlpha.Begin(spot, 0.5f, 0);
            ta.method = UITweener.Method.EaseOut;
            ta.SetOnFinished(AnimatedRefresh);
        }

        /// <summary>
        /// Clears any arrow and then acts by location type; a click on the current location just
        /// closes the map.
        /// </summary>
        public void OnSpot(GameObject go)
        {
            ResetArrow(null);
            ProtoBaseLocation base_loc = go.GetComponent<ConfComponent>().conf as ProtoBaseLocation;

            // During the tutorial, only the farmlands location can be chosen.
            if (G.self.in_tutorial && base_loc.strid != "@location/fields/01_farmlands")
            {
                UI.ShowError(string.Empty, L.T("You need to clear wheat fields off the gremlins first!"), null, null, true);
                return;
            }

            if (G.self.curr_loc != null && G.self.curr_loc.proto.id == base_loc.id)
            {
                GAStats.SetScreen(G.self.curr_loc.GetScreenName());
                UI.Close(this);
                return;
            }

            if (base_loc is ProtoDungeon)
            {
                ProtoDungeon dungeon = base_loc as ProtoDungeon;
                // Checks run in this order: previous dungeon complete, then enough stars;
                // unlock_all skips both and goes straight to the info window.
                if (!WorldNavigator.PreviousDungeonComplete(dungeon) && !unlock_all)
                {
                    PointToPreviousDungeon();
                }
                else if (completion_info.stars_collected < dungeon.stars_required && !unlock_all)
                {
                    UI.ShowError(L.T("Can't enter"), L.T("You must earn more stars to enter this dungeon ({0} required)!", dungeon.stars_required), null, null, true);
                }
                else
                {
                    UI.Open<DungeonInfoUI>(delegate(DungeonInfoUI ui)
                    {
                        ui.dungeon = WorldNavigator.FindDungeon(base_loc.id) as Dungeon;
                    });
                }
            }
            else if (base_loc is ProtoTreasureSearchDungeon)
            {
                UI.Open<TreasureSearchInfoUI>(delegate(TreasureSearchInfoUI ui)
                {
                    ui.dungeon = WorldNavigator.FindDungeon(base_loc.id) as TreasureSearchDungeon;
                    ui.onHighlightKeystonesEarn += OnHighlightKeystonesEarn;
                });
            }
            else if (base_loc is ProtoGate)
            {
                RegionGate g = WorldNavigator.FindGate(base_loc.id);
                // A gate that is not available points to the previous dungeon. One that can open
                // for free unlocks and animates at once. One in development shows a message, and
                // any other opens the unlock window.
                if (!g.IsAvailable())
                    PointToPreviousDungeon();
                else if (completion_info.CanOpenForFree(g))
                {
                    // unlock silently
                    g.Unlock(false);
                    OpenGate(g);
                }
                else if (g.proto.in_development > 0)
                {
                    UI.ShowError(L.T("Congratulations!"), L.T("You have reached the edge of the world...\n\nActually, the next location is still in development. Stay tuned!"), null, null, true);
                }
                else
                {
                    UI.Open<GateUnlockUI>(delegate(GateUnlockUI ui)
                    {
                        ui.gate = g;
                    });
                }
            }
            else
            {
                // Any other location type is travelled to directly, and the map closes.
                G.self.TryGoToLocation(base_loc.id, 0);
                UI.Close(this);
            }
        }

        /// <summary>
        /// Hints the first dungeon in the region that can be entered; failing that, it hints the
        /// region's first dungeon that has a map spot. It does nothing if the region has none.
        /// </summary>
        private void OnHighlightKeystonesEarn(ProtoWorldRegion region)
        {
            Dungeon ds = null;
            for (int i = 0; i < region.locations.Count; ++i)
            {
                ProtoBaseLocation loc = G.conf.Get<ProtoBaseLocation>(region.locations[i]);
                if (loc.map_id.Length == 0)
                {
                    continue;
                }
                if (loc is ProtoDungeon)
                {
                    Dungeon d = WorldNavigator.FindDungeon(loc.id) as Dungeon;
                    if (ds == null)
                        ds = d;
                    if (completion_info.CanEnter(d))
                    {
                        ds = d;
                        break;
                    }
                }
            }
            if (ds != null)
                HintDungeon(ds);
        }
    }
}
