/*
 * Opens the low-health screen only when it is not already found, so repeated runs do not open it
 * again.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowPainScreen : ScriptNode<Script_ShowPainScreen>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            if(UI.Find<LowHealthUI>() == null)
                UI.Open<LowHealthUI>();

            return BH.BHS.SUCCESS;
        }
    }
}
