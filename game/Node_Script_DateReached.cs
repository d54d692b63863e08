/*
 * Succeeds once the game time stamp is strictly past the configured stamp, otherwise fails.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_DateReached : ScriptNode<Script_DateReached>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			var stamp = conf.stamp;
			// A positive universal flag compares the raw stamp. Otherwise the stamp goes through
			// LocalOffsetToDate and back to a stamp before comparing.
			if (conf.universal > 0)
				return (G.time_stamp > stamp) ? BHS.SUCCESS : BHS.FAILURE;

			var date = stamp.LocalOffsetToDate();
			return (G.time_stamp > date.ToStamp()) ? BHS.SUCCESS : BHS.FAILURE;
		}

		public override string inspect(UnityEngine.Object agent)
		{
			// The debug text shows the configured date and the current time, both as dd.MM.yy
			// HH:mm:ss.
			return  "(" + conf.stamp.LocalOffsetToDate().ToString("dd.MM.yy HH:mm:ss") + " vs " + G.time_stamp.ToDate().ToString("dd.MM.yy HH:mm:ss") + ")";
		}
	}
}
