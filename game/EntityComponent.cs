using UnityEngine;

namespace game {
	/// <summary>
	/// Base of the pooled components of an entity. The statics Release and Destruct also take plain
	/// components: Release lets the component drop its state (IReleasable.OnRelease), disables it and
	/// keeps it for the next ReuseComponent of its type on that object, which purges it.
	/// </summary>
	public class EntityComponent : MonoBehaviour, IReleasable {
		public virtual void OnRelease() {
		}

		public T EnsureComponent<T>() where T : Component {
			return Entity.EnsureComponent<T>(gameObject);
		}

		public T ReuseComponent<T>() where T : Component {
			return Entity.ReuseComponent<T>(gameObject);
		}

		public static void Release<T>(T c) where T : Component {
			Entity.ReleaseComponent(c);
		}

		public static void Destruct<T>(T c) where T : Component {
			Entity.DestructComponent(c);
		}
	}
}
