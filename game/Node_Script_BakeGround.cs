/*
 * Bakes the current location's ground when conf.enable is exactly 1, unbakes it for any other
 * value, and then succeeds.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_BakeGround : ScriptNode<Script_BakeGround>
    {
        public override BH.BHS execute (UnityEngine.Object agent)
        {
            if(conf.enable == 1)
                G.self.curr_loc.BakeGround();
            else
                G.self.curr_loc.UnbakeGround();
            
            return BH.BHS.SUCCESS;
        }
    }
}
