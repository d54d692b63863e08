/*
 * Succeeds only while the craft UI is open with a craft selected and CheckRatingCollected(true)
 * reports the needed rating gathered.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_CanStartCraftNow : ScriptNode<Script_CanStartCraftNow> {

	public Node_Script_CanStartCraftNow() {
	}

	override public BHS execute(UnityEngine.Object agent) {
		CraftUI ui = UI.Find<CraftUI>();
		if (ui == null || ui.current_craft == null) {
			return BHS.FAILURE;
		}
		return ui.CheckRatingCollected(true) ? BHS.SUCCESS : BHS.FAILURE;
	}
}

} // namespace game
