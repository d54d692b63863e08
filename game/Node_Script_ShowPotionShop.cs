/*
 * Opens the potions UI window and then reports success without waiting for it.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowPotionShop : ScriptNode<Script_ShowPotionShop>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Open<PotionsUI>();
            return BH.BHS.SUCCESS;
        }
    }
}
