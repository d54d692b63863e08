/*
 * Computes the unit level for a coop chest and stores it as a float in a memory variable. The
 * player's level and the friend's level are blended 5:2, shifted by conf.delta and rounded. The
 * result is capped by the chest level plus delta_cap and by 60, then raised to the current dungeon
 * difficulty if one exists.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_CalcCoopChestUnitsLevel : ScriptNode<Script_CalcCoopChestUnitsLevel>
	{
		static uint MAX_LEVEL = 60u;

		public override BHS execute(UnityEngine.Object agent)
		{
			uint lvl = CalcUnitLevelsWithCaps(agent);
			agent.AsComponent<Memory>().Set((VarName)conf.var, (float)lvl);
			return BHS.SUCCESS;
		}

		uint CalcUnitLevelsWithCaps(UnityEngine.Object agent)
		{
			var chest = agent.AsComponent<Chest>();
			// Only agents with a Chest component are supported by this calculation.
			Error.Verify(chest != null, "CalcCoopChestUnitsLevel can only be used with chest_coop");

			// The cap is rounded up. For example, chest level 10.2 with delta_cap 1 gives 12.
			var level_cap = (uint)Mathf.Ceil(chest.level + conf.delta_cap);
			var player_with_friend_level = CalcPlayerWithFriendLevel();
			// Clamp with min equal to the value acts as min(value, cap), so this and the next line
			// only lower the level.
			player_with_friend_level = (uint)Mathf.Clamp(player_with_friend_level, player_with_friend_level, level_cap);
			player_with_friend_level = (uint)Mathf.Clamp(player_with_friend_level, player_with_friend_level, MAX_LEVEL);

			var dungeon = WorldNavigator.FindDungeonForLocation(G.self.curr_loc.proto.id);
			if (dungeon != null)
			{
				var current_dungeon_lvl = dungeon.GetCurrentDifficultyLevel();
				// Clamp with max equal to the value acts as max(value, dungeon level). The dungeon
				// difficulty is a floor and can exceed the caps above. For example, capped 12 with
				// difficulty 14 gives 14.
				return (uint)Mathf.Clamp(player_with_friend_level, current_dungeon_lvl, player_with_friend_level);
			}
			return player_with_friend_level;
		}

		uint CalcPlayerWithFriendLevel()
		{
			var player_calculator = new PlayerPowerCalculator(G.self.player.combat);
      uint level = player_calculator.GetLevel();
			uint friend_level = level;
			var friend = FriendCharacter.Get();
			if (friend != null)
			{
				PlayerPowerCalculator npc_calculator = new PlayerPowerCalculator(friend.combat);
        friend_level = npc_calculator.GetLevel();
				// This acts as max(friend, player), so a weaker friend counts at the player's
				// level.
				friend_level = (uint)Mathf.Clamp(friend_level, level, friend_level);
			}

			// This is a weighted mean. For example, player 10 and friend 17 give (50 + 34) / 7 =
			// 12; with no friend it equals the player level.
			var lvl_with_friend = ((level * 5f) + (friend_level * 2)) / (5f + 2);
			lvl_with_friend = Mathf.Round(lvl_with_friend + conf.delta);
			// This acts as max(value, 0), so a negative delta result becomes 0 instead of wrapping
			// in the uint cast.
			var lvl_with_friend_cap = (uint)Mathf.Clamp(lvl_with_friend, 0, lvl_with_friend);

			return lvl_with_friend_cap;
		}
	}
}
