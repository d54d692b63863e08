/*
 * Evaluates the precompiled bytecode against the agent and maps its logical result to success or
 * failure. inspect shows the source expression in parentheses, or nothing when it is empty.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_Eval : ScriptNode<Script_Eval>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            return EvalSystem.Eval(conf.bytecode, (agent as GameObject)).logic_op? BH.BHS.SUCCESS : BH.BHS.FAILURE;
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return conf.expression.Length > 0? "("+conf.expression+")" : string.Empty;
        }
    }
}
