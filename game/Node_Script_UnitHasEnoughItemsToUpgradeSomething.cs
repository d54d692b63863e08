/*
 * Checks the tracker's cached upgradable equipment item for conf.min_level. The first check
 * registers the level and reads the placeholder item, because the cache entry is filled only in
 * the next LateUpdate.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_UnitHasEnoughItemsToUpgradeSomething : ScriptNode<Script_UnitHasEnoughItemsToUpgradeSomething> {
	ItemsTracker tracker;

	public Node_Script_UnitHasEnoughItemsToUpgradeSomething() {
	}

	override public void init(UnityEngine.Object agent) {
		GameObject unit = agent as GameObject;
		tracker = unit.AddComponentOnce<ItemsTracker>();
	}

	override public BHS execute(UnityEngine.Object agent) {
		return tracker.GetItem(conf.min_level).IsEmpty() ? BHS.FAILURE : BHS.SUCCESS;
	}

}

} // namespace game
