/*
 * Closes the low-health UI window and then succeeds without checking whether it was open.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_HidePainScreen : ScriptNode<Script_HidePainScreen>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Close<LowHealthUI>();
            return BH.BHS.SUCCESS;
        }
    }
}
