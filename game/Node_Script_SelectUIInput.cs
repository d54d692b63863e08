/*
 * Finds a UI, using the root UI when the prefab name is empty. It then takes the named child, or
 * the UI object itself when no child is named, and selects that object's UIInput. It fails when
 * the UI, the child or the UIInput is missing.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_SelectUIInput : ScriptNode<Script_SelectUIInput>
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

            GameObject child = null;
            if(conf.ui_child.Length == 0) // No child specified - use the root itself
            {
                child = ui_root;
            }
            else
            {
                child = ui_root.FindChild(conf.ui_child);
            }


            if(child == null)
                return BH.BHS.FAILURE;

            // Only the object itself is checked for a UIInput, not its children.
            UIInput input = child.GetComponent<UIInput>();
            if(input != null)
            {
                input.isSelected = true;
                return BH.BHS.SUCCESS;
            }

            return BH.BHS.FAILURE;
        }
    }
}
