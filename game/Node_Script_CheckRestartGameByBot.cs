/*
 * Starts a new game for the bot only when bot test mode is on, the bot is running, the player is
 * outside the tutorial, and one specific field dungeon has at least one difficulty completed.
 */
using UnityEngine;

namespace game {
    public class Node_Script_CheckRestartGameByBot : ScriptNode<Script_CheckRestartGameByBot> {
        public override BHS execute( UnityEngine.Object agent ) {

            if ( !Settings.BOT_TEST_MODE ) {
                return BHS.FAILURE;
            }

            if ( !G.BOT_RUNNING ) {
                return BHS.FAILURE;
            }

            if (G.self.in_tutorial) {
                return BHS.FAILURE;
            }

            ProtoDungeon proto = G.conf.Get<ProtoDungeon>( "@location/fields/02_windmill" );
            BaseDungeon dungeon = WorldNavigator.FindDungeon( proto.id );

            // A dungeon that cannot be found is treated the same as one with no difficulties done.
            if (dungeon == null || dungeon.GetDifficultiesDone() == 0) { return BHS.FAILURE; }

            G.BotStartsNewGame();

            return BHS.SUCCESS;
        }
    }
} // namespace game
