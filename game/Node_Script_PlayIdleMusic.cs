/*
 * Forces idle music through the game singleton and always succeeds.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_PlayIdleMusic : ScriptNode<Script_PlayIdleMusic>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			G.self.ForceIdleMusic();
			return BHS.SUCCESS;
		}
	}
}
