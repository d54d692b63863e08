/*
 * Builds a Location from a ProtoLocation and runs it while the player is inside it. Assemble
 * either loads the prefab or parents cloned parts under an empty Location, then Init sets up
 * audio, the pooled ambient object and the GroundBake lookup. Enter starts the inline script, the
 * ambient sound and ground baking; Leave undoes arena restrictions, removes the script and
 * unbakes; OnRelease hands the ambient object back to the pool. Arenas are created lazily by id
 * and stay in the arenas list until Leave clears it. BattleArena tags grid-graph nodes along the
 * camera boundary as non-walkable and stores their old tags so they can be restored.
 */
namespace game
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using game;
    using Pathfinding;

    public class Location : EntityRoot
    {
        /// <summary>
        /// Built in Enter and kept so Leave can remove this same instance from G.self.ai.
        /// </summary>
        private BehaviorTreeNode script;
        private GroundBake ground_bake;
        /// <summary>
        /// Caches for the name properties; Init resets both to null so a reused Location recomputes
        /// them for its new proto.
        /// </summary>
        private string short_name_;
        private string high_lvl_name_;
        /// <summary>
        /// Count of Node_Script_ActivateArena nodes found by Enter; it keeps its previous value
        /// when the inline script is empty.
        /// </summary>
        public int arenas_total { get; private set; }

        public ProtoLocation proto { get; private set; }
        public GameObject audio_source { get; private set; }
        public GameObject ambient_source { get; private set; }
        public GameObject audio_clips { get; private set; }

        /// <summary>
        /// Set only through the private ActivateArena; both this and previous_arena are null after
        /// Leave.
        /// </summary>
        public BattleArena active_arena { get; private set; }
        public BattleArena previous_arena { get; private set; }
        public List<BattleArena> arenas = new List<BattleArena>();

        public uint level { get; private set; }

        // "@location/mid/dwarvenhall/02_1_upper_hall/c_play" -> "mid/dwarvenhall/02_1_upper_hall/c_play"
        public string short_name
        {
            get
            {
                // Replace runs before ToLower and is case-sensitive, so only the exact lowercase
                // "@location/" prefix is removed.
                if (short_name_ == null)
                    short_name_ = proto.strid.Replace("@location/", string.Empty).ToLower();
                return short_name_;
            }
        }

        // "@location/mid/dwarvenhall/02_1_upper_hall/c_play" -> "mid"
        public string high_lvl_name
        {
            get
            {
                if (high_lvl_name_ == null)
                {
                    // With no '/' left after the prefix, Split yields one element and the whole
                    // lowercased remainder becomes the name.
                    string[] arr = proto.strid.Replace("@location/", string.Empty).ToLower().Split('/');
                    if (arr.Length > 0)
                        high_lvl_name_ = arr[0];
                }
                return high_lvl_name_;
            }
        }

        /// <summary>
        /// A non-empty prefab wins even when parts are also set. In the parts path each clone loses
        /// Unity's "(Clone)" suffix, so Init can find the child named "audio" by its plain name.
        /// </summary>
        public static Location Assemble(ProtoLocation proto, uint level)
        {
            Location chain = null;
            // try to use disk prefab
            if (proto.prefab.Length > 0)
            {
                chain = New<Location>(proto.prefab);
                chain.name = proto.strid;
            }
            else if (proto.parts.Count > 0)
            {
                chain = New<Location>(string.Empty);
                chain.name = proto.strid;
                for (int i = 0; i < proto.parts.Count; i++)
                {
                    var obj = NewGameObject(proto.parts[i]);
                    obj.name = obj.name.Replace("(Clone)", string.Empty);
                    obj.transform.parent = chain.transform;
                }
            }
            chain.Init(proto);
            chain.level = level;
            return chain;
        }

        public static void Deassemble(Location loc) {
            Destruct<Location>(loc);
        }

        /// <summary>
        /// Must run before the name properties, Enter or the arena methods, since all of them read
        /// proto.
        /// </summary>
        public void Init(ProtoLocation _proto)
        {
            proto = _proto;
            short_name_ = null;
            high_lvl_name_ = null;
            // Prefab locations play sound from the root object, while part-built ones expect a
            // child named "audio" to come from one of the parts.
            if (proto.prefab.Length > 0)
            {
                audio_source = this.gameObject;
                audio_clips = this.gameObject;
            }
            else
            {
                audio_source = transform.FindChild("audio").gameObject;
                audio_clips = audio_source;
            }
            // The ambient object comes from the reuse pool; a panLevel of 0 makes its AudioSource
            // play as non-positional 2D sound, and OnRelease sets it back to 1 and restores the
            // "temp_audio" name.
            ambient_source = ReuseGameObject(Assets.R("temp_audio"));
            ambient_source.name = "ambient";
            ambient_source.transform.position = audio_source.transform.position;
            AudioSource snd = ambient_source.GetComponent<AudioSource>();
            snd.panLevel = 0;
            this.ground_bake = gameObject.GetComponentInChildren<GroundBake>();
            // The error is logged only when a "ground" child exists without a GroundBake;
            // locations with no ground child pass silently.
            if (this.ground_bake == null && gameObject.FindChild("ground") != null)
                Log.Error("GroundBake component not found");
        }

        public void BakeGround()
        {
            if (this.ground_bake != null)
                this.ground_bake.Bake();
        }

        public void UnbakeGround()
        {
            if (this.ground_bake != null)
                this.ground_bake.Unbake();
        }

        /// <summary>
        /// Undoes what Init did to the pooled ambient object before releasing it, then destroys the
        /// GroundBake component, so BakeGround and UnbakeGround become no-ops.
        /// </summary>
        public override void OnRelease()
        {
            if (ambient_source != null)
            {
                AudioSource snd = ambient_source.GetComponent<AudioSource>();
                snd.panLevel = 1;
                ambient_source.name = "temp_audio";
                ReleaseGameObject(ambient_source);
                ambient_source = null;
            }
            if (this.ground_bake != null)
            {
                EntityComponent.Destruct(this.ground_bake);
                this.ground_bake = null;
            }

            proto = null;
        }

        /// <summary>
        /// Meant to be paired with Leave: the script added here, the ambient sound and the ground
        /// bake are what Leave and EnableAmbientSound(false) undo.
        /// </summary>
        public void Enter()
        {
            if (proto.script_inline.Count > 0)
            {
                script = Script.MakeSequence(proto.script_inline);
                G.self.ai.Add(script, true);

                // The visitor walks the new sequence; for example, a script with three
                // ActivateArena nodes gives arenas_total 3.
                ArenasCounter arenasCounter = new ArenasCounter();
                script.accept(arenasCounter);
                arenas_total = arenasCounter.arenas_count;
            }
            EnableAmbientSound(true);
            if (ground_bake != null)
                ground_bake.Bake();
        }

        public void EnableAmbientSound(bool enable)
        {
            if (enable)
            {
                // Plays proto.ambient_sound on ambient_source, with audio_clips passed as the clip
                // holder; the disable branch only stops the AudioSource and leaves the object in
                // place.
                Sound.Play(audio_clips, ambient_source, proto.ambient_sound, true);
            }
            else
            {
                if (ambient_source != null)
                {
                    AudioSource snd = ambient_source.GetComponent<AudioSource>();
                    if (snd != null)
                        snd.Stop();
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first arena with a matching id, or null.
        /// </summary>
        public BattleArena FindArena(string id)
        {
            for (int i = 0; i < arenas.Count; i++)
                if (arenas[i].id == id)
                    return arenas[i];
            return null;
        }

        /// <summary>
        /// An existing arena is reused but moved to the given transform; a new one is marked
        /// additional. Either way the arena becomes active.
        /// </summary>
        public BattleArena ActivateAdditionalArena(string id, Transform transform)
        {
            BattleArena ar = FindArena(id);
            if (ar == null)
            {
                ar = CreateArena(id, transform, true);
            }
            else
            {
                ar.transform = transform;
            }
            return ActivateArena(ar);
        }

        public BattleArena ActivateArena(string id)
        {
            BattleArena ar = FindArena(id);
            if (ar == null)
                ar = CreateArena(id);
            return ActivateArena(ar);
        }

        /// <summary>
        /// Shifts the current arena into previous_arena. For example, activating A then B gives
        /// active B and previous A; activating B again makes both B.
        /// </summary>
        private BattleArena ActivateArena(BattleArena arena)
        {
            previous_arena = active_arena;
            active_arena = arena;
            return arena;
        }

        private BattleArena CreateArena(string id, Transform transform, bool additional)
        {
            BattleArena arena = new BattleArena();
            arena.id = id;
            arena.transform = transform;
            arena.additional = additional;
            arenas.Add(arena);
            return arena;
        }

        /// <summary>
        /// Non-additional arenas get their transform by resolving the id itself as a scene path.
        /// </summary>
        private BattleArena CreateArena(string id)
        {
            GameObject obj = ScriptUtils.ResolvePath(id);
            return CreateArena(id, obj.transform, false);
        }

        public void Leave()
        {
            // Arenas are unrestricted before the list is cleared, since only each arena holds the
            // saved tags needed to make its nodes walkable again.
            for (int i = 0; i < arenas.Count; i++)
                arenas[i].UnrestrictWalkableArea();

            arenas.Clear();
            active_arena = null;
            previous_arena = null;
            if (script != null)
            {
                G.self.ai.Remove(script);
                script = null;
            }
            if (ground_bake != null)
                ground_bake.Unbake();
        }

        public string GetScreenName()
        {
            // The town gets the fixed screen name "Town"; every other location uses the first path
            // segment of its strid.
            if (proto.id == G.TOWN_ID)
            {
                return "Town";
            }
            return high_lvl_name;
        }

        public void LogEnter()
        {
            GAStats.SetScreen(GetScreenName());

            if (G.self.IsInTown())
            {
                AmpStats.UpdatePlayerInfo();
                NStats.UpdatePlayerInfo();
            }
            else
            {
                // The persistent TUTORIAL_END_LOGGED_TO_NSTATS flag, set to 1 below, makes the
                // tutorial-end events fire once per player memory, with the crystal total logged
                // inside that NStats event.
                if (G.self.pmemory.GetOr(new VarName("TUTORIAL_END_LOGGED_TO_NSTATS"), DynVal.zero) == DynVal.zero && proto.id == G.conf.ValidID("@location/fields/01_farmlands/a_level_01"))
                {
                    var inv = G.self.player.inventory;
                    NStats.EventBegin("tutorial/end");
                    AmpStats.Event("/tutorial/end");
                    NStats.LogResource(EnumStock.CRYSTALS, (int)inv.GetTotalAmount((uint)EnumStock.CRYSTALS));
                    NStats.EventCommit();
                    G.self.pmemory.Add(new VarName("TUTORIAL_END_LOGGED_TO_NSTATS"), 1);
                    Adjust.trackEvent(AdjustEvent.TUTORIAL_COMPLETE, null);
                }
                else if (proto.id == G.conf.ValidID("@location/fields/00_tutorial/start"))
                {
                    NStats.Event("tutorial/begin", 1);
                    AmpStats.Event("/tutorial/begin");
                }

                // Every non-town entry logs a start event, e.g.
                // "/level/mid/dwarvenhall/02_1_upper_hall/c_play/start".
                string event_name = string.Format("/level/{0}/start", short_name);
                NStats.Event(event_name, 1);
                AmpStats.Event(event_name);
            }
        }

        public void LogLeave(string result)
        {
            if (G.self.IsInTown())
                return;

            uint hp;

            // won_with_hp is compared with <= 0, so for an unsigned value only 0 falls back to the
            // player's current HP. For example, 0 reports current HP, while 150 reports 150.
            if (G.self.level_stats.won_with_hp <= 0)
                hp = G.self.player.combat.HP;
            else
                hp = G.self.level_stats.won_with_hp;

            string event_name = string.Format("/level/{0}/finish", short_name);

            StatArgs args = new StatArgs();
            args.Add("result", result);
            args.Add("arena", G.self.arena_num);
            args.Add("time_spent", G.self.level_stats.time_on_level);
            args.Add("potions_spent", G.self.level_stats.potions_spent);
            args.Add("health", hp);

            AmpStats.Event(event_name, args);
        }

        public void SetLighting(bool value)
        {
            // Lighting is toggled only when the "camera/light_buffer" child exists.
            var light = gameObject.FindChild("camera/light_buffer");
            if (light) light.SetActive(value);
        }

        /// <summary>
        /// Only visit(BehaviorTreeNode) does work: it counts nodes that are
        /// Node_Script_ActivateArena; push, pop and internal-node visits are ignored.
        /// </summary>
        private class ArenasCounter : BehaviorVisitor
        {
            public int arenas_count { get; private set; }

            public void push() { }
            public void pop() { }

            public void visit(BehaviorTreeNode node)
            {
                if (node is Node_Script_ActivateArena)
                    ++arenas_count;
            }

            public void visit(BehaviorTreeInternalNode node)
            {
            }
        }
    }

    public class BattleArena
    {
        public string id;
        public Transform transform;
        public bool additional;

        /// <summary>
        /// A node can appear more than once here because the four boundary shapes overlap.
        /// boundary_node_tags holds one original tag per node.
        /// </summary>
        List<GraphNode> boundary_nodes = new List<GraphNode>();
        Dictionary<GraphNode, uint> boundary_node_tags = new Dictionary<GraphNode, uint>();

        public void RestrictWalkableArea()
        {
            boundary_nodes.Clear();
            boundary_node_tags.Clear();

            // 1. Build boundary shapes to restrict walkable area by.
            float old_camera_percent = G.self.wcamera.curr_percent;
            G.self.wcamera.MoveToPercent(1);
            float OFFSET_SCALE = 0.5f;
            WorldCamera.BoundaryRects bounds = G.self.wcamera.GetBoundaryRects(Vector3.zero - new Vector3(OFFSET_SCALE, OFFSET_SCALE, OFFSET_SCALE), Vector3.one + new Vector3(OFFSET_SCALE, OFFSET_SCALE, OFFSET_SCALE));
            G.self.wcamera.MoveToPercent(old_camera_percent);

            // 2. Collect nodes from boundary shapes.
            
            AddBoundaryNodes(bounds.l);
            AddBoundaryNodes(bounds.r);
            AddBoundaryNodes(bounds.t);
            AddBoundaryNodes(bounds.b);

            // 3. Make boundary nodes unwalkable (or keep walkable manually if necessary).
            for (int i = 0; i < boundary_nodes.Count; i++)
            {
                var node = boundary_nodes[i];
                // Only the first sighting of a node records its tag; a later duplicate would
                // otherwise find NONWALKABLE already set, and Dictionary.Add would throw on it.
                if (!boundary_node_tags.ContainsKey(node))
                    boundary_node_tags.Add(node, node.Tag);
                node.Tag = (uint)EnumGraphTag.NONWALKABLE;
            }
        }

        /// <summary>
        /// Writes back each node's recorded tag; duplicates simply get the same value twice.
        /// </summary>
        public void UnrestrictWalkableArea()
        {
            for (int i = 0; i < boundary_nodes.Count; i++)
                boundary_nodes[i].Tag = boundary_node_tags[boundary_nodes[i]];
        }

        /// <summary>
        /// A node whose original tag was already NONWALKABLE keeps this true even after
        /// unrestricting.
        /// </summary>
        public bool WalkableAreaIsRestricted()
        {
            for (int i = 0; i < boundary_nodes.Count; i++)
                if (boundary_nodes[i].Tag == (uint)EnumGraphTag.NONWALKABLE)
                    return true;
            return false;
        }

        private void AddBoundaryNodes(Bounds bounds)
        {
            GraphUpdateShape shape = new GraphUpdateShape();
            FillShape(shape, bounds);

            // rebuild bounds for project on ground
            bounds = shape.GetBounds();
            bounds.size = new Vector3(bounds.size.x, 0.5f, bounds.size.z);
            var grid_graph = G.self.grid_graph;
            var nodes = grid_graph.GetNodesInArea(bounds, shape);
            boundary_nodes.AddRange(nodes);
        }

        /// <summary>
        /// Makes a parallelogram from the min corner to the max corner, widened by 2 along x. For
        /// example, min (0,0) and max (10,4) in x,z give points (-2,0), (8,4), (12,4), (2,0). The
        /// blue debug outline lasts 5 seconds.
        /// </summary>
        private void FillShape(GraphUpdateShape shape, Bounds bounds)
        {
            var points = new Vector3[4];
            points[0] = new Vector3(bounds.min.x - 2, 0, bounds.min.z); // add more space for better result
            points[1] = new Vector3(bounds.max.x - 2, 0, bounds.max.z);
            points[2] = new Vector3(bounds.max.x + 2, 0, bounds.max.z);
            points[3] = new Vector3(bounds.min.x + 2, 0, bounds.min.z);
            Debug.DrawLine(points[0], points[1], Color.blue, 5);
            Debug.DrawLine(points[1], points[2], Color.blue, 5);
            Debug.DrawLine(points[2], points[3], Color.blue, 5);
            Debug.DrawLine(points[3], points[0], Color.blue, 5);
            shape.points = points;
            shape.convex = true;
        }
    }
}
