/*
 * Behaviour-tree script nodes that act on units and return BHS.SUCCESS, BHS.RUNNING or
 * BHS.FAILURE: status-effect immunity, timed waits, speech bubbles placed in screen space, unit
 * property changes, weapon ability use, bone references, pathfinding graph updates, and ray or
 * lightning effects stretched between points. Nodes that take time keep their own state, set up in
 * init and advanced in execute by Time.deltaTime. They return RUNNING until their timer ends or,
 * for the rays, indefinitely. Pooled UI objects and VFX made in init are handed back in deinit,
 * and immunities are reset in defer.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace game
{
    /// <summary>
    /// Sets the immunity with -1 as its second argument and succeeds at once. The immunity stays
    /// set until defer resets it.
    /// </summary>
    public class Node_Script_StatusEffectSetImmunityTemp : ScriptNode<Script_StatusEffectSetImmunityTemp>
    {
        public override BHS execute(Object agent)
        {
            Unit unit = agent.AsComponent<Unit>();
            unit.stat_effects.SetImmunity(conf.effect, -1f);
            return BHS.SUCCESS;
        }

        public override void defer(Object agent)
        {
            Unit unit = agent.AsComponent<Unit>();
            unit.stat_effects.ResetImmunity(conf.effect);
        }

        public override string inspect(Object agent)
        {
            return "(" + conf.effect + ")";
        }
    }

    /// <summary>
    /// Same immunity call as the Temp node, but execute returns RUNNING, so the node stays active
    /// and the immunity is held until defer resets it.
    /// </summary>
    public class Node_Script_StatusEffectSetImmunityGuard : ScriptNode<Script_StatusEffectSetImmunityGuard>
    {
        public override BHS execute(Object agent)
        {
            Unit unit = agent.AsComponent<Unit>();
            unit.stat_effects.SetImmunity(conf.effect, -1f);
            return BHS.RUNNING;
        }

        public override void defer(Object agent)
        {
            Unit unit = agent.AsComponent<Unit>();
            unit.stat_effects.ResetImmunity(conf.effect);
        }

        public override string inspect(Object agent)
        {
            return "(" + conf.effect + ")";
        }
    }

    public class Node_Script_StatusEffectWait : ScriptNode<Script_StatusEffectWait>
    {
        /// <summary>
        /// Wait length in seconds after reduction, fixed once per init.
        /// </summary>
        float total_time;
        float timer_sec;

        public override void init(Object agent)
        {
            // The agent's reduction for the configured effect shortens the wait: sec 4 with
            // reduction 0.25 gives 3 seconds. With no matching effect the reduction is 0 and the
            // full time is used.
            total_time = conf.sec * (1f - GetReduction(agent));
            timer_sec = 0f;
        }

        public override BHS execute(Object agent)
        {
            // The timer is advanced before the test, so a total_time of 0 or less succeeds on the
            // first execute.
            timer_sec += Time.deltaTime;
            return timer_sec < total_time ? BHS.RUNNING : BHS.SUCCESS;
        }

        float GetReduction(Object agent)
        {
            // Looks the effect up on the agent's own StatusEffects component, not on a resolved
            // target.
            StatusEffect st = agent.AsComponent<StatusEffects>().Find(conf.effect);
            return st != null ? st.reduction : 0f;
        }

        public override string inspect(Object agent)
        {
            return "(" + timer_sec + " / " + total_time + ")";
        }
    }

    public class Node_Script_Say : ScriptNode<Script_Say>
    {
        float ttl;
        GameObject say;
        GameObject say_far;

        public override void init(Object agent)
        {
            // Each %name% placeholder is swapped for the value stored under that name. For
            // example, "Hi %hero%" looks up the variable hero.
            string text = conf.msg;
            if (text.Contains("%"))
            {
                // The pattern pairs percent signs left to right, so the text between each pair of
                // percents is taken as one variable name.
                MatchCollection mc = Regex.Matches(text, "%[^%]*%");
                foreach (Match match in mc)
                {
                    string name = match.Value.Replace("%", string.Empty);
                    VarName var = new VarName(name);
                    DynVal val = new DynVal("???");
                    // The global memory is tried first; pmemory is consulted only when memory has
                    // no entry for the name.
                    if (!G.self.memory.TryGet(var, out val))
                        G.self.pmemory.TryGet(var, out val);
                    // string.Replace swaps every occurrence of the same placeholder at once, so a
                    // repeated name is resolved in a single pass.
                    text = text.Replace(match.Value, UIExtensions.Unescape(val.ToString()));
                }
            }

            // Two bubbles are built and hidden here: a close one beside the unit and an edge one
            // for when the unit is off screen. UpdatePos decides each frame which one is shown.
            say = Entity.ReuseGameObject(Assets.R("dialog_bgr"), null);
            UI.ChangeParent(say, UI.top_layer);
            UI.PushForward(say);
            say.GetChild("txt_dialog").GetComponent<UILabel>().text = text;
            NGUITools.SetActive(say, false);

            say_far = Entity.ReuseGameObject(Assets.R("dialog_side_bgr"), null);
            UI.ChangeParent(say_far, UI.top_layer);
            UI.PushForward(say_far);
            say_far.GetChild("txt_dialog").GetComponent<UILabel>().text = text;
            NGUITools.SetActive(say_far, false);

            ttl = conf.ttl;
        }

        /// <summary>
        /// Hands both pooled bubbles back and clears the fields.
        /// </summary>
        public override void deinit(Object agent)
        {
            Entity.ReleaseGameObject(say);
            say = null;

            Entity.ReleaseGameObject(say_far);
            say_far = null;
        }

        void UpdatePos(Object agent)
        {
            WorldCamera wcam = G.self.wcamera;
            if (wcam == null) return;

            // The target is resolved again every frame, so the bubble follows whatever the target
            // spec points at now.
            GameObject target_go = TargetUtils.Resolve(conf.target, agent as GameObject);
            Unit target_u = target_go.GetComponent<Unit>();

            bool front_visible = wcam.IsPartiallyInBounds(target_u);
            bool say_visible = false;
            bool say_far_visible = false;

            Vector3 target_screen = wcam.camera.WorldToViewportPoint(target_u.transform.position);
            // Starting guess: a unit in the left half of the viewport counts as facing right. This
            // gives dir 1, so the bubble opens toward screen centre. A nonzero conf.dir overrides
            // the side.
            bool is_facing_right = target_screen.x < 0.5f ? true : false;
            float dir = conf.dir != 0 ? conf.dir : (is_facing_right ? 1 : -1);
            if (front_visible)
            {
                // ref_pos is placed relative to the target's transform. When its projection
                // differs from the target's, facing is taken from their horizontal order: a target
                // at x 0.4 with the reference at 0.3 faces right.
                Vector3 ref_wp = PosUtils.Apply(conf.ref_pos, target_u.transform);
                Vector3 ref_screen = wcam.camera.WorldToViewportPoint(ref_wp);

                if (ref_screen != target_screen)
                {
                    is_facing_right = target_screen.x > ref_screen.x;
                    dir = conf.dir != 0 ? conf.dir : (is_facing_right ? 1 : -1);
                }

                // A target above 60% of viewport height gets dir_y -1, so the bubble is flipped to
                // hang below the anchor.
                SayClose(target_u, say, dir, target_screen.y > 0.6f ? -1f : 1f, wcam);
                say_visible = true;
            }
            else
            {
                // An off-screen unit gets the edge bubble only for the Normal type (0). Other types
                // show nothing while the unit is out of view.
                if (conf.type == 0)
                {
                    SayFar(target_u, say_far, dir, wcam);
                    say_far_visible = true;
                }
            }
            // Both bubbles are set every frame, so at most one is visible. When the camera is
            // missing, the early return leaves them as they were.
            NGUITools.SetActive(say, say_visible);
            NGUITools.SetActive(say_far, say_far_visible);
        }

        // dir_x - потому, что должно хорошо смотреться при повороте юнита
        void SayClose(Unit u, GameObject say, float dir_x, float dir_y, WorldCamera wcam)
        {
            // The unit's screen rect is shrunk to 85% of its width and 87% of its height. Its min
            // corner stays put, so the max edges move inward and the anchor sits slightly inside
            // the unit's outline.
            Rect sc_rc = wcam.GetScreenRectPrecise(u);
            sc_rc.width *= 0.85f;
            sc_rc.height *= 0.87f;

            UISprite bgr = say.GetComponent<UISprite>();
            Vector2 half_bgr = new Vector2(bgr.width, bgr.height) / UI.root.pixelSizeAdjustment;
            GameObject txt = say.GetChild("txt_dialog");

            // The anchor is the top-right corner for dir_x 1 and the top-left corner otherwise.
            float x = dir_x == 1f ? sc_rc.max.x : sc_rc.min.x;
            Vector3 p = new Vector3(x, sc_rc.max.y, 0f);

            // Moves the bubble half its scaled sprite width sideways toward dir_x, and a full
            // height down when flipped. With a width of 200 and dir_x -1, x shifts by -100.
            Vector3 off = new Vector3(0.5f * dir_x * half_bgr.x,
                                      dir_y != -1f ? 0f : -1f * half_bgr.y, 0f);
            p += off;
            say.transform.position = UI.camera.ScreenToWorldPoint(p);
            // A negative scale mirrors the bubble. Giving the child label the same signs cancels
            // the parent's mirroring, so the text still reads normally.
            say.transform.localScale = new Vector3(dir_x, dir_y, 1f);
            txt.transform.localScale = new Vector3(dir_x, dir_y, 1f);
        }

        void SayFar(Unit u, GameObject say, float dir, WorldCamera wcam)
        {
            UISprite bgr = say.GetComponent<UISprite>();
            Vector2 half_bgr = new Vector2(bgr.width, bgr.height) / UI.root.pixelSizeAdjustment;
            GameObject txt = say.GetChild("txt_dialog");
            // dir 1 pins the bubble to the left edge at 70% of screen height, mirrored. Any other
            // value pins it to the right edge. The sprite-size offset keeps the bubble inside the
            // screen.
            if (dir == 1f)
            {
                Vector3 p = UI.camera.ViewportToScreenPoint(new Vector3(0f, 0.7f, 0)) + (Vector3)(0.5f * half_bgr);
                say.transform.position = UI.camera.ScreenToWorldPoint(p);
                say.transform.localScale = new Vector3(-1, 1, 1);
                txt.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                Vector3 p = UI.camera.ViewportToScreenPoint(new Vector3(1f, 0.7f, 0)) + 0.5f*new Vector3(-1*half_bgr.x, half_bgr.y, 0);
                say.transform.position = UI.camera.ScreenToWorldPoint(p);
                say.transform.localScale = Vector3.one;
                txt.transform.localScale = Vector3.one;
            }
        }

        public override BHS execute(Object agent)
        {
            // Position is refreshed before the countdown, so the bubble tracks the unit on its
            // final frame too.
            UpdatePos(agent);

            ttl -= Time.deltaTime;
            return ttl > 0f ? BHS.RUNNING : BHS.SUCCESS;
        }
    }

    /// <summary>
    /// A single bubble that is shown at once and placed relative to the agent itself. There is no
    /// visibility check and no off-screen variant.
    /// </summary>
    public class Node_Script_SaySimple : ScriptNode<Script_SaySimple>
    {
        float ttl;
        GameObject say;

        public override void init(Object agent)
        {
            say = Entity.ReuseGameObject(Assets.R("dialog_bgr"), null);
            UI.ChangeParent(say, UI.top_layer);
            UI.PushForward(say);
            say.GetChild("txt_dialog").GetComponent<UILabel>().text = conf.msg;
            NGUITools.SetActive(say, true);
            ttl = conf.ttl;
        }

        public override void deinit(Object agent)
        {
            Entity.ReleaseGameObject(say);
            say = null;
        }

        void UpdatePos(GameObject go)
        {
            WorldCamera wcam = G.self.wcamera;
            if (wcam == null) return;

            UISprite bgr = say.GetComponent<UISprite>();
            Vector2 half_bgr = new Vector2(bgr.width, bgr.height) / UI.root.pixelSizeAdjustment;

            // conf.pos is applied relative to the agent's transform and then projected with the
            // world camera.
            Vector3 wp = PosUtils.Apply(conf.pos, go.transform);
            Vector3 scp = wcam.camera.WorldToScreenPoint(wp);

            // The sign of conf.dir picks the side the bubble extends to. Its magnitude also scales
            // the horizontal shift and, below, the mirroring.
            Vector3 off = 0.5f * new Vector3(conf.dir * half_bgr.x,
                                             half_bgr.y, 0f);
            scp += off;

            say.transform.position = UI.camera.ScreenToWorldPoint(scp);
            // Depth is flattened in local space after the world placement, so only the screen x
            // and y from the projection are kept.
            Vector3 lp = say.transform.localPosition;
            lp.z = 0f;
            say.transform.localPosition = lp;

            say.transform.localScale = new Vector3(conf.dir, 1f, 1f);
            say.GetChild("txt_dialog").transform.localScale = new Vector3(conf.dir, 1f, 1f);
        }

        public override BHS execute(Object agent)
        {
            UpdatePos(agent as GameObject);

            ttl -= Time.deltaTime;
            return ttl > 0f ? BHS.RUNNING : BHS.SUCCESS;
        }
    }

    public class Node_Script_UnitChange : ScriptNode<Script_UnitChange>
    {
        /// <summary>
        /// Each setting is applied only when it differs from its unset marker: None for target and
        /// position types, -1 for the on/off ints and 0 for party. SetFlags is the one call made
        /// every time.
        /// </summary>
        public override BHS execute(Object agent)
        {
            GameObject go = TargetUtils.Resolve(conf.unit, agent as GameObject);
            Unit unit = go.GetComponent<Unit>();

            if (conf.set_target.type != TargetT.None)
            {
                GameObject target_go = TargetUtils.Resolve(conf.set_target, agent as GameObject);
                unit.combat.target = target_go.GetComponent<Unit>();
            }

            // go_pos is worked out from the unit's current position before any teleport below, so
            // it stays relative to where the unit started this step.
            if (conf.go_pos.type != PosT.None)
            {
                Vector3 pos = PosUtils.Apply(conf.go_pos, unit.transform);
                unit.SetGoPos(pos);
            }

            if (conf.pos.type != PosT.None)
            {
                Vector3 pos = PosUtils.Apply(conf.pos, unit.transform);
                unit.transform.position = pos;
            }

            if (conf.screen_check != -1)
                unit.combat.screen_check = conf.screen_check == 1;

            unit.SetFlags(conf.flags, 1);

            if (conf.party != 0) unit.combat.party = conf.party;
            // kill can only set is_dead; a value other than 1 never revives a unit.
            if (conf.kill == 1) unit.is_dead = true;

            if (conf.is_collideable != -1)
                unit.MakeCollideable(conf.is_collideable == 1);

            if (conf.active != -1)
                unit.gameObject.SetActive(conf.active == 1);

            return BHS.SUCCESS;
        }
        public override string inspect(Object agent)
        {
            return "(" + conf.unit.type + "," + conf.unit.var + "," + conf.unit.val + ")";
        }
    }
    public class Node_Script_UseWeaponAbility : ScriptNode<Script_UseWeaponAbility>
    {
        public override BHS execute(Object agent)
        {
            Character character = agent.AsComponent<Character>();
            // Fails with no weapon category or with no valid abilities. The latter check also
            // keeps the modulo below from dividing by zero.
            if (character.equipment.GetWeaponCategory() == EnumEquipmentCategory.NONE)
                return BHS.FAILURE;

            Abilities abs = character.abilities;
            if (abs.valid_indices.Count == 0) return BHS.FAILURE;

            // With find_valid_index 1, conf.index wraps over the valid list: 3 valid entries and
            // index 4 pick valid_indices[1]. Otherwise conf.index is used as a raw slot.
            int ability_index = conf.find_valid_index == 1 ? abs.valid_indices[(int)(conf.index % abs.valid_indices.Count)] : (int)conf.index;

            Ability ability = abs.At(ability_index);
            // Missing, unassigned, healing and still-cooling abilities all fail, so the tree can
            // try something else.
            if (ability == null || ability.index == -1 || ability.is_healing ||
                ability.GetCooldownPercent() > 0f)
                return BHS.FAILURE;

            // While the same ability is still active the node returns RUNNING rather than casting
            // it again.
            if (character.abilities.FindActive(ability.index) != null)
                return BHS.RUNNING;

            character.UseAbility(ability_index, false);
            return BHS.SUCCESS;
        }
    }
    public class Node_Script_GetBoneRef : ScriptNode<Script_GetBoneRef>
    {
        public override BHS execute(Object agent)
        {
            GameObject go = TargetUtils.Resolve(conf.unit, agent as GameObject);

            // The bone is searched by name anywhere under the resolved unit.
            GameObject bn = go.GetChildRecursive(conf.bone);

            // Stores the handle returned by WeakRegistry.Add in the agent's Memory under conf.var,
            // for other nodes to read.
            agent.AsComponent<Memory>().Set(conf.var, WeakRegistry.Add(bn.transform));
            return BHS.SUCCESS;
        }
    }

    public class Node_Script_FriendRemove : ScriptNode<Script_FriendRemove>
    {
        public override BHS execute(Object agent)
        {
            FriendCharacter.Remove();
            return BHS.SUCCESS;
        }
    }

    public class Node_Script_PartyIs : ScriptNode<Script_PartyIs>
    {
        public override BHS execute(Object agent)
        {
            Unit u = agent.AsComponent<Unit>();
            // Compares the agent unit's party field directly against the configured party.
            return u.party == conf.party ? BHS.SUCCESS : BHS.FAILURE;
        }
    }

    public class Node_Script_ForceThink : ScriptNode<Script_ForceThink>
    {
        public override BHS execute(Object agent)
        {
            GameObject go = TargetUtils.Resolve(conf.target, agent as GameObject);
            AI ai = go.GetComponent<AI>();
            // Runs one AI update on the resolved target immediately, in addition to its own
            // updates.
            ai.Update();
            return BHS.SUCCESS;
        }
    }

    public class Node_Script_ApplyGUS : ScriptNode<Script_ApplyGUS>
    {
        public override BHS execute(Object agent)
        {
            GameObject pool_go = ScriptUtils.ResolvePath(conf.path);
            Pathfinding.GraphUpdateScene gus = pool_go.GetComponent<Pathfinding.GraphUpdateScene>();
            // With invert 1 the GraphUpdateScene settings are inverted before being applied to the
            // pathfinding graph.
            if (conf.invert == 1) gus.InvertSettings();
            gus.Apply();
            return BHS.SUCCESS;
        }
    }

    /// <summary>
    /// A lightning beam from a moving transform to a destination that is fixed once in init. The
    /// beam is stretched and its texture cycled every frame, and it keeps RUNNING until the tree
    /// stops it.
    /// </summary>
    public class Node_Script_LightningRayToPos : ScriptNode<Script_LightningRayToPos>
    {
        Vector3 dest = Vector3.zero;
        Transform from;
        VFX v;
        Transform v_mesh;
        Transform v_tip;
        Material v_mat;
        Material v_tip_mat;
        Vector3 v_size;

        float offset_ttl;
        int total_offsets;
        float offset_step;
        int offset_idx;

        public override void init(Object agent)
        {
            Unit u = agent.AsComponent<Unit>();
            GameObject go = TargetUtils.Resolve(conf.from, agent as GameObject);
            from = go.transform;
            // The destination is computed once from the agent's transform, so later movement of
            // the agent does not move the end point.
            PosUtils.Apply(conf.dest, u.transform, ref dest);
            v = VFX.Create(conf.prefab);
            v.manual = true;
            v_mesh = v.transform.GetChild("chain_lightning_mesh");
            v_mat = v_mesh.renderer.material;

            v_tip = v.transform.GetChild("chain_lightning_end_mesh");
            v_tip_mat = v_tip.renderer.material;

            // Mesh size measured once at init; execute uses its z length to stretch the beam.
            v_size = v_mesh.renderer.bounds.size;

            offset_ttl = 0.03f;
            total_offsets = 5;
            offset_step = 0.25f;
            // A random starting frame keeps beams started together from flickering in step.
            offset_idx = UnityEngine.Random.Range(0, total_offsets);
        }

        public override void deinit(Object agent)
        {
            from = null;
            dest = Vector3.zero;
            v_mesh.localScale = Vector3.one;
            VFX.Remove(v);
            v = null;
        }

        public override BHS execute(Object agent)
        {
            float dt = Time.deltaTime;
            Vector3 start = from.position;
            Vector3 end = dest;
            Vector3 dir = end - start;
            Camera cam = G.self.wcamera.camera;
            // Using the reverse of the camera's forward vector as up turns the beam's flat side
            // toward the camera.
            Quaternion q = Quaternion.LookRotation(dir, -cam.transform.forward);
            float dist_per_z = dir.magnitude;
            // Stretch factor along z, for example a distance of 6 over a mesh length of 2 gives a
            // scale of 3.
            float ray_scale_z = dist_per_z / v_size.z;

            v.transform.position = start;
            v.transform.rotation = q;
            v_tip.position = end;
            v_tip.rotation = q;

            v_mesh.localScale = new Vector3(1, 1, ray_scale_z);

            if (conf.dist_tiling_multiplier > 0f)
            {
                // Texture repeats grow with distance, so a longer beam is tiled more rather than
                // stretched.
                v_mat.mainTextureScale = new Vector2(1, dist_per_z * conf.dist_tiling_multiplier);
            }

            offset_ttl -= dt;
            if (offset_ttl <= 0f)
            {
                offset_idx++;
                offset_ttl = 0.03f;

                // Every 0.03 s the offset steps through 0, 0.25, 0.5, 0.75 and 1.0 and then wraps.
                // The tip mesh gets the same offset as the beam.
                float offset = (offset_idx % total_offsets) * offset_step;
                v_mat.mainTextureOffset = new Vector2(0f, offset);
                v_tip_mat.mainTextureOffset = new Vector2(0f, offset);
            }

            return BHS.RUNNING;
        }
    }

    /// <summary>
    /// A ray whose two ends are both transforms, re-read every frame so the ray follows both ends.
    /// It stays RUNNING until stopped.
    /// </summary>
    public class Node_Script_MagicRay : ScriptNode<Script_MagicRay>
    {
        Transform from;
        Transform dest;
        VFX v;
        Transform v_glow;
        Transform v_ray;
        Vector3 v_size;

        public override void init(Object agent)
        {
            from = TargetUtils.Resolve(conf.from, agent as GameObject).transform;
            dest = TargetUtils.Resolve(conf.dest, agent as GameObject).transform;
            v = VFX.Create(conf.prefab);
            v.manual = true;
            v_glow = v.transform.GetChild("glow");
            v_ray = v.transform.GetChild("ray");
            v_size = v_glow.renderer.bounds.size;
        }

        public override void deinit(Object agent)
        {
            from = null;
            dest = null;
            // Both stretched meshes are set back to unit scale before the effect goes to
            // VFX.Remove.
            v_glow.transform.localScale = Vector3.one;
            v_ray.transform.localScale = Vector3.one;
            VFX.Remove(v);
            v = null;
        }

        public override BHS execute(Object agent)
        {
            Vector3 start = from.position;
            Vector3 end = dest.position;
            Vector3 dir = end - start;
            Camera cam = G.self.wcamera.camera;
            // The rotation looks along the reverse of the start-to-dest vector.
            Quaternion q = Quaternion.LookRotation(-dir, -cam.transform.forward);
            float scale = 1f;
            float dist_per_z = (dir*scale).magnitude;
            // Glow and ray share one z scale, taken from the glow mesh length measured in init.
            float ray_scale_z = dist_per_z / v_size.z;

            v.transform.position = start;
            v.transform.rotation = q;
            v_glow.transform.localScale = new Vector3(1, 1, ray_scale_z);
            v_ray.transform.localScale = new Vector3(1, 1, ray_scale_z);

            return BHS.RUNNING;
        }
    }

    public class Node_Script_ChainLightning : ScriptNode<Script_ChainLightning>
    {
        public float ttl;
        List<Link> chain = new List<Link>();

        /// <summary>
        /// All damage is dealt in init. The primary target takes damage_primary, then every other
        /// unit counted as an enemy of the caster's party within chain_radius of that target takes
        /// damage_secondary. Each hit gets a visual link.
        /// </summary>
        public override void init(Object agent)
        {
            ttl = conf.ttl;
            Unit u_from = agent.AsComponent<Unit>();
            Unit u_target = TargetUtils.Resolve(conf.target, agent as GameObject).GetComponent<Unit>();

            // hit target
            AddLink(u_from.transform, u_target.transform);
            // NewAttack is called once for the whole chain, before any hit is sent.
            u_from.NewAttack();
            bool ignore_armor = false;
            HitInfo hit_info = new HitInfo(conf.hit_type, conf.damage_primary, u_from.gameObject, ignore_armor);
            u_target.GetHit(hit_info);

            // find secondary
            for (int i = 0; i < G.self.units.Count; ++i)
            {
                Unit unit = G.self.units[i];

                if (unit == u_target) continue; // skip target
                if (!unit.can_be_target || !Combat.IsEnemy(u_from.combat.party, unit.combat.party)) continue;
                // Range is measured from the primary target's position, not from the caster.
                if (!Combat.IsAttackDistanceOk(u_target.transform.position, conf.chain_radius, 0f, unit.combat)) continue;

                HitInfo hit = new HitInfo(conf.hit_type, conf.damage_secondary, u_from.gameObject, ignore_armor);
                unit.GetHit(hit);
                if (conf.inject_script.Count > 0)
                    unit.ai.AddUnique(Script.MakeSequence(conf.inject_script), conf.inject_script.GetHashCode(), (agent as GameObject) != null, null, null);
                // Secondary links start at the primary target, fanning out from it rather than
                // chaining unit to unit.
                AddLink(u_target.transform, unit.transform);
            }
        }

        void AddLink(Transform source, Transform target)
        {
            Link link;
            // Weak references let UpdateLinks see a missing endpoint as null and hide that link
            // instead of drawing to it.
            link.source = new WeakRef<Transform>(source);
            link.target = new WeakRef<Transform>(target);
            VFX v = VFX.Create(conf.prefab);
            v.manual = true;
            link.v = v;
            link.v_mesh = v.transform.GetChild("chain_lightning_mesh");
            link.v_mat = link.v_mesh.renderer.material;
            
            link.v_tip = v.transform.GetChild("chain_lightning_end_mesh");
            link.v_tip_mat = link.v_tip.renderer.material;

            link.v_size = link.v_mesh.renderer.bounds.size;

            link.offset_ttl = 0.03f;
            link.total_offsets = 5;
            link.offset_step = 0.25f;
            link.offset_idx = UnityEngine.Random.Range(0, link.total_offsets);

            chain.Add(link);
        }

        void ClearLinks()
        {
            for (int i = 0; i < chain.Count; ++i)
            {
                Link link = chain[i];
                // Each link's stretched mesh is put back to unit scale before its effect goes to
                // VFX.Remove.
                link.v_mesh.localScale = Vector3.one;
                VFX.Remove(link.v);
            }
            chain.Clear();
        }

        void UpdateLinks(float dt)
        {
            Camera cam = G.self.wcamera.camera;
            for (int i = 0; i < chain.Count; ++i)
            {
                Link link = chain[i];
                Transform start_t = link.source.ptr;
                Transform end_t = link.target.ptr;

                // A link whose source or target is gone is just deactivated. It stays in the list
                // until ClearLinks.
                if (start_t == null || end_t == null)
                {
                    link.v.gameObject.SetActive(false);
                    continue;
                }

                // Links are drawn between character centres, not transform origins.
                Vector3 start = start_t.gameObject.GetCharacterCenter();
                Vector3 end = end_t.gameObject.GetCharacterCenter();
                Vector3 delta = end - start;
                Quaternion q = Quaternion.LookRotation(delta, -cam.transform.forward);
                float distance = delta.magnitude;
                float ray_scale_z = distance / link.v_size.z;

                link.v.transform.position = start;
                link.v.transform.rotation = q;
                link.v_tip.position = end;
                link.v_tip.rotation = q;

                link.v_mesh.localScale = new Vector3(1, 1, ray_scale_z);

                link.offset_ttl -= dt;
                if (link.offset_ttl <= 0f)
                {
                    link.offset_idx++;
                    link.offset_ttl = 0.03f;

                    float offset = (link.offset_idx % link.total_offsets) * link.offset_step;
                    link.v_mat.mainTextureOffset = new Vector2(0f, offset);
                    link.v_tip_mat.mainTextureOffset = new Vector2(0f, offset);
                }

                // Link is a struct, so the copy changed above has to be written back, or the
                // offset timer and frame index would reset every frame.
                chain[i] = link;
            }
        }

        public override void deinit(Object agent)
        {
            ClearLinks();
        }

        /// <summary>
        /// The links animate until ttl runs out; damage was already dealt in init.
        /// </summary>
        public override BHS execute(Object agent)
        {
            float dt = Time.deltaTime;
            UpdateLinks(dt);

            ttl -= dt;
            return ttl > 0f ? BHS.RUNNING : BHS.SUCCESS;
        }

        /// <summary>
        /// Per-link state matching the single-beam fields of the lightning node, plus weak
        /// endpoints. It is held by value in the chain list.
        /// </summary>
        public struct Link
        {
            public WeakRef<Transform> source;
            public WeakRef<Transform> target;
            public VFX v;
            public Transform v_mesh;
            public Transform v_tip;
            public Material v_mat;
            public Material v_tip_mat;
            public Vector3 v_size;

            public float offset_ttl;
            public int total_offsets;
            public float offset_step;
            public int offset_idx;
        }
    }
}
