using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {
	/// <summary>
	/// Helpers on engine objects: component lookup, the child hierarchy, layers, materials and
	/// vectors.
	/// </summary>
	public static class Extensions {
		public delegate void ComponentCb(Component c);

		/// <summary>
		/// The T on an object: the object itself, or the T on it or on its game object.
		/// </summary>
		public static T AsComponent<T>(this UnityEngine.Object o) where T : Component {
			if (o == null)
				return null;
			T t = o as T;
			if (t != null)
				return t;
			var go = o as GameObject;
			if (go != null)
				return go.GetComponent<T>();
			var c = o as Component;
			if (c != null)
				return c.GetComponent<T>();
			return null;
		}

		/// <summary>
		/// The object as a T: itself, its game object, or a T component on it.
		/// </summary>
		public static T As<T>(this UnityEngine.Object o) where T : UnityEngine.Object {
			if (o == null)
				return null;
			T t = o as T;
			if (t != null)
				return t;
			var c = o as Component;
			GameObject go = c != null ? c.gameObject : o as GameObject;
			if (go == null)
				return null;
			if (typeof(T) == typeof(GameObject))
				return go as T;
			return go.GetComponent(typeof(T)) as T;
		}

		public static T AddComponentOnce<T>(this GameObject go) where T : Component {
			T c = go.GetComponent<T>();
			if (c == null)
				c = go.AddComponent<T>();
			return c;
		}

		public static T NewComponentOnce<T>(this Component owner) where T : Component {
			return owner.gameObject.AddComponentOnce<T>();
		}

		public static T EnsureComponent<T>(this GameObject go) where T : Component {
			return Entity.EnsureComponent<T>(go);
		}

		/// <summary>
		/// The child at a path of names ("a/b/c"), or null.
		/// </summary>
		public static GameObject FindChild(this GameObject go, string path) {
			Transform t = go.transform.Find(path);
			return t != null ? t.gameObject : null;
		}

		/// <summary>
		/// The child at a path of names ("a/b/c"); a missing child is logged and gives null.
		/// </summary>
		public static GameObject GetChild(this GameObject go, string path) {
			GameObject child = go.FindChild(path);
			if (child == null)
				Log.Error("No child '" + path + "' in " + go.name);
			return child;
		}

		public static GameObject GetChild(this GameObject go, int index) {
			return go.transform.GetChild(index).gameObject;
		}

		public static UILabel SelectChildLabel(this Transform root, EnumFTextStyle style) {
			return FText.SelectChildLabel(root, style);
		}

		public static Transform GetChild(this Transform t, string path) {
			Transform child = t.Find(path);
			if (child == null)
				Log.Error("No child '" + path + "' in " + t.name);
			return child;
		}

		/// <summary>
		/// The first descendant with that name, searched depth first.
		/// </summary>
		public static Transform FindRecursive(this Transform t, string name) {
			for (int i = 0; i < t.childCount; ++i) {
				Transform child = t.GetChild(i);
				if (child.name == name)
					return child;
				Transform found = child.FindRecursive(name);
				if (found != null)
					return found;
			}
			return null;
		}

		public static GameObject FindChildRecursive(this GameObject go, string name) {
			Transform t = go.transform.FindRecursive(name);
			return t != null ? t.gameObject : null;
		}

		public static GameObject GetChildRecursive(this GameObject go, string name) {
			GameObject child = go.FindChildRecursive(name);
			if (child == null)
				Log.Error("No child '" + name + "' below " + go.name);
			return child;
		}

		public static GameObject GetParent(this GameObject go) {
			Transform p = go.transform.parent;
			return p != null ? p.gameObject : null;
		}

		/// <summary>
		/// True when go is parent itself or below it.
		/// </summary>
		public static bool Belongs(this GameObject go, GameObject parent) {
			return go != null && parent != null && go.transform.IsChildOf(parent.transform);
		}

		/// <summary>
		/// Calls cb for every T on the object and below it, inactive ones included.
		/// </summary>
		public static void ForeachComponentR<T>(this GameObject go, ComponentCb cb) where T : Component {
			T[] all = go.GetComponentsInChildren<T>(true);
			for (int i = 0; i < all.Length; ++i)
				cb(all[i]);
		}

		public static void ForeachComponentR<T>(this Component c, ComponentCb cb) where T : Component {
			c.gameObject.ForeachComponentR<T>(cb);
		}

		public static void SetLayerRecursively(this GameObject go, int layer) {
			go.layer = layer;
			for (int i = 0; i < go.transform.childCount; ++i)
				go.transform.GetChild(i).gameObject.SetLayerRecursively(layer);
		}

		/// <summary>
		/// Runs cb on the object's transform.
		/// </summary>
		public static void Transform(this Component c, Action<Transform> cb) {
			cb(c.transform);
		}

		/// <summary>
		/// Where a point offset by (x, y, z) in the transform's local space lies in the world,
		/// without moving anything.
		/// </summary>
		public static Vector3 TestLocalTranslate(this Transform t, float x, float y, float z = 0f) {
			return t.TransformPoint(new Vector3(x, y, z));
		}

		public static void LocalSet(this Transform t, float x, float y) {
			t.localPosition = new Vector3(x, y, t.localPosition.z);
		}

		/// <summary>
		/// Turns the transform about the up axis to face a point.
		/// </summary>
		public static void TurnTo(this Transform t, Vector3 point) {
			Vector3 dir = point - t.position;
			dir.y = 0;
			if (dir.sqrMagnitude > 0)
				t.rotation = Quaternion.LookRotation(dir);
		}

		/// <summary>
		/// The middle of the object's character controller, or its position without one.
		/// </summary>
		public static Vector3 GetCharacterCenter(this GameObject go) {
			var cc = go.GetComponent<CharacterController>();
			return cc != null ? cc.GetCenter() : go.transform.position;
		}

		/// <summary>
		/// The middle of the controller's capsule in the world.
		/// </summary>
		public static Vector3 GetCenter(this CharacterController cc) {
			return cc.transform.TransformPoint(cc.center);
		}

		public static int GetLayerIdx(this Animator anim, string name) {
			return anim.GetLayerIndex(name);
		}

		/// <summary>
		/// Ground (x, z) of a position.
		/// </summary>
		public static Vector2 FromXZ(this Vector3 v) {
			return new Vector2(v.x, v.z);
		}

		/// <summary>
		/// A ground position (x, z) as a point at height 0.
		/// </summary>
		public static Vector3 FromXY(this Vector2 v) {
			return new Vector3(v.x, 0, v.y);
		}

		public static bool IsEqual(this Vector2 a, Vector2 b) {
			return a.x == b.x && a.y == b.y;
		}

		public static Vector3 X(this Vector3 v, float x) {
			return new Vector3(x, v.y, v.z);
		}

		/// <summary>
		/// True when b lies wholly inside a.
		/// </summary>
		public static bool Contains(this Bounds a, Bounds b) {
			return a.Contains(b.min) && a.Contains(b.max);
		}

		public static Vector4 ToVector4(this Quaternion q) {
			return new Vector4(q.x, q.y, q.z, q.w);
		}

		public static Color AsColor(this int n) {
			return new Color(((n >> 16) & 0xff) / 255f, ((n >> 8) & 0xff) / 255f, (n & 0xff) / 255f, 1f);
		}

		public static int BitSet(this int bits, int bit, bool set) {
			return set ? bits | (1 << bit) : bits & ~(1 << bit);
		}

		public static bool isSuccess(this WWW www) {
			return www.isDone && string.IsNullOrEmpty(www.error);
		}

		// Materials: each object's renderer materials are looked up once and kept until
		// ClearMaterialCache (equipment changes swap renderers).
		static Dictionary<GameObject, List<Material>> material_cache = new Dictionary<GameObject, List<Material>>();

		static List<Material> Materials(GameObject go) {
			List<Material> mats;
			if (!material_cache.TryGetValue(go, out mats)) {
				mats = new List<Material>();
				Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
				for (int i = 0; i < renderers.Length; ++i)
					mats.AddRange(renderers[i].materials);
				material_cache[go] = mats;
			}
			return mats;
		}

		public static void ClearMaterialCache(this GameObject go) {
			material_cache.Remove(go);
		}

		public static void ForeachMaterialWithProperty(this GameObject go, string property, Action<Material> cb) {
			List<Material> mats = Materials(go);
			for (int i = 0; i < mats.Count; ++i)
				if (mats[i] != null && mats[i].HasProperty(property))
					cb(mats[i]);
		}

		/// <summary>
		/// Sets a float on the idx-th material, or on all of them when idx is negative.
		/// </summary>
		public static void MatSetProperty(this GameObject go, string property, float value, int idx = -1) {
			List<Material> mats = Materials(go);
			for (int i = 0; i < mats.Count; ++i)
				if ((idx < 0 || i == idx) && mats[i] != null && mats[i].HasProperty(property))
					mats[i].SetFloat(property, value);
		}

		public static void MatSetAlpha(this GameObject go, float alpha) {
			go.ForeachMaterialWithProperty("_Color", delegate(Material m) {
				Color c = m.GetColor("_Color");
				m.SetColor("_Color", new Color(c.r, c.g, c.b, alpha));
			});
		}

		public static void MatSetColor(this GameObject go, Color color) {
			go.ForeachMaterialWithProperty("_Color", delegate(Material m) { m.SetColor("_Color", color); });
		}

		public static void MatSetRimColor(this GameObject go, float power, Color color) {
			go.ForeachMaterialWithProperty("_RimColor", delegate(Material m) {
				m.SetColor("_RimColor", color);
				m.SetFloat("_RimPower", power);
			});
		}

		public static void MatSetOutlineColor(this GameObject go, float width, Color color) {
			go.ForeachMaterialWithProperty("_OutlineColor", delegate(Material m) {
				m.SetColor("_OutlineColor", color);
				m.SetFloat("_Outline", width);
			});
		}

		public static void MatOutline(this GameObject go, bool flag) {
			go.MatSetProperty("_OutlineEnabled", flag ? 1f : 0f);
		}
	}
}
