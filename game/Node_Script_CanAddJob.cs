/*
 * Succeeds when the player's production queue named by conf.type can take a new job; potion and
 * mana-drain queues must also not be upgrading, and any other list type fails.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_CanAddJob : ScriptNode<Script_CanAddJob> {

	public Node_Script_CanAddJob() {
	}

	bool SlotExists() {
		if (conf.type == EnumItemList.POTION) {
			return G.self.player.potion_prod.CanAddNewJob() && !G.self.player.potion_prod.is_upgrading;
		} else if (conf.type == EnumItemList.CRAFT) {
			return G.self.player.craft_prod.CanAddNewJob();
		} else if (conf.type == EnumItemList.ABILITY_UPGRADE) {
			return G.self.player.ability_upgrade_prod.CanAddNewJob();
		} else if (conf.type == EnumItemList.MANA_DRAIN) {
			return G.self.player.mana_drain_prod.CanAddNewJob() && !G.self.player.mana_drain_prod.is_upgrading;
		}

		return false;
	}

	override public BHS execute(UnityEngine.Object agent) {
		return SlotExists() ? BHS.SUCCESS : BHS.FAILURE;
	}
}

} // namespace game
