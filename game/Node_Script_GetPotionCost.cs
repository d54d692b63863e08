/*
 * Stores the cost of the potion recipe at conf.index into Memory as a float, using boost_cost when
 * conf.type is BOOST and cost otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {

public class Node_Script_GetPotionCost : ScriptNode<Script_GetPotionCost> {

	public Node_Script_GetPotionCost() {
	}

	override public BHS execute(UnityEngine.Object agent) {
		List<ProtoRecipe> all = PotionCraftRecipesList.GetAll();
		// An index past the end of the recipe list fails.
		if (conf.index >= all.Count) {
			return BHS.FAILURE;
		}
		int cost = (int) (conf.type != EnumPotionCost.BOOST ? all[(int)conf.index].cost:
			all[(int)conf.index].boost_cost);
		Memory memory = agent.AsComponent<Memory>();
		memory.Set(conf.out_var, (float)cost);
		return BHS.SUCCESS;
	}
}

} // namespace game
