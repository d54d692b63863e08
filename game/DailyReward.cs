/*
 * Holds one day's reward item and its lock state. Every state change raises DailyRewards.OnChange.
 * The state is saved inside the item's pending_socket field, under the daily_reward list at
 * position i+1. The private constructor lets Load set the item and the state directly, without
 * raising the event.
 */
using game.proto;
using UnityEngine;

namespace game
{
	public class DailyReward
	{
		public enum State
		{
			LOCKED, UNLOCKED, CLAIMED,
		}

		private DailyReward()
		{
		}

		public DailyReward(InventoryItem item)
		{
			this.item = item;
			state = State.LOCKED;
		}

		public State state { get; private set; }
		public InventoryItem item { get; private set; }

		public void SetState(State state)
		{
			this.state = state;
			if (DailyRewards.OnChange != null)
				DailyRewards.OnChange();
		}

		public void Claim()
		{
			SetState(State.CLAIMED);
		}

		public void Unlock()
		{
			SetState(State.UNLOCKED);
		}

		public bool IsUnlocked()
		{
			return state == State.UNLOCKED;
		}

		public bool IsClaimed()
		{
			return state == State.CLAIMED;
		}

		public DataItem Save(int i)
		{
			DataItem res = item.Save(EnumItemList.daily_reward, i + 1);
			res.pending_socket = (uint)state;
			return res;
		}

		public static DailyReward Load(DataItem data)
		{
			DailyReward reward = new DailyReward();
			// pending_socket is cast back to State, the reverse of Save.
			reward.item = InventoryItem.Load(data, true);
			reward.state = (State)data.pending_socket;
			return reward;
		}
	}
}
