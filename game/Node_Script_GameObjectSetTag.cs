/*
 * Assigns conf.tag to each named child found under the resolved root object, skipping names that
 * are not found.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_GameObjectSetTag : ScriptNode<Script_GameObjectSetTag>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            GameObject root = ObjectSearchRef.Resolve(conf.root);
            // A missing root counts as success, so the tree continues as though tagging had
            // happened.
            if(root == null)
                return BH.BHS.SUCCESS;

            for(int i=0; i<conf.objects.Count; ++i)
            {
                GameObject obj = root.FindChild(conf.objects[i]);
                if(obj == null)
                    continue;

                obj.tag = conf.tag;
            }
            return BH.BHS.SUCCESS;
        }
    }
}
