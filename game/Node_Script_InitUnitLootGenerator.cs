/*
 * Passes the configured loot configs to the game's unit loot generator and succeeds at once,
 * whatever the generator does with them.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    
    public class Node_Script_InitUnitLootGenerator : ScriptNode< Script_InitUnitLootGenerator > {
        
        public Node_Script_InitUnitLootGenerator() { }

        public override BHS execute(UnityEngine.Object agent) {
            G.self.unit_loot_generator.Init(conf.configs);
            return BHS.SUCCESS;
        }
    }

}
