using UnityEngine;
using System;
using game;

namespace game
{
    /// <summary>
    /// Raises the global user input request flag in init and lowers it in deinit. execute keeps
    /// running while the flag stays set and succeeds once other code clears it.
    /// </summary>
    public class Node_Script_RequestUserInput : ScriptNode<Script_RequestUserInput>
    {
        public override void init(UnityEngine.Object agent)
        {
            G.self.user_input_req.active = true;
        }

        public override void deinit(UnityEngine.Object agent)
        {
            G.self.user_input_req.active = false;
        }

        public override BH.BHS execute(UnityEngine.Object agent)
        {
            return G.self.user_input_req.active ? BH.BHS.RUNNING : BH.BHS.SUCCESS;
        }
    }
}
