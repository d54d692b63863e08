/*
 * Treats every unit other than the player as a bot, and treats the player as one only when its
 * force_is_bot flag is set. execute turns that answer into success or failure.
 */
using System;
using UnityEngine;

namespace game {
    public class Node_Script_IsBot : ScriptNode<Script_IsBot> {

        public static bool IsBot(UnityEngine.Object agent) {
            Unit agent_unit = agent.AsComponent<Unit>();

            if ( agent_unit != G.self.player ) {
                return true;
            }

            bool player_is_one = G.self.player.force_is_bot;

            return player_is_one;
        }

        public override BHS execute( UnityEngine.Object agent ) {
            return IsBot(agent) ? BHS.SUCCESS : BHS.FAILURE;
        }
    }
} // namespace game
