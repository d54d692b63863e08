/*
 * Opens the FriendsUI window and then reports success without waiting for it to close.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowTavern : ScriptNode<Script_ShowTavern>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Open<FriendsUI>();
            return BH.BHS.SUCCESS;
        }
    }
}
