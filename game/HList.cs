using System.Collections.Generic;

namespace game {
	/// <summary>
	/// A list held by value: default(HList&lt;T&gt;) is an empty list whose storage is made on the
	/// first Add, so it costs nothing while empty. Copies share storage once it exists; pass it by
	/// ref while it may still be empty.
	/// </summary>
	public struct HList<T> {
		List<T> items;

		public int Count { get { return items == null ? 0 : items.Count; } }

		public T this[int i] {
			get { return Items()[i]; }
			set { Items()[i] = value; }
		}

		List<T> Items() {
			if (items == null)
				items = new List<T>();
			return items;
		}

		public void Add(T item) {
			Items().Add(item);
		}

		public void AddRange(IEnumerable<T> range) {
			Items().AddRange(range);
		}

		public bool Contains(T item) {
			return items != null && items.Contains(item);
		}

		public List<T>.Enumerator GetEnumerator() {
			return Items().GetEnumerator();
		}
	}
}
