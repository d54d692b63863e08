/*
 * Keeps an item's sockets as five separate value fields, with Capacity counting the slots in use;
 * reads and writes go through the indexer, which maps indexes 0 to 4 onto the fields.
 */
using System;

namespace game
{
	/// <summary>
	/// Up to five sockets held by value, so a copied item never shares its sockets with the original.
	/// </summary>
	public struct SocketsInfo
	{
		public const int MAX = 5;
		int capacity;
		ItemSocket s0, s1, s2, s3, s4;

		public SocketsInfo(int capacity_)
		{
			// Capacity may be 0 to 5, and every slot starts as default(ItemSocket).
			if (capacity_ < 0 || capacity_ > MAX)
				throw new ArgumentOutOfRangeException("capacity_");
			capacity = capacity_;
			s0 = s1 = s2 = s3 = s4 = default(ItemSocket);
		}

		public int Capacity
		{
			get { return capacity; }
		}

		/// <summary>
		/// Any index outside 0..4 throws, whatever the capacity; reads below 5 succeed even past
		/// Capacity.
		/// </summary>
		public ItemSocket this[int i]
		{
			get
			{
				switch (i)
				{
					case 0: return s0;
					case 1: return s1;
					case 2: return s2;
					case 3: return s3;
					case 4: return s4;
				}
				throw new IndexOutOfRangeException();
			}
			set
			{
				switch (i)
				{
					case 0: s0 = value; break;
					case 1: s1 = value; break;
					case 2: s2 = value; break;
					case 3: s3 = value; break;
					case 4: s4 = value; break;
					default: throw new IndexOutOfRangeException();
				}
				// Setting slot i widens capacity to i + 1 when needed, e.g. capacity 2 and a set
				// at index 3 gives 4; capacity never shrinks here.
				if (i >= capacity)
					capacity = i + 1;
			}
		}

		public bool IsEqual(SocketsInfo other)
		{
			// All five slots are compared, not just those under Capacity, so two infos with
			// different capacities but equal slots count as equal.
			for (int i = 0; i < MAX; ++i)
			{
				if (!this[i].IsEqual(other[i]))
					return false;
			}
			return true;
		}
	}
}
