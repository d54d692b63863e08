/*
 * Shakes the world camera for conf.time at conf.intensity and succeeds at once.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_CameraShake : ScriptNode<Script_CameraShake>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            G.self.wcamera.Shake(conf.time, conf.intensity);
            return BH.BHS.SUCCESS;
        }
    }
}
