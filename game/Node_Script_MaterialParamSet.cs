/*
 * Sets the material property conf.name to conf.value at index conf.idx on the resolved target
 * object, then succeeds. The change stays, because no defer undoes it.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_MaterialParamSet : ScriptNode< Script_MaterialParamSet > {
        
        public Node_Script_MaterialParamSet() { }


        public override BHS execute(UnityEngine.Object agent) {
            GameObject go = TargetUtils.Resolve(conf.target, agent as GameObject);
            go.MatSetProperty(conf.name, conf.value, conf.idx);
            return BHS.SUCCESS;
        }
    }

}
