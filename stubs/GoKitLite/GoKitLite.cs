// Stand-in for Prime31's GoKitLite tween library and its GoKitLiteEasing functions: tweens run on the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31.GoKitLite
{
	public class GoKitLite : MonoBehaviour
	{
		public class Tween
		{
			internal Transform m_transform;
			internal float m_duration, m_delay, m_elapsed;
			internal Func<float, float, float> m_ease;
			internal Action<Transform, float> m_apply;
			internal Action<Transform> m_onComplete;
			public int id;
			public Tween setCompletionHandler(Action<Transform> onComplete) { m_onComplete = onComplete; return this; }
			public Tween setDelay(float delay) { m_delay = delay; return this; }
			public int getId() => id;
			internal bool Tick(float dt)
			{
				if (m_transform == null) return true;
				if (m_delay > 0f) { m_delay -= dt; if (m_delay > 0f) return false; dt = -m_delay; m_delay = 0f; }
				m_elapsed = Mathf.Min(m_elapsed + dt, m_duration);
				m_apply(m_transform, m_duration <= 0f ? 1f : m_ease(m_elapsed, m_duration));
				return m_elapsed >= m_duration;
			}
			internal void Complete() { if (m_transform == null) return; m_apply(m_transform, 1f); m_onComplete?.Invoke(m_transform); }
		}

		static GoKitLite s_instance;
		readonly List<Tween> m_tweens = new List<Tween>();
		int m_nextId;
		public static GoKitLite instance
		{
			get
			{
				if (s_instance == null) { var go = new GameObject("GoKitLite"); DontDestroyOnLoad(go); s_instance = go.AddComponent<GoKitLite>(); }
				return s_instance;
			}
		}

		void Update()
		{
			float dt = Time.deltaTime;
			foreach (var t in m_tweens.ToArray())
			{
				if (!m_tweens.Contains(t)) continue;
				if (t.Tick(dt)) { m_tweens.Remove(t); if (t.m_transform != null) t.m_onComplete?.Invoke(t.m_transform); }
			}
		}

		Tween Add(Transform t, float duration, float delay, Func<float, float, float> ease, Action<Transform, float> apply)
		{
			var tw = new Tween { m_transform = t, m_duration = duration, m_delay = delay, m_ease = ease ?? GoKitLiteEasing.Linear.EaseNone, m_apply = apply, id = ++m_nextId };
			m_tweens.Add(tw);
			return tw;
		}
		public Tween customAction(Transform trans, float duration, Action<Transform, float> action, float delay = 0f, Func<float, float, float> easeFunction = null) => Add(trans, duration, delay, easeFunction, action);
		public Tween positionTo(Transform trans, float duration, Vector3 targetPosition, float delay = 0f, Func<float, float, float> easeFunction = null, bool isRelativeTween = false)
		{
			Vector3? from = null;
			return Add(trans, duration, delay, easeFunction, (t, v) => { from ??= t.position; var to = isRelativeTween ? from.Value + targetPosition : targetPosition; t.position = Vector3.LerpUnclamped(from.Value, to, v); });
		}
		public Tween localPositionTo(Transform trans, float duration, Vector3 targetPosition, float delay = 0f, Func<float, float, float> easeFunction = null, bool isRelativeTween = false)
		{
			Vector3? from = null;
			return Add(trans, duration, delay, easeFunction, (t, v) => { from ??= t.localPosition; var to = isRelativeTween ? from.Value + targetPosition : targetPosition; t.localPosition = Vector3.LerpUnclamped(from.Value, to, v); });
		}
		public Tween scaleTo(Transform trans, float duration, Vector3 targetScale, float delay = 0f, Func<float, float, float> easeFunction = null, bool isRelativeTween = false)
		{
			Vector3? from = null;
			return Add(trans, duration, delay, easeFunction, (t, v) => { from ??= t.localScale; var to = isRelativeTween ? from.Value + targetScale : targetScale; t.localScale = Vector3.LerpUnclamped(from.Value, to, v); });
		}
		public Tween rotationTo(Transform trans, float duration, Vector3 targetEulers, float delay = 0f, Func<float, float, float> easeFunction = null, bool isRelativeTween = false)
		{
			Quaternion? from = null;
			return Add(trans, duration, delay, easeFunction, (t, v) => { from ??= t.rotation; var to = isRelativeTween ? from.Value * Quaternion.Euler(targetEulers) : Quaternion.Euler(targetEulers); t.rotation = Quaternion.SlerpUnclamped(from.Value, to, v); });
		}
		public Tween localRotationTo(Transform trans, float duration, Vector3 targetEulers, float delay = 0f, Func<float, float, float> easeFunction = null, bool isRelativeTween = false)
		{
			Quaternion? from = null;
			return Add(trans, duration, delay, easeFunction, (t, v) => { from ??= t.localRotation; var to = isRelativeTween ? from.Value * Quaternion.Euler(targetEulers) : Quaternion.Euler(targetEulers); t.localRotation = Quaternion.SlerpUnclamped(from.Value, to, v); });
		}
		public bool stopTween(int id) => stopTween(id, false);
		public bool stopTween(int id, bool bringToCompletion)
		{
			var t = m_tweens.Find(x => x.id == id);
			if (t == null) return false;
			m_tweens.Remove(t);
			if (bringToCompletion) t.Complete();
			return true;
		}
		public void stopAllTweens(bool bringToCompletion = false) { foreach (var t in m_tweens.ToArray()) stopTween(t.id, bringToCompletion); }
	}
}

namespace GoKitLiteEasing
{
	public static class Linear { public static float EaseNone(float t, float d) => t / d; }
	public static class Quadratic
	{
		public static float EaseIn(float t, float d) { t /= d; return t * t; }
		public static float EaseOut(float t, float d) { t /= d; return -t * (t - 2f); }
		public static float EaseInOut(float t, float d) { t /= d / 2f; if (t < 1f) return 0.5f * t * t; t--; return -0.5f * (t * (t - 2f) - 1f); }
	}
	public static class Cubic
	{
		public static float EaseIn(float t, float d) { t /= d; return t * t * t; }
		public static float EaseOut(float t, float d) { t = t / d - 1f; return t * t * t + 1f; }
		public static float EaseInOut(float t, float d) { t /= d / 2f; if (t < 1f) return 0.5f * t * t * t; t -= 2f; return 0.5f * (t * t * t + 2f); }
	}
}
