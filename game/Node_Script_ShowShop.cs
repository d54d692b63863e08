/*
 * Opens the shop UI window and then reports success without waiting for it.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowShop : ScriptNode<Script_ShowShop>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Open<ShopUI>();
            return BH.BHS.SUCCESS;
        }
    }
}
