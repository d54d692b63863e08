/*
 * Computes where the agent unit should be pushed, caps that point to a navigable position and
 * stores it in the unit's memory under conf.var. The pusher is resolved only when conf.pusher has
 * a target type, and a null resolution fails the node.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_CalcPushPos : ScriptNode<Script_CalcPushPos>
    {
        public override BH.BHS execute (UnityEngine.Object agent)
        {
            Unit target = Extensions.AsComponent<Unit>(agent);

            GameObject pusher = null;
            if(conf.pusher.type != EnumTargetType.NONE)
            {
                pusher = TargetUtils.Resolve(conf.pusher, agent as GameObject);
                if(pusher == null)
                    return BH.BHS.FAILURE;
            }

            Vector3 push_pos = Vector3.zero;

            // Mode 1 pushes along the pusher's facing, 2 directly away from the pusher, and -1
            // backwards from the target's own facing. Any other value leaves push_pos at the zero
            // vector before capping.
            if(conf.forward_vec == 1)
            {
                push_pos = target.transform.position + pusher.transform.forward * conf.distance;
            }
            else if(conf.forward_vec == 2)
            {
                push_pos = target.transform.position + (target.transform.position - pusher.transform.position).normalized * conf.distance;
            }
            else if(conf.forward_vec == -1)
            {
                push_pos = target.transform.position + conf.distance * (-1 * target.transform.forward);
            }

            push_pos = PosUtils.CapNavPosition(target, push_pos);

            target.memory.Set(conf.var, push_pos);

            return BH.BHS.SUCCESS;
        }
    }
}
