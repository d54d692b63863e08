/*
 * Tweens the world camera's orthographic size from its current value to conf.size over conf.time
 * with quadratic ease-in. The node keeps running until the completion handler resets tween_id.
 */
using UnityEngine;
using System;
using game;
using Prime31.GoKitLite;

namespace game
{
    public class Node_Script_TweenCamera : ScriptNode<Script_TweenCamera>
    {
        int tween_id = -1;

        public override void init(UnityEngine.Object agent)
        {
            Camera cam = G.self.wcamera.camera;
            float size_start = cam.orthographicSize;
            tween_id = GoKitLite.instance.customAction(cam.transform, conf.time, delegate(Transform ttrn, float dt) {
                // Interpolates linearly by the tween value dt: from size 5 toward 3, a dt of 0.5
                // gives 4.
                cam.orthographicSize = size_start + dt * (conf.size - size_start);
            }, 0, GoKitLiteEasing.Quadratic.EaseIn).setCompletionHandler(delegate(Transform ttrn) {
                tween_id = -1;
            }).getId();
        }

        public override void deinit(UnityEngine.Object agent)
        {
            // Leaving the node early stops a tween that is still running.
            if(tween_id != -1)
                GoKitLite.instance.stopTween(tween_id, true);
        }

        public override BH.BHS execute (UnityEngine.Object agent)
        {
            return tween_id == -1 ? BH.BHS.SUCCESS : BH.BHS.RUNNING;
        }
    }
}
