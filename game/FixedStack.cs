using System;

namespace game {
	/// <summary>
	/// A queue of at most CAPACITY items on a fixed ring buffer: Push adds at the end and, when full,
	/// drops the oldest item; Shift takes the oldest one.
	/// </summary>
	public class FixedStack<T> {
		public const int CAPACITY = 16;

		T[] items = new T[CAPACITY];
		int head;
		int count;

		public int Count { get { return count; } }

		public T this[int i] {
			get {
				if (i < 0 || i >= count)
					throw new IndexOutOfRangeException();
				return items[(head + i) % CAPACITY];
			}
		}

		public void Push(T item) {
			if (count == CAPACITY) {
				head = (head + 1) % CAPACITY;
				count--;
			}
			items[(head + count) % CAPACITY] = item;
			count++;
		}

		public bool IsFull() {
			return count == CAPACITY;
		}

		public T Shift() {
			if (count == 0)
				return default(T);
			T item = items[head];
			items[head] = default(T);
			head = (head + 1) % CAPACITY;
			count--;
			return item;
		}
	}
}
