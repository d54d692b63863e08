/*
 * Moves the agent's transform to conf.dest_x and conf.dest_z over conf.time with cubic ease-out,
 * keeping its current height. The node runs until the completion handler resets tween_id to -1,
 * and deinit stops an unfinished tween.
 */
using UnityEngine;
using System;
using game;
using Prime31.GoKitLite;

namespace game
{
    public class Node_Script_TweenMove : ScriptNode<Script_TweenMove>
    {
        int tween_id = -1;

        public override void init(UnityEngine.Object agent)
        {
            Transform tm = Extensions.AsComponent<Transform>(agent);
            Vector3 dest = new Vector3(conf.dest_x, tm.position.y, conf.dest_z);

            tween_id = GoKitLite.instance.positionTo(tm, conf.time, dest, 0, GoKitLiteEasing.Cubic.EaseOut).setCompletionHandler(delegate(Transform ttrn) {
                tween_id = -1;
            }).getId();
        }

        public override void deinit(UnityEngine.Object agent)
        {
            if(tween_id != -1)
                GoKitLite.instance.stopTween(tween_id);
        }

        public override BH.BHS execute (UnityEngine.Object agent)
        {
            return tween_id == -1 ? BH.BHS.SUCCESS : BH.BHS.RUNNING;
        }
    }
}
