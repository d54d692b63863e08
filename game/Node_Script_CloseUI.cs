/*
 * Closes the window for the configured UI prefab when one is found, and succeeds whether or not a
 * window was open.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_CloseUI : ScriptNode<Script_CloseUI>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UIWindowBase wnd = UI.Find(conf.ui_prefab);
            if(wnd != null)
                UI.Close(wnd);

            return BH.BHS.SUCCESS;
        }
    }
}
