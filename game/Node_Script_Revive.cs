/*
 * Revives the loot state and the player and resets the loot pickup options to 0. After two seconds
 * it asks the game to play its current music.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using game;

namespace game
{
    public class Node_Script_Revive : ScriptNode<Script_Revive>
    {
        IEnumerator CheckMusicAfterReviveSound()
        {
            yield return new WaitForSeconds(2f);
            G.self.PlayActualMusic();
        }

        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Loot.Revive();
            Loot.pickup_opts = 0;

            Character player = G.self.player;
            player.Revive();
            // The coroutine runs on the global game object, so the delayed music call still
            // happens after this node has finished.
            G.self.StartCoroutine(CheckMusicAfterReviveSound());

            return BH.BHS.SUCCESS;
        }
    }
}
