using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {
	/// <summary>
	/// A visual effect made from a prefab. Its age counts from its creation, Init or the last change
	/// of ttl. With a ttl above 0 it is done once its age reaches ttl; with a ttl of 0 once none of
	/// its particle systems is alive (its own end); with a negative ttl never. A done effect removes
	/// itself unless it is manual (its owner removes it). Emission of its particles stops once the
	/// age reaches emit_ttl (when above 0). Tagged effects (ntag) can be found by tag.
	/// </summary>
	public class VFX : MonoBehaviour {
		static List<VFX> all = new List<VFX>();

		public bool manual;
		public bool billboard;
		public float emit_ttl;
		public int ntag;
		public Animator anim { get; private set; }

		float ttl_;
		float age;
		bool emitting;
		UIWidget hud_widget;
		int hud_offset;

		public float ttl {
			get { return ttl_; }
			set { ttl_ = value; age = 0; }
		}

		public static VFX Create(string prefab) {
			GameObject go = Entity.NewGameObject(prefab);
			VFX vfx = go.AddComponentOnce<VFX>();
			vfx.anim = go.GetComponentInChildren<Animator>();
			vfx.age = 0;
			all.Add(vfx);
			return vfx;
		}

		public static void Remove(VFX vfx) {
			if (vfx == null || !all.Remove(vfx))
				return;
			Entity.Destruct(vfx);
		}

		public static VFX FindByTag(int tag) {
			for (int i = 0; i < all.Count; ++i)
				if (all[i] != null && all[i].ntag == tag)
					return all[i];
			return null;
		}

		public static void RemoveByTag(int tag) {
			for (int i = all.Count - 1; i >= 0; --i)
				if (all[i] != null && all[i].ntag == tag)
					Remove(all[i]);
		}

		public void Transform(Action<Transform> cb) {
			cb(transform);
		}

		/// <summary>
		/// Starts the effect: the age restarts and its particles play.
		/// </summary>
		public void Init() {
			age = 0;
			emitting = true;
			ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
			for (int i = 0; i < systems.Length; ++i) {
				systems[i].enableEmission = true;
				systems[i].Play();
			}
		}

		/// <summary>
		/// Effects in the world are draw-sorted like the units around them.
		/// </summary>
		public void CheckIso() {
			gameObject.AddComponentOnce<Iso>();
		}

		/// <summary>
		/// Keeps the effect on a HUD widget, offset upwards by that many widget units; null lets it go.
		/// </summary>
		public void SetHudWidgetOffset(UIWidget widget, int offset) {
			hud_widget = widget;
			hud_offset = offset;
		}

		public bool IsDone() {
			if (ttl_ > 0)
				return age >= ttl_;
			if (ttl_ < 0)
				return false;
			ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
			for (int i = 0; i < systems.Length; ++i)
				if (systems[i].IsAlive())
					return false;
			return true;
		}

		/// <summary>
		/// How far through its ttl the effect is, 0 to 1; without a ttl 0 until it is done, then 1.
		/// </summary>
		public float GetProgress() {
			if (ttl_ > 0)
				return Mathf.Clamp01(age / ttl_);
			return IsDone() ? 1f : 0f;
		}

		void Update() {
			age += Time.deltaTime;
			if (emitting && emit_ttl > 0 && age >= emit_ttl) {
				emitting = false;
				ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>(true);
				for (int i = 0; i < systems.Length; ++i)
					systems[i].enableEmission = false;
			}
			if (!manual && IsDone())
				Remove(this);
		}

		void LateUpdate() {
			if (hud_widget != null)
				transform.position = hud_widget.transform.TransformPoint(new Vector3(0, hud_offset, 0));
			if (billboard) {
				Camera cam = Camera.main;
				if (cam != null)
					transform.rotation = cam.transform.rotation;
			}
		}
	}
}
