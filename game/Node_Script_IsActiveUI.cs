/*
 * Checks that a UI is present and, when a child name is given, that this child is active. An empty
 * prefab name means the root UI. A missing UI or child fails the node.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_IsActiveUI : ScriptNode<Script_IsActiveUI>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            GameObject ui_root = null;

            if(conf.ui_prefab.Length == 0) // Check root UI
            {
                ui_root = UI.root.gameObject;
            }
            else // Check specified UI
            {
                var ui  = UI.Find(conf.ui_prefab);
                if(ui != null)
                    ui_root = ui.gameObject;
            }
            
            if(ui_root == null) // None found
                return BH.BHS.FAILURE;

            if(conf.ui_child.Length == 0) // No child specified - success
                return BH.BHS.SUCCESS;

            var child = ui_root.FindChild(conf.ui_child);
            // activeInHierarchy also needs every parent to be active, so an enabled child under a
            // hidden parent fails.
            return child != null && child.activeInHierarchy ? BH.BHS.SUCCESS : BH.BHS.FAILURE;
        }
    }
}
