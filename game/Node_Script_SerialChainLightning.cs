/*
 * Behaviour-tree action in which lightning jumps from the agent unit through nearby enemies. init
 * builds every link and the damage ranges up front. Each execute then aims and animates the links,
 * shows each one in turn, and applies its hit once. Link i is visible from chain_delay*i until
 * chain_delay*(i+1), and it hits its target when it appears. The node returns RUNNING until ttl
 * runs out and then SUCCESS, and deinit removes all link effects.
 */
namespace game
{
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Node_Script_SerialChainLightning : ScriptNode<Script_SerialChainLightning>
{
    /// <summary>
    /// Link is a struct, so UpdateLinks edits a copy and must write it back into the list.
    /// </summary>
    public struct Link
    {
        public WeakRef<Unit> source;
        public WeakRef<Unit> target;
        public VFX v;
        public Transform      v_mesh;
        public Transform      v_tip;
        public Material       v_mat;
        public Material       v_tip_mat;
        public Vector3        v_size;

        public float chain_ttl;
        public float chain_ttl_disable;
        public float offset_ttl;
        public int   total_offsets;
        public float offset_step;
        public int   offset_idx;

        public bool hit_performed;
    }

    public float ttl;

    Unit primary_target;
    List<Link> chain = new List<Link>();
    ConfRange primary_dmg;
    ConfRange secondary_dmg;
    Unit self;

    public override void init(UnityEngine.Object agent)
    {
        // The count acts as a cap that includes the primary link. For example, a delay of 0.2 and
        // a count of 3 give at most three links, the last one ending at 0.6, and a ttl of 0.8.
        ttl = conf.chain_delay * (conf.chain_elements_count + 1.0f);
        self = agent.AsComponent<Unit>();
        primary_target = TargetUtils.Resolve(conf.target, agent as GameObject).GetComponent<Unit>();

        // The agent-to-primary link is index 0, so its delay is zero and it shows and hits on the
        // first update.
        AddLink(self, primary_target);

        FillChainWithLinks(self, primary_target);
        // With no cap, the node runs for one delay per built link plus one.
        if (conf.chain_elements_count <= 0)
            ttl = conf.chain_delay * (chain.Count + 1.0f);

        var att = self.NewAttack();
        primary_dmg = att.value.Multiply(conf.primary_damage).Add(conf.fixed_damage);
        secondary_dmg = att.value.Multiply(conf.secondary_damage).Add(conf.fixed_damage_secondary);
    }

    /// <summary>
    /// Depth-first: each accepted unit becomes the next hop and is searched from at once. When that
    /// returns, the loop keeps looking for further hops from the same last_target, so the links can
    /// branch. A unit already targeted is never targeted twice, and a positive chain_elements_count
    /// caps the total number of links.
    /// </summary>
    private void FillChainWithLinks(Unit source, Unit last_target)
    {
        for (int i = 0; i < G.self.units.Count; i++)
        {
            Unit unit = G.self.units[i];

            if (conf.chain_elements_count > 0 && chain.Count >= conf.chain_elements_count)
                break;

            if (chain.Exists(x => x.target.ptr == unit)) 
                    continue;

            if (source == unit || last_target == unit
                || !unit.can_be_target
                || !Combat.IsEnemy(source.party, unit.party)
                || !Combat.IsAttackDistanceOk(last_target.transform.position, conf.chain_radius, 0.0f, unit.combat))
                continue;

            AddLink(last_target, unit);
            FillChainWithLinks(source, unit);
        }
    }

    private void AddLink(Unit source, Unit target)
    {
        Link l;
        l = new Link();
        l.source = new WeakRef<Unit>(source);
        l.target = new WeakRef<Unit>(target);

        var v = VFX.Create(conf.prefab);
        v.manual = true;
        l.v = v;
        l.v_mesh = v.transform.GetChild("chain_lightning_mesh");
        l.v_mat = l.v_mesh.renderer.material;
        l.v_tip = v.transform.GetChild("chain_lightning_end_mesh");
        l.v_tip_mat = l.v_tip.renderer.material;
        l.v_size = l.v_mesh.renderer.bounds.size;

        // Timing depends on the link's index. With a 0.2 delay, the third link shows from 0.4 to
        // 0.6.
        l.chain_ttl = conf.chain_delay * chain.Count;
        l.chain_ttl_disable = conf.chain_delay * (chain.Count+1);
        l.offset_ttl = 0.03f;
        l.total_offsets = 5;
        l.offset_step = 0.25f;
        // A random starting frame keeps the links from scrolling in step.
        l.offset_idx = UnityEngine.Random.Range(0, l.total_offsets);

        chain.Add(l);
    }

    private void ClearLinks()
    {
        for (int i = 0; i < chain.Count; i++) {
            Link l = chain[i]; 
            l.v_mesh.localScale = Vector3.one;
            VFX.Remove(l.v);
            
        }
        chain.Clear();
    }

    private void UpdateLinks(UnityEngine.Object agent, float dt)
    {
        Camera cam = G.self.wcamera.camera;

        for (int i = 0; i < chain.Count; i++)
        {
            Link l = chain[i];
            Unit src = l.source.ptr;
            Unit tgt = l.target.ptr;
            // When either end is gone, the link is hidden and its timers, texture scroll and hit
            // are all skipped.
            if (src == null || tgt == null) {
                l.v.gameObject.SetActive(false);
                continue;
            }

            var src_pos = src.transform.gameObject.GetCharacterCenter();
            var tgt_pos = tgt.transform.gameObject.GetCharacterCenter();
            Vector3 dir = tgt_pos - src_pos;
            // The mesh's z axis points at the target, and the camera-facing up vector turns the
            // strip toward the view.
            Quaternion rot = Quaternion.LookRotation(dir, -cam.transform.forward);
            float dist = dir.magnitude;
            // Stretches the mesh to span the gap. For example, a 2-unit mesh across a 6-unit
            // distance gets a z scale of 3.
            float scale = dist / l.v_size.z;
            l.v.transform.position = src_pos;
            l.v.transform.rotation = rot;
            l.v_tip.position = tgt_pos;
            l.v_tip.rotation = rot;
            
            l.v_mesh.localScale = new Vector3(1.0f, 1.0f, scale);
            if (conf.dist_tiling_multiplier > 0.0f)
            {
                l.v_mat.mainTextureScale = new Vector2(1.0f, dist * conf.dist_tiling_multiplier);
            }

            l.offset_ttl -= dt;
            if (l.offset_ttl <= 0.0f)
            {
                l.offset_idx++;
                l.offset_ttl = 0.03f;
                // Every 0.03 s the texture offset cycles through 0, 0.25, 0.5, 0.75 and 1.0.
                float off = (l.offset_idx % l.total_offsets) * l.offset_step;
                l.v_mat.mainTextureOffset = new Vector2(0.0f, off);
                l.v_tip_mat.mainTextureOffset = new Vector2(0.0f, off);
            }

            l.chain_ttl -= dt;
            l.chain_ttl_disable -= dt;
            l.v.gameObject.SetActive(l.chain_ttl <= 0.0f && l.chain_ttl_disable > 0.0f);
            if (l.chain_ttl <= 0.0f && !l.hit_performed)
            {
                // The primary target takes primary damage and every other target takes secondary
                // damage.
                tgt.GetHit(new HitInfo(conf.hit_type, (tgt == primary_target) ? primary_dmg : secondary_dmg, 
                    (self as Unit).gameObject, false, null, null, true));

                if (conf.inject_script.Count > 0)
                {
                    // The script list's hash code is the key passed to AddUnique.
                    tgt.ai.AddUnique(Script.MakeSequence(conf.inject_script), conf.inject_script.GetHashCode(), 
                        agent as GameObject);
                }

                l.hit_performed = true;
            }

            chain[i] = l;
        }
    }

    public override void deinit(UnityEngine.Object agent)
    {
        ClearLinks();
    }

    public override BHS execute(UnityEngine.Object agent)
    {
        float dt = Time.deltaTime;
        UpdateLinks(agent, dt);

        ttl -= dt;

        return (ttl > 0.0f) ? BHS.RUNNING : BHS.SUCCESS;
    }
}
}
