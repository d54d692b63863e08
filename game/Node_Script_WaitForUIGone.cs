/*
 * Keeps running while a window for the configured UI prefab can still be found, and succeeds once
 * it is gone.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_WaitForUIGone : ScriptNode<Script_WaitForUIGone>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            if(UI.Find(conf.ui_prefab) == null)
                return BH.BHS.SUCCESS;
            
            return BH.BHS.RUNNING;
        }
    }
}
