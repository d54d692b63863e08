using UnityEngine;
using System;

namespace game
{
	public class Node_Script_StartIdleMode : ScriptNode<Script_StartIdleMode>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			// Always succeeds.
			G.self.StartIdleMode();
			return BHS.SUCCESS;
		}
	}
}
