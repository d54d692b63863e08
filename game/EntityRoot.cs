using UnityEngine;

namespace game {
	/// <summary>
	/// Base of the pooled root objects (units, chests, projectiles, locations): made with New or
	/// Reuse from a prefab, handed back with Release, which calls OnRelease first. Their parts are
	/// pooled components (ReuseComponent) and pooled child objects (ReuseGameObject).
	/// </summary>
	public class EntityRoot : MonoBehaviour, IReleasable {
		public virtual void OnRelease() {
		}

		public T ReuseComponent<T>() where T : Component {
			return Entity.ReuseComponent<T>(gameObject);
		}

		public T NewComponent<T>() where T : Component {
			return gameObject.AddComponent<T>();
		}

		public static T New<T>(string prefab) where T : Component {
			return Entity.New<T>(prefab);
		}

		public static T Reuse<T>(string prefab) where T : Component {
			return Entity.Reuse<T>(prefab);
		}

		public static void Release<T>(T entity) where T : Component {
			Entity.Release(entity);
		}

		public static GameObject NewGameObject(string prefab) {
			return Entity.NewGameObject(prefab);
		}

		public static GameObject ReuseGameObject(string prefab, Transform parent = null) {
			return Entity.ReuseGameObject(prefab, parent);
		}

		public static void ReleaseGameObject(GameObject go) {
			Entity.ReleaseGameObject(go);
		}

		/// <summary>
		/// A root entity is destroyed with its game object; any other component alone.
		/// </summary>
		public static void Destruct<T>(T c) where T : Component {
			if (c is EntityRoot)
				Entity.Destruct(c);
			else
				Entity.DestructComponent(c);
		}
	}
}
