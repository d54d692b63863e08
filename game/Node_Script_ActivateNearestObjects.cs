/*
 * Sets the active state of named objects, either all of them or only the ones closest to a
 * reference position. Names are looked up under a root object, or resolved globally when no root
 * resolves, and the found objects are gathered in a shared static list. When conf.amount is
 * smaller than the number found, the list is sorted by distance to pos and the first conf.amount
 * entries are toggled. pos is a field because SortByDistance reads it during the sort.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using game;

namespace game
{
    public class Node_Script_ActivateNearestObjects : ScriptNode<Script_ActivateNearestObjects>
    {
        private Vector3 pos;

        /// <summary>
        /// Shared by every instance of this node and cleared at the start of each execute, so its
        /// contents are only meaningful within one call.
        /// </summary>
        static private List<GameObject> objects = new List<GameObject>(16);

        static Vector3 GetObjectCenter(GameObject go)
        {
            GameObject pos_hack = go.FindChildRecursive("position_hack");
            if(pos_hack)
                return pos_hack.transform.position;

            return go.transform.position;
        }

        public override BH.BHS execute(UnityEngine.Object agent)
        {
            // An empty root name starts the search from the game's own object instead of a
            // resolved reference.
            GameObject root = conf.root == string.Empty ? G.self.gameObject : ObjectSearchRef.Resolve(conf.root);

            pos = G.self.player.transform.position;

            if(!conf.pos_var.IsEmpty())
            {
                Memory mem = Extensions.AsComponent<Memory>(agent);
                // When the memory has no value under pos_var, the player position already stored
                // in pos is the fallback.
                Vector3 p = (Vector3)mem.GetOr(conf.pos_var, new Vector3(pos.x, pos.y, pos.z));
                pos = new Vector3(p.x, p.y, p.z);
            }
            
            objects.Clear();
            var total = 0;
            for(int i=0; i<conf.objects.Count; ++i)
            {
                GameObject obj = root != null? root.FindChildRecursive(conf.objects[i]) : ObjectSearchRef.Resolve(conf.objects[i]);
                if(obj == null)
                    continue;

                objects.Add(obj);
                ++total;
            }

            if(total == 0)
                return BH.BHS.FAILURE;

            var active = conf.active != 0;
            if(conf.amount >= total)
            {
                for(int i=0; i<objects.Count; ++i)
                    objects[i].SetActive(active);

                return BH.BHS.SUCCESS;
            }

            objects.Sort(SortByDistance);

            for(int i=0; i < conf.amount && i < objects.Count; ++i)
            {
                var o = objects[i];
                o.SetActive(active);
            }

            return BH.BHS.SUCCESS;
        }

        private int SortByDistance(GameObject o1, GameObject o2)
        {
            var c1 = GetObjectCenter(o1);
            var c2 = GetObjectCenter(o2);
            // Squared distances are scaled by 1000 and truncated to int, so values closer than
            // 0.001 compare as equal: 4.0 against 4.0005 gives -0.5, which truncates to 0.
            return (int)(1000.0f * (c1 - pos).sqrMagnitude - 1000.0f * (c2 - pos).sqrMagnitude);
        }
    }
}
