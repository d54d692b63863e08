/*
 * Builds the reward list for a dungeon lockbox at a given level. Generate creates a short-lived
 * instance that holds the prototype and an accumulating list. The loot sections for the level are
 * then walked in order. For each section, superset items that match the player's current weapon
 * attack type are offered as one pooled reward, and then the section's regular rolls are drawn
 * from the matching quality pools. The accumulated list is returned without any cap on its length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace game
{
	class DungeonLockboxRewardGenerator
	{
		List<ItemAmount>	reward_set;
		ProtoDungeonLockbox proto;
		DungeonLockboxRewardGenerator(ProtoDungeonLockbox _proto)
		{
			proto = _proto;
			reward_set = new List<ItemAmount>();
		}

		/// <summary>
		/// A fresh instance per call means reward_set always starts empty.
		/// </summary>
		public static List<ItemAmount>	Generate(ProtoDungeonLockbox proto, uint level)
		{
			DungeonLockboxRewardGenerator	generator = new DungeonLockboxRewardGenerator(proto);
			return generator.GenerateForLevel(level);
		}

		List<ItemAmount>	GenerateForLevel(uint level)
		{
			var sections = FindLootSectionsForLevel(level);

			foreach (var section in sections) {
				AddSuperSetItems(section);
				AddRegularItems(section);
			}

			return reward_set;
		}

		/// <summary>
		/// For each of the section's superset categories, items from sets whose type equals the
		/// player's current attack type are added if their categories include it. All of them go
		/// into one one_of list, so an item listed under several categories appears several times.
		/// RewardGenerator is called once for the whole pool.
		/// </summary>
		void	AddSuperSetItems(ConfDungeonLockboxLootSection	section)
		{
			if (section.superset.Count < 1) {
				return;
			}
			
			var conf = new ConfReward();
			
			for (var k = 0; k < section.superset.Count; k++) {
				var equip_cat = section.superset[k];
				
				var weapon_type = G.self.player.combat.weapon.GetAttackType();
				
				for (var j = 0; j < proto.superset.Count; j++) {
					var supset = proto.superset[j];
					if (supset.type != weapon_type) {
						continue;
					}
					
					var set = G.conf.Get<ProtoEquipSet>(supset.set);
					
					for (var i = 0; i < set.items.Count; i++) {
						var proto_id = set.items[i];
						var item = G.conf.Get<ProtoItem>(proto_id);
						if (item.categories.IndexOf(equip_cat) != -1) {
							conf.one_of.Add(new ConfReward { proto_id = proto_id });
						}
					}
				}
			}
			
			reward_set.AddRange(RewardGenerator.Generate(conf));
		}

		/// <summary>
		/// Each of section.times rolls adds the loot generated by every quality section with the
		/// same quality, so duplicate quality entries contribute more than once per roll.
		/// </summary>
		void	AddRegularItems(ConfDungeonLockboxLootSection section)
		{
			if (section.times < 1) {
				return;
			}

			for (var n = 0; n < section.times; n++) {
				var quality = section.quality;

				foreach (var qsection in proto.quality_sections) {
					if (qsection.quality == quality) {
						reward_set.AddRange(RewardGenerator.Generate(qsection.loot));
					}
				}
			}
		}

		/// <summary>
		/// Uses the entry whose level matches exactly; otherwise it falls back to the first loot
		/// entry, which must exist.
		/// </summary>
		List<ConfDungeonLockboxLootSection>		FindLootSectionsForLevel(uint level)
		{
			for (var i = 0; i < proto.loot.Count; i++) {
				if (proto.loot[i].level == level) {
					return proto.loot[i].items;
				}
			}
			
			return proto.loot[0].items;
		}
	}

}
