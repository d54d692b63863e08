/*
 * Checks the unit's messages for one matching conf.msg and fails if there is none. On a match it
 * can copy the payload and the sender's instance id into memory variables; empty variable names
 * skip the copy. It then calls Shift on the message queue.
 */
using System;
using UnityEngine;
using game;

namespace game
{
  public class Node_Script_MsgPeek : ScriptNode<Script_MsgPeek>
  {
    public Node_Script_MsgPeek() : base()
    {
    }

    public override BHS execute(UnityEngine.Object agent)
    {
      Unit unit = agent.AsComponent<Unit>();
      Message msg;
      if (!Message.Peek(conf.msg, unit, out msg))
        return BHS.FAILURE;
      if (!conf.var_payload.IsEmpty())
        unit.memory.Set((VarName)conf.var_payload, msg.payload);
      if (!conf.var_sender.IsEmpty())
        unit.memory.Set((VarName)conf.var_sender, msg.sender.GetInstanceID());
      // Shift runs only after a successful peek, so a failed check leaves the queue as it was.
      unit.messages.Shift();
      return BHS.SUCCESS;
    }
      
		public override string inspect(UnityEngine.Object agent)
		{
			return "(" + conf.msg + ")";
    }
  }
}
