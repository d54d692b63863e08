// Stand-in for UnityEngine.GameObject: the object tree, active state, components, SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		readonly Transform m_transform;
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_isAsset = asset || Engine.LoadingAsset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Engine.Register(this);
		}

		public Transform transform => m_transform;
		public GameObject gameObject => this;
		public bool activeSelf => m_activeSelf;
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed) return false;
				for (var t = m_transform; t != null; t = t.m_parent) if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}
		public bool CompareTag(string t) => tag == t;

		public void SetActive(bool value)
		{
			if (m_activeSelf == value || m_destroyed) return;
			var all = m_transform.Descendants().Select(t => t.m_gameObject).ToList();
			var before = all.Select(g => g.activeInHierarchy).ToList();
			m_activeSelf = value;
			for (int i = 0; i < all.Count; i++)
			{
				bool now = all[i].activeInHierarchy;
				if (now == before[i]) continue;
				foreach (var c in all[i].m_components.ToArray())
					if (c is Behaviour b) { if (now) b.OnBecameActive(); else b.OnBecameInactive(); }
			}
		}
		internal void Activate()
		{
			if (!activeInHierarchy) return;
			foreach (var t in m_transform.Descendants().ToList())
				if (t.m_gameObject.activeInHierarchy)
					foreach (var c in t.m_gameObject.m_components.ToArray()) if (c is Behaviour b) b.OnBecameActive();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return m_transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour mb) Engine.RegisterBehaviour(mb);
			if (activeInHierarchy && c is Behaviour b) b.OnBecameActive();
			return c;
		}
		internal Component AddComponentSilent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour mb) Engine.RegisterBehaviour(mb);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (var c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in m_components) if (!c.m_destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
		public Component[] GetComponents(Type type) => m_components.Where(c => !c.m_destroyed && type.IsInstanceOfType(c)).ToArray();
		public void GetComponents<T>(List<T> result) { result.Clear(); result.AddRange(GetComponents<T>()); }
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			foreach (var t in m_transform.Descendants())
			{
				if (!includeInactive && !t.m_gameObject.activeInHierarchy) continue;
				var c = t.m_gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) =>
			m_transform.Descendants().Where(t => includeInactive || t.m_gameObject.activeInHierarchy).SelectMany(t => t.m_gameObject.GetComponents(type)).ToArray();
		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
		public Component GetComponentInParent(Type type)
		{
			// Parents are searched whether or not they are active, whereas Unity's
			// GetComponentInParent without includeInactive returns only components on active
			// GameObjects.
			for (var t = m_transform; t != null; t = t.m_parent) { var c = t.m_gameObject.GetComponent(type); if (c != null) return c; }
			return null;
		}
		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var r = new List<T>();
			for (var t = m_transform; t != null; t = t.m_parent) if (includeInactive || t.m_gameObject.activeInHierarchy) r.AddRange(t.m_gameObject.GetComponents<T>());
			return r.ToArray();
		}

		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool found = false;
			foreach (var c in m_components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed) found |= Engine.CallMessage(mb, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError($"SendMessage {methodName} has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored and each object is sent DontRequireReceiver, so no
			// error is logged when nothing answers, unlike Unity with RequireReceiver.
			for (var t = m_transform; t != null; t = t.m_parent) t.m_gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// As in SendMessageUpwards, options is ignored here and no missing-receiver error is
			// logged, unlike Unity with RequireReceiver.
			foreach (var t in m_transform.Descendants().ToList()) if (t.m_gameObject.activeInHierarchy) t.m_gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				var parts = name.TrimStart('/');
				foreach (var r in Engine.Roots)
				{
					if (!r.activeInHierarchy) continue;
					var first = parts.Split('/')[0];
					if (r.name != first) continue;
					var rest = parts.Length > first.Length ? parts.Substring(first.Length + 1) : null;
					var t = rest == null ? r.transform : r.transform.Find(rest);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		/// <summary>
		/// A tag that is not defined just finds nothing in this stub, unlike Unity, which throws;
		/// the stub keeps no list of defined tags.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		/// <summary>
		/// Only a MeshFilter and MeshRenderer are added; Unity's primitives also get a matching
		/// collider and a default material.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type) { var g = new GameObject(type.ToString()); g.AddComponent<MeshFilter>(); g.AddComponent<MeshRenderer>(); return g; }

		internal override void DestroyNow()
		{
			if (m_destroyed) return;
			foreach (var t in m_transform.Descendants().Reverse().ToList()) t.m_gameObject.DestroyOne();
			m_transform.SetParentRaw(null);
		}
		void DestroyOne()
		{
			bool wasActive = activeInHierarchy;
			foreach (var c in m_components.ToArray())
			{
				if (c is Behaviour b && wasActive) b.OnBecameInactive();
				if (c is MonoBehaviour mb) mb.CallOnDestroy();
				c.m_destroyed = true;
			}
			m_destroyed = true;
			Engine.Unregister(this);
		}
	}

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
}
