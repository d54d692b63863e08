using System.Collections.Generic;
using UnityEngine;

namespace game {
	/// <summary>
	/// The pools behind EntityRoot and EntityComponent. Game objects are pooled by the prefab they
	/// were made from: ReleaseGameObject hides an object and keeps it, ReuseGameObject hands out a
	/// kept one before it makes a new one. Components are pooled on their own game object: a
	/// released component is disabled and marked free, and ReuseComponent takes a free one of that
	/// type, purged, before it adds another.
	/// </summary>
	public static class Entity {
		static Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();
		static Dictionary<GameObject, string> prefab_of = new Dictionary<GameObject, string>();
		static HashSet<Component> free_components = new HashSet<Component>();

		/// <summary>
		/// Makes a new object from a prefab path, loading the prefab if it is not loaded yet; an
		/// empty path makes an empty object.
		/// </summary>
		public static GameObject NewGameObject(string prefab) {
			GameObject go;
			if (string.IsNullOrEmpty(prefab)) {
				go = new GameObject();
			} else {
				AssetRef asset = Assets.Find(prefab);
				if (asset == null) {
					Error.Verify(Assets.LoadSync(new string[] { prefab }), "No such prefab: {0}", prefab);
					asset = Assets.Get(prefab);
				}
				go = asset.Instantiate();
			}
			prefab_of[go] = prefab ?? string.Empty;
			return go;
		}

		public static GameObject ReuseGameObject(string prefab, Transform parent = null) {
			GameObject go = Reuse(prefab, prefab ?? string.Empty);
			if (parent != null)
				go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// A pooled object from the pool named key, or a new one from the prefab.
		/// </summary>
		static GameObject Reuse(string prefab, string key) {
			GameObject go = null;
			Stack<GameObject> pool;
			if (pools.TryGetValue(key, out pool)) {
				// Objects destroyed while pooled (with a parent, or by a scene reset) are skipped.
				while (pool.Count > 0 && go == null)
					go = pool.Pop();
			}
			if (go == null) {
				go = NewGameObject(prefab);
				prefab_of[go] = key;
			} else {
				go.SetActive(true);
			}
			return go;
		}

		/// <summary>
		/// Hides the object and keeps it for the next ReuseGameObject of its prefab; an object that
		/// no pool made is destroyed.
		/// </summary>
		public static void ReleaseGameObject(GameObject go) {
			if (go == null)
				return;
			string prefab;
			if (!prefab_of.TryGetValue(go, out prefab)) {
				Object.Destroy(go);
				return;
			}
			go.SetActive(false);
			go.transform.parent = null;
			Stack<GameObject> pool;
			if (!pools.TryGetValue(prefab, out pool)) {
				pool = new Stack<GameObject>();
				pools.Add(prefab, pool);
			}
			if (!pool.Contains(go))
				pool.Push(go);
		}

		public static T New<T>(string prefab) where T : Component {
			return EnsureComponent<T>(NewGameObject(prefab));
		}

		/// <summary>
		/// A pooled object of that prefab (or a new one) with its T component purged.
		/// </summary>
		public static T Reuse<T>(string prefab) where T : Component {
			// Entities made from no prefab are pooled by their type, so a released one only comes
			// back as the same kind of entity.
			string key = string.IsNullOrEmpty(prefab) ? "<" + typeof(T).FullName + ">" : prefab;
			T entity = EnsureComponent<T>(Reuse(prefab, key));
			var reusable = entity as IReusable;
			if (reusable != null)
				reusable.Purge();
			return entity;
		}

		/// <summary>
		/// Lets the entity drop its state (OnRelease) and puts its game object back in the pool.
		/// </summary>
		public static void Release<T>(T entity) where T : Component {
			if (entity == null)
				return;
			var releasable = entity as IReleasable;
			if (releasable != null)
				releasable.OnRelease();
			ReleaseGameObject(entity.gameObject);
		}

		/// <summary>
		/// Lets the entity drop its state and destroys its game object for good.
		/// </summary>
		public static void Destruct<T>(T entity) where T : Component {
			if (entity == null)
				return;
			var releasable = entity as IReleasable;
			if (releasable != null)
				releasable.OnRelease();
			prefab_of.Remove(entity.gameObject);
			Object.Destroy(entity.gameObject);
		}

		public static T EnsureComponent<T>(GameObject go) where T : Component {
			T c = go.GetComponent<T>();
			if (c == null)
				c = go.AddComponent<T>();
			return c;
		}

		/// <summary>
		/// A released T on go, enabled and purged, or else a new T, purged as well.
		/// </summary>
		public static T ReuseComponent<T>(GameObject go) where T : Component {
			T[] all = go.GetComponents<T>();
			T c = null;
			for (int i = 0; i < all.Length && c == null; ++i) {
				if (free_components.Remove(all[i]))
					c = all[i];
			}
			if (c == null)
				c = go.AddComponent<T>();
			var behaviour = c as Behaviour;
			if (behaviour != null)
				behaviour.enabled = true;
			var reusable = c as IReusable;
			if (reusable != null)
				reusable.Purge();
			return c;
		}

		/// <summary>
		/// Lets the component drop its state, disables it and marks it free for ReuseComponent.
		/// </summary>
		public static void ReleaseComponent(Component c) {
			if (c == null)
				return;
			var releasable = c as IReleasable;
			if (releasable != null)
				releasable.OnRelease();
			var behaviour = c as Behaviour;
			if (behaviour != null)
				behaviour.enabled = false;
			free_components.Add(c);
		}

		/// <summary>
		/// Lets the component drop its state and destroys it.
		/// </summary>
		public static void DestructComponent(Component c) {
			if (c == null)
				return;
			var releasable = c as IReleasable;
			if (releasable != null)
				releasable.OnRelease();
			free_components.Remove(c);
			Object.Destroy(c);
		}
	}
}
