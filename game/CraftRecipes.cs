/*
 * Builds the list of craft recipes of one kind (upgrade, distillation or ability upgrade) that the
 * player can start now. GetAll sets the shared static `type`, clears the shared `recipes` list,
 * then fills it from inventory, then equipment, then the ability set, in that order. The
 * dispatcher routes each item to an upgrade, evolve or mana-drain builder. Gold cost picks a tier
 * from the craft-cost config, and that tier gives the time and the boost price. Both configs are
 * loaded on first use and then cached.
 */
using game.proto;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public static class CraftRecipes
	{
		// возвращает список рецептов заданного класса, применимых ДЛЯ ДАННОГО ПЕРСОНАЖА
		static List<ProtoCraft> recipes = new List<ProtoCraft>();
		/// <summary>
		/// Recipe kind for the current GetAll pass. AddRecipeForItem and AddFromAbilities read it,
		/// so these helpers only make sense when GetAll calls them.
		/// </summary>
		static EnumItemList type;

		static ConfCraftCosts _cost_conf;
		static ConfAbilityEvolves _evolves_conf;

		/// <summary>
		/// While false, evolve recipes get a rating_cost of 0 rather than the resource amount.
		/// </summary>
		static public readonly bool USE_EVOLVER = false;

		static ConfCraftCosts cost_conf
		{
			get
			{
				if (_cost_conf == null)
				{
					_cost_conf = G.conf.Get<ConfCraftCosts>("@config/craft_cost");
				}
				return _cost_conf;
			}
		}

		static ConfAbilityEvolves evolves_conf
		{
			get
			{
				if (_evolves_conf == null)
				{
					_evolves_conf = G.conf.Get<ConfAbilityEvolves>("@config/ability_evolve");
				}
				return _evolves_conf;
			}
		}

		/// <summary>
		/// The list returned is the same static instance each time. A caller that keeps it will see
		/// it cleared and refilled by the next GetAll.
		/// </summary>
		static public List<ProtoCraft> GetAll(EnumItemList recipe_class, Character player = null)
		{
			recipes.Clear();
			if (player == null)
				player = G.self.player;
			type = recipe_class;
			AddFromInventory(player);
			AddFromEquipment(player);
			AddFromAbilities();
			return recipes;
		}

		/// <summary>
		/// Takes the last tier in list order whose gold_min is at or below the cost. With gold_min
		/// values 0, 100 and 500 and a cost of 250, it picks the 100 tier. If no tier matches, it
		/// falls back to the first tier, so the list needs at least one entry.
		/// </summary>
		static ConfCraftTime GetSpecByCost(uint gold_cost)
		{
			ConfCraftTime ret = null;
			for (int i = 0; i < cost_conf.upgrades.Count; ++i)
			{
				if (gold_cost >= cost_conf.upgrades[i].gold_min)
				{
					ret = cost_conf.upgrades[i];
				}
			}
			if (ret == null)
			{
				return cost_conf.upgrades[0];
			}
			return ret;
		}

		/// <summary>
		/// Same scan as GetSpecByCost, but it matches on seconds. With tiers at 0, 60 and 600
		/// seconds, a duration of 90 gives the boost of the 60 tier.
		/// </summary>
		static public uint GetBoostCostByDuration(uint duration)
		{
			ConfCraftTime ret = null;
			for (int i = 0; i < cost_conf.upgrades.Count; ++i)
			{
				if (duration >= cost_conf.upgrades[i].seconds)
				{
					ret = cost_conf.upgrades[i];
				}
			}
			if (ret != null)
			{
				return ret.boost;
			}
			return cost_conf.upgrades[0].boost;
		}
#region item upgrade
		/// <summary>
		/// `gems` must match whether the item is a ProtoGem, so a call for plain items skips gems
		/// and the other way round. Because of that early return, `is_ability` equals `gems` in
		/// every later branch.
		/// </summary>
		static void AddItemUpgradeRecipe(InventoryItem item, bool gems = false)
		{
			bool is_ability = item.proto is ProtoGem;
			if (is_ability != gems)
				return;

			ItemLevelInfo li = item.GetLevelInfo();

			// A negative next_level_rating means no further level, so no recipe is added.
			if (li.next_level_rating < 0)
				return;

			ProtoCraft recipe = new ProtoCraft();
			recipe.source = item.ToData();

			DataItem prod = recipe.source;
			prod.amount = 1;
			// The product is the same item at one level higher, with amount 1.
			prod.level = (uint)(li.level + 1);
			recipe.product = prod;

			ConfCraftItem tmpl = new ConfCraftItem();

			if (gems)
			{
				// Free during the mage tutorial: it is started but not yet complete.
				if (G.self != null && G.self.pmemory.GetOr(new VarName("TUTORIAL_MAGE_NEW_COMPLETE"), 0) == 0 && G.self.pmemory.GetOr(new VarName("TUTORIAL_MAGE_NEW_STARTED"), 0) == 1)
				{
					recipe.cost = 0;
				}
				else
				{
					recipe.cost = CostCalc.GetAbilUpgradeGoldCost(ItemUpgrades.GetFullRatingForRecipe(item, li.level + 1));
				}
			}
			else
			{
				recipe.cost = CostCalc.GetUpgradeGoldCost(ItemUpgrades.GetFullRatingForRecipe(item, li.level + 1));
				// Adds six entries that all point to the same empty ConfCraftItem template.
				for (int i = 0; i < 6; ++i)
				{
					recipe.items.Add(tmpl);
				}
			}

			ConfCraftTime spec = GetSpecByCost(recipe.cost);

			if (is_ability)
			{
				recipe.rating_cost = (uint)CostCalc.GetAbilityUpgradeCostInMana(item, item.proto as ProtoGem);
				// Ability upgrades always take 5 seconds. Their boost price still comes from the
				// cost tier.
				recipe.time = 5; // to provide a benefit and awesome effect
			}
			else
			{
				recipe.rating_cost = (uint)(li.next_level_rating);
				recipe.time = spec.seconds;
			}

			recipe.boost_cost = (uint)spec.boost;

			recipes.Add(recipe);
		}

		/// <summary>
		/// Only the first evolution entry of the gem is used. Gems with no evolution entries get no
		/// recipe.
		/// </summary>
		static void AddEvolveRecipe(InventoryItem item)
		{
			ProtoGem gem = item.proto as ProtoGem;
			if (gem == null || gem.evolution.Count == 0)
				return;

			ProtoCraft recipe = new ProtoCraft();
			recipe.source = item.ToData();
			ConfEvolutionSpec evo = gem.evolution[0];

			InventoryItem product = InventoryItem.Make(evo.evolves_to, 1);
			recipe.product = product.ToData();

			// If the entry names a required resource amount, cost and time come from the cost
			// tiers. Otherwise they come from the ability-evolve config row that matches the gem's
			// evolve class and quality.
			if (evo.required_resource.amount > 0)
			{
				recipe.cost = CostCalc.GetAbilUpgradeGoldCost(ItemUpgrades.GetFullRatingForRecipe(item, 0));
				ConfCraftTime spec = GetSpecByCost(recipe.cost);
				recipe.time = spec.seconds;
				recipe.rating_cost = USE_EVOLVER ? evo.required_resource.amount : 0;
				recipe.extra_resource_id = evo.required_resource.proto_id;
				recipe.boost_cost = spec.boost;
			}
			else
			{
				ConfAbilityEvolve evolve = FindEvolveSpec(gem);
				// The evolve is free during the tutorial step after the evolver has been given but
				// before the evolve tutorial is complete.
				if (G.self != null && G.self.pmemory.GetOr(new VarName("TUTORIAL_MAGE_EVOLVE_COMPLETE"), 0) == 0 && G.self.pmemory.GetOr(new VarName("TUTORIAL_MAGE_GAVE_EVOLVER"), 0) == 1)
				{
					recipe.cost = 0;
				}
				else
				{
					recipe.cost = evolve.cost;
				}
				recipe.time = evolve.time;
				recipe.rating_cost = USE_EVOLVER ? evolve.resource_amount : 0;
				recipe.extra_resource_id = evolve.resource;
				recipe.boost_cost = evolve.boost_cost;
			}

			recipes.Add(recipe);
		}
#endregion

		/// <summary>
		/// Returns the first row whose evolve_class and quality both match, or null if none does.
		/// </summary>
		static ConfAbilityEvolve FindEvolveSpec(ProtoGem proto)
		{
			for (int k = evolves_conf.evolves.Count, i=0; i<k; ++i)
			{
				ConfAbilityEvolve item = evolves_conf.evolves[i];
				if (item.evolve_class == proto.evolve_class && item.quality == proto.quality)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Only mana jewels qualify. Source and product are the same item, and only gold is
		/// charged.
		/// </summary>
		static void AddManaDrainRecipe(InventoryItem item)
		{
			ProtoManaJewel proto = item.proto as ProtoManaJewel;
			if (proto == null)
				return;

			ProtoCraft recipe = new ProtoCraft();
			recipe.source = item.ToData();
			recipe.product = recipe.source; // draining does not change the jewel itself
			recipe.cost = CostCalc.GetManaDrainGoldCost(ItemUpgrades.GetFullRatingForRecipe(item, 0));
			ConfCraftTime spec = GetSpecByCost(recipe.cost);
			recipe.time = spec.seconds;
			recipe.rating_cost = 0;
			recipe.boost_cost = spec.boost;

			recipes.Add(recipe);
		}

		/// <summary>
		/// Recipe kinds other than these three add nothing per item.
		/// </summary>
		static void AddRecipeForItem(InventoryItem item)
		{
			if (type == EnumItemList.distillation) // ability distillation
			{
				AddManaDrainRecipe(item);
			}
			else if (type == EnumItemList.upgrade)
			{
				AddItemUpgradeRecipe(item);
			}
			else if (type == EnumItemList.ability_upgrade)
			{
				TryAddAbility(item);
			}
		}

		static void AddFromInventory(Character player)
		{
			Inventory inv = player.inventory;
			// Slots whose proto_id is 0 are empty and are skipped.
			for (int i = 0; i < inv.TOTAL_SLOTS; ++i)
			{
				InventoryItem item = inv.GetSlot(i);
				if (item.proto_id == 0)
					continue;
				AddRecipeForItem(item);
			}
		}

		static void AddFromEquipment(Character player)
		{
			List<EquipmentSlot> slots = player.equipment.slots;
			for (int i = 0; i < slots.Count; ++i)
			{
				EquipmentSlot slot = slots[i];
				// Skips empty slots and slots that report IsFake.
				if (slot.item.proto_id == 0 || slot.IsFake())
					continue;
				AddRecipeForItem(slot.item);
			}
		}

		/// <summary>
		/// Items that are invalid are ignored. Items that cannot be upgraded any further are
		/// offered as an evolve instead.
		/// </summary>
		static void TryAddAbility(InventoryItem item)
		{
			if (!item.IsValid())
				return;
			if (!item.CanUpgrade())
			{ // trying to apply evolver
				AddEvolveRecipe(item);
			}
			else
			{
				AddItemUpgradeRecipe(item, true);
			}
		}

		/// <summary>
		/// Reads G.self.player's ability set. For each of the SET_SIZE positions it checks the
		/// weapon, staff and missile variants, so up to three recipes per position.
		/// </summary>
		static void AddFromAbilities()
		{
			if (type != EnumItemList.ability_upgrade)
				return;
			for (int i=0; i<Abilities.SET_SIZE; ++i)
			{
				TryAddAbility(G.self.player.abilities.GetAsItem(i, EnumEquipmentCategory.weapon));
				TryAddAbility(G.self.player.abilities.GetAsItem(i, EnumEquipmentCategory.staff));
				TryAddAbility(G.self.player.abilities.GetAsItem(i, EnumEquipmentCategory.missile));
			}
		}
	}
}
