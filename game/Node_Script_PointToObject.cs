/*
 * Behaviour-tree action that keeps a ground pointer effect aimed at an object looked up by name in
 * init. It returns RUNNING every tick, or FAILURE if the object was not found. The pointer's
 * position and angle are recomputed only on the first run or after the world camera moves, and the
 * pointer then glides toward the result. An on-screen target gets the pointer ZONE_RADIUS short of
 * it on the line from the player. An off-screen target gets the pointer near a bound of the camera
 * path, and deinit removes the effect.
 */
namespace game 
{
using UnityEngine;
using System;
using System.Collections.Generic;

public class Node_Script_PointToObject : ScriptNode<Script_PointToObject>
{
    public const float ZONE_RADIUS = 2.0f;
    public const float SCREEN_BOUNDS_OFFSET = 1.5f;
    public const float TARGET_RADIUS = 1.0f;

    GameObject o;
    VFX pointer;
    float angle;
    bool first_run = true;
    Vector3 new_pos = Vector3.zero;
    Vector3 last_cam_pos = Vector3.zero;

    public override void init(UnityEngine.Object agent)
    {
        o = GameObject.Find(conf.obj);
        pointer = PointerVFX.Make();
    }

    public override BHS execute(UnityEngine.Object agent)
    {
        if (o == null)
        {
            return BHS.FAILURE;
        }

        UpdatePointerPosition(o.transform.position);

        return BHS.RUNNING;
    }

    private void UpdatePointerPosition(Vector3 zone_pos)
    {
        // While the camera stays still, the cached new_pos and angle are reused.
        if (first_run || G.self.wcamera.transform.position != last_cam_pos)
        {
            CalcPointerTransform(zone_pos, ref new_pos, ref angle);
            last_cam_pos = G.self.wcamera.transform.position;
        }
        
        // Height is fixed at 0.1 whatever CalcPointerTransform produced.
        new_pos.y = 0.1f;
        Vector3 velocity = Vector3.zero;
        pointer.enabled = true;

        // The first placement snaps into place; later ones are smoothed toward the target over
        // about 0.09 s.
        if (first_run)
        {
            pointer.transform.position = new_pos;
            first_run = false;
        }
        else
        {
            pointer.transform.position = Vector3.SmoothDamp(pointer.transform.position, new_pos, ref velocity, 0.09f);
        }

        // Atan2(z, x) measures from +x toward +z. Rotating by the negated angle about y makes the
        // pointer's local x axis point along dir.
        pointer.transform.localRotation = Quaternion.Euler(0.0f, -angle, 0.0f);
    }

    private static void CalcPointerTransform(Vector3 target_pos, ref Vector3 pointer_pos, ref float angle)
    {
        Vector3 player_pos;
        Vector3 dir;

        if (G.self.wcamera.IsInView(new Bounds(target_pos, new Vector3(TARGET_RADIUS * 2.0f, TARGET_RADIUS * 2.0f, TARGET_RADIUS * 2.0f))))
        {
            player_pos = G.self.player.transform.position;
            dir = target_pos - player_pos;
            dir = dir.normalized;
            dir.y = 0.0f;
            // For example, with the target at (10,0,0) and the player at the origin, dir is
            // (1,0,0), the pointer lands at (8,0,0) and the angle is 0.
            pointer_pos = target_pos - dir * ZONE_RADIUS;
            angle = Mathf.Atan2(dir.z, dir.x) * Mathf.Rad2Deg;
        }
        else
        {
            float p_from = G.self.wcamera.GetCameraPathFirstInvisiblePercent();
            float p_to = G.self.wcamera.GetCameraPathLastInvisiblePercent();

            // When both percentages are -1, pointer_pos and angle keep their previous values. When
            // only one is negative, its distance becomes float.MaxValue, so the other bound is
            // chosen.
            if (p_from == -1.0f && p_to == -1.0f)
            {
                return;
            }

            Vector3 bound_from = G.self.wcamera.PercentToGround(p_from);
            Vector3 bound_to = G.self.wcamera.PercentToGround(p_to);
            Vector3 outside_point = Vector3.zero;
            float sqr_dist_from = (p_from >= 0.0f) ? (bound_from - target_pos).sqrMagnitude : float.MaxValue;
            float sqr_dist_to = (p_to >= 0.0f) ? (bound_to - target_pos).sqrMagnitude : float.MaxValue;

            if (sqr_dist_from < sqr_dist_to)
            {
                // A sample 0.05 beyond the chosen bound sets the direction. The pointer sits
                // SCREEN_BOUNDS_OFFSET units from the bound toward that sample.
                Vector3 zone_out_point = G.self.wcamera.PercentToGround(p_from - 0.05f);
                dir = (bound_from - zone_out_point).normalized;
                pointer_pos = bound_from - dir * SCREEN_BOUNDS_OFFSET;
            }
            else
            {
                Vector3 zone_out_point = G.self.wcamera.PercentToGround(p_to + 0.05f);
                dir = (bound_to - zone_out_point).normalized;
                pointer_pos = bound_to - dir * SCREEN_BOUNDS_OFFSET;
            }

            dir.y = 0.0f;
            angle = Mathf.Atan2(dir.z, dir.x) * Mathf.Rad2Deg;
        }
    }

    public override void deinit(UnityEngine.Object agent)
    {
        VFX.Remove(pointer);
    }
}
}
