/*
 * Opens the craft window, sets its type from conf.type through the callback given to UI.Open, then
 * succeeds.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowCraft : ScriptNode<Script_ShowCraft>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Open<CraftUI>(delegate(CraftUI wnd) {
                wnd.type = conf.type;
            });
            return BH.BHS.SUCCESS;
        }
    }
}
