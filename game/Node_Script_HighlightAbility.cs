/*
 * Turns the active-effect highlight on or off for the main UI slot bound to the configured
 * ability. When skip_bot is 1 and the agent is a bot, it does nothing.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_HighlightAbility : ScriptNode<Script_HighlightAbility>
    {
        /// <summary>
        /// Scans the main UI's slots for one whose ConfComponent holds a ProtoAbility with the
        /// configured ability. Returns null when the main UI is not found or no slot matches.
        /// </summary>
        GameObject FindAbilitySlot()
        {
            MainUI main = UI.Find<MainUI>();
            if(main == null)
                return null;

            var slots = main.GetSlots();
            for(int i=0; i<slots.Count; ++i)
            {
                var cc = slots[i].GetComponent<ConfComponent>();
                if(cc == null)
                    continue;

                var pa = cc.conf as ProtoAbility;
                if(pa != null && pa.ability == conf.ability)
                    return slots[i];
            }

            return null;
        }

        public override BH.BHS execute (UnityEngine.Object agent)
        {
            if(conf.skip_bot == 1 && Node_Script_IsBot.IsBot(agent))
                return BH.BHS.SUCCESS;

            GameObject slot = FindAbilitySlot();
            // A missing slot is not an error, so the node still succeeds.
            if(slot == null)
                return BH.BHS.SUCCESS;

            var active_fx = slot.GetChild("ability_active_fx");
            active_fx.SetActive(conf.highlight != 0);

            return BH.BHS.SUCCESS;
        }
    }
}
