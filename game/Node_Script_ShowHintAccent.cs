/*
 * Opens the HintAccent window and sets it up from this node's config: mask size, show time,
 * minimum time scale and offset. It also receives a position callback that finds a HUD element by
 * path.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_ShowHintAccent : ScriptNode<Script_ShowHintAccent>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			UI.Open<HintAccent>(new UI.UIWindowInitializer<HintAccent>((wnd)=>
			{
				wnd.GetPositon = GetSpotPos;
				wnd.MASK_SIZE = conf.mask_size;
				wnd.SHOW_TIME = conf.show_time;
				wnd.TIME_SCALE_MIN = conf.timescale;
				wnd.OFFSET = new Vector3(conf.offset.x, conf.offset.y, conf.offset.z);
			}));
			return BHS.SUCCESS;
		}

		private bool GetSpotPos(out Vector3 pos)
		{
			// The HUD child is looked up by conf.hud_path on every call, and the callback always
			// reports true.
			var spot = UI.root.gameObject.GetChild(conf.hud_path);
			pos = spot.transform.position;
			return true;
		}
	}
}
