/*
 * Turns UI input on when conf.enable is 1 and off for any other value, then succeeds.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ChangeInput : ScriptNode<Script_ChangeInput>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.input_enabled = conf.enable == 1;
            return BH.BHS.SUCCESS;
        }
    }
}
