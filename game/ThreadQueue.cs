using System.Collections.Generic;

namespace game {
	/// <summary>
	/// A queue that one thread fills and another drains.
	/// </summary>
	public class ThreadQueue<T> {
		readonly Queue<T> items = new Queue<T>();

		public void Add(T item) {
			lock (items)
				items.Enqueue(item);
		}

		public bool TryGet(out T item) {
			lock (items) {
				if (items.Count > 0) {
					item = items.Dequeue();
					return true;
				}
			}
			item = default(T);
			return false;
		}
	}
}
