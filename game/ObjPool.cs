using System;
using System.Collections.Generic;

namespace game {
	/// <summary>
	/// Pools of plain objects by type: Request hands out a released instance when there is one,
	/// else a new one; Release hands an instance back.
	/// </summary>
	public static class ObjPool {
		static Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

		public static T Request<T>() where T : class, new() {
			Stack<object> pool;
			if (pools.TryGetValue(typeof(T), out pool) && pool.Count > 0)
				return (T)pool.Pop();
			return new T();
		}

		public static void Release<T>(T obj) where T : class {
			if (obj == null)
				return;
			Stack<object> pool;
			if (!pools.TryGetValue(obj.GetType(), out pool)) {
				pool = new Stack<object>();
				pools.Add(obj.GetType(), pool);
			}
			if (!pool.Contains(obj))
				pool.Push(obj);
		}
	}
}
