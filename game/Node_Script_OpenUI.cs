/*
 * Opens the UI window for the configured prefab and succeeds at once.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_OpenUI : ScriptNode<Script_OpenUI>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            UI.OpenByPrefab(conf.ui_prefab);
            return BH.BHS.SUCCESS;
        }
    }
}
