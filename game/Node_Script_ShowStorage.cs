/*
 * Opens the storage UI window and then reports success without waiting for it.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_ShowStorage : ScriptNode<Script_ShowStorage>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.Open<StorageUI>();
            return BH.BHS.SUCCESS;
        }
    }
}
