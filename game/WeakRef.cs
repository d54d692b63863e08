using System;

namespace game {
	/// <summary>
	/// Holds one object without keeping it alive; ptr reads null once the object is collected or,
	/// for engine objects, destroyed.
	/// </summary>
	public class WeakRef<T> where T : class {
		WeakReference<T> reference;

		public WeakRef() {
			reference = new WeakReference<T>(null);
		}

		public WeakRef(T obj) {
			reference = new WeakReference<T>(obj);
		}

		public T ptr {
			get {
				T obj;
				if (!reference.TryGetTarget(out obj))
					return null;
				// A destroyed engine object compares equal to null but is not collected yet.
				var uobj = obj as UnityEngine.Object;
				if ((object)uobj != null && uobj == null)
					return null;
				return obj;
			}
			set { reference.SetTarget(value); }
		}
	}
}
