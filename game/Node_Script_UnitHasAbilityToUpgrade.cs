/*
 * Succeeds when the resolved target has a valid ItemsTracker that finds an ability gem at or above
 * conf.min_level able to upgrade or evolve; a missing unit or missing components fail.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_UnitHasAbilityToUpgrade : ScriptNode<Script_UnitHasAbilityToUpgrade> {
	
	public Node_Script_UnitHasAbilityToUpgrade() {
	}


	override public BHS execute(UnityEngine.Object agent) {
		GameObject unit = TargetUtils.Resolve(conf.target, agent as GameObject);
		if (unit == null) {
			return BHS.FAILURE;
		}

		ItemsTracker tracker = unit.AddComponentOnce<ItemsTracker>();
		if (!tracker.IsValid()) {
			return BHS.FAILURE;
		}
		return tracker.FindUpgradableItem(conf.min_level, true).IsValid() ? BHS.SUCCESS : BHS.FAILURE;
	}

}

} // namespace game
