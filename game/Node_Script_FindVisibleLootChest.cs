/*
 * Writes into Memory the position, raised by 0.5 units, of the first chest whose collider bounds
 * are at least partly on screen, skipping chests without a collider, non-interactive or
 * undiscoverable ones and the town chest.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_FindVisibleLootChest : ScriptNode<Script_FindVisibleLootChest> {

	public Node_Script_FindVisibleLootChest() {
	}

	override public BHS execute(UnityEngine.Object agent) {
		// In battle with no victory screen and allow_in_battle set to 0, the node succeeds without
		// searching; it also succeeds when no chest is visible, in both cases leaving out_var
		// untouched.
		if (conf.allow_in_battle == 0 && G.self.IsInBattleMode() && UI.Find<VictoryUI>() == null) {
			return BHS.SUCCESS;
		}

		for (int i = 0; i < G.self.chests.Count; ++i) {
			Chest chest = G.self.chests[i];
			if (chest.gameObject.collider == null) {
				continue;
			}
			if (!chest.is_interactive || !chest.is_discoverable) {
				continue;
			}
			if (chest.proto.id == Chest.TOWN_CHEST_ID) {
				continue;
			}
			
			Rect r = G.self.wcamera.GetScreenRect(chest.gameObject.collider.bounds);
			bool is_visible = G.self.wcamera.IsPartiallyInBounds(r.center, r.size, false);
			
			if (is_visible) {
				Memory memory = agent.AsComponent<Memory>();
				memory.Set(conf.out_var, chest.gameObject.transform.position + new Vector3(0,.5f,0));
				break;
			}
		}
		
		return BHS.SUCCESS;
	}

}

} // namespace game
