/*
 * Opens the map UI window and then reports success without waiting for it.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowMap : ScriptNode<Script_ShowMap>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Open<MapUI>();
            return BH.BHS.SUCCESS;
        }
    }
}
