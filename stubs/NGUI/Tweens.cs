// Stand-in for NGUI's tweens (UITweener, TweenAlpha/Position/Color/Scale/Rotation): values move over frame time and the finish delegates run.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }
	public static UITweener current;
	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve;
	public bool ignoreTimeScale = true;
	public float delay, duration = 1f;
	public int tweenGroup;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;
	bool m_started;
	float m_startTime, m_factor, m_amountPerDelta = 1000f;

	public float amountPerDelta { get { if (duration == 0f) return 1000f; float a = 1f / duration; if (m_amountPerDelta != a) m_amountPerDelta = Mathf.Sign(m_amountPerDelta) * a; return m_amountPerDelta; } }
	public float tweenFactor { get => m_factor; set => m_factor = Mathf.Clamp01(value); }
	public AnimationOrTween.Direction direction => amountPerDelta < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward;

	protected virtual void Start() => Update();
	void Reset() { m_started = false; }
	protected void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
		if (!m_started) { m_started = true; m_startTime = time + delay; }
		if (time < m_startTime) return;
		m_factor += amountPerDelta * delta;
		if (style == Style.Loop) { if (m_factor > 1f) m_factor -= Mathf.Floor(m_factor); }
		else if (style == Style.PingPong)
		{
			if (m_factor > 1f) { m_factor = 1f - (m_factor - Mathf.Floor(m_factor)); m_amountPerDelta = -m_amountPerDelta; }
			else if (m_factor < 0f) { m_factor = -m_factor; m_factor -= Mathf.Floor(m_factor); m_amountPerDelta = -m_amountPerDelta; }
		}
		if (style == Style.Once && (duration == 0f || m_factor > 1f || m_factor < 0f))
		{
			m_factor = Mathf.Clamp01(m_factor);
			Sample(m_factor, true);
			enabled = false;
			if (current == null)
			{
				var before = current; current = this;
				try
				{
					EventDelegate.Execute(onFinished);
					if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
				}
				finally { current = before; }
			}
		}
		else Sample(m_factor, false);
	}

	public void SetOnFinished(EventDelegate.Callback del) => EventDelegate.Set(onFinished, del);
	public void SetOnFinished(EventDelegate del) => EventDelegate.Set(onFinished, del);
	public void AddOnFinished(EventDelegate.Callback del) => EventDelegate.Add(onFinished, del);
	public void AddOnFinished(EventDelegate del) => EventDelegate.Add(onFinished, del);
	public void RemoveOnFinished(EventDelegate del) { onFinished?.Remove(del); }

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val)); break;
			case Method.EaseOut: val = Mathf.Sin(0.5f * Mathf.PI * val); break;
			case Method.EaseInOut: val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI); break;
			case Method.BounceIn: val = Bounce(val); break;
			case Method.BounceOut: val = 1f - Bounce(1f - val); break;
		}
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(val) : val, isFinished);
	}
	static float Bounce(float val)
	{
		if (val < 0.363636f) return 7.5685f * val * val;
		if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
		if (val < 0.90909f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
		val -= 0.9545454f; return 7.5625f * val * val + 0.984375f;
	}

	public void Play() => Play(true);
	public void PlayForward() => Play(true);
	public void PlayReverse() => Play(false);
	public void Play(bool forward)
	{
		m_amountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) m_amountPerDelta = -m_amountPerDelta;
		enabled = true;
		Update();
	}
	public void ResetToBeginning() { m_started = false; m_factor = amountPerDelta < 0f ? 1f : 0f; Sample(m_factor, false); }
	public void Toggle() { if (m_factor > 0f) m_amountPerDelta = -amountPerDelta; else m_amountPerDelta = Mathf.Abs(amountPerDelta); enabled = true; }
	protected abstract void OnUpdate(float factor, bool isFinished);

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.m_started = false;
		comp.duration = duration;
		comp.m_factor = 0f;
		comp.m_amountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.animationCurve = null;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

/// <summary>
/// Holds a delegate in place of keyframes, and with no delegate Evaluate returns t unchanged;
/// Unity's AnimationCurve is built from keyframes and evaluates those.
/// </summary>
public class AnimationCurve
{
	public System.Func<float, float> curve;
	public float Evaluate(float t) => curve != null ? curve(t) : t;
}

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	UIRect m_rect;
	UIRect Rect => m_rect != null ? m_rect : (m_rect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>());
	public float value { get => Rect != null ? Rect.alpha : 1f; set { if (Rect != null) Rect.alpha = value; } }
	protected override void OnUpdate(float factor, bool isFinished) => value = Mathf.Lerp(from, to, factor);
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value; comp.to = alpha;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;
	public Vector3 value { get => worldSpace ? transform.position : transform.localPosition; set { if (worldSpace) transform.position = value; else transform.localPosition = value; } }
	protected override void OnUpdate(float factor, bool isFinished) => value = from * (1f - factor) + to * factor;
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) => Begin(go, duration, pos, false);
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		var comp = Begin<TweenPosition>(go, duration);
		comp.worldSpace = worldSpace; comp.from = comp.value; comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	UIWidget m_widget;
	UIWidget Widget => m_widget != null ? m_widget : (m_widget = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>());
	public Color value
	{
		get { if (Widget != null) return Widget.color; if (GetComponent<SpriteRenderer>() is SpriteRenderer s) return s.color; if (GetComponent<Renderer>() is Renderer r) return r.material.color; return Color.white; }
		set { if (Widget != null) Widget.color = value; else if (GetComponent<SpriteRenderer>() is SpriteRenderer s) s.color = value; else if (GetComponent<Renderer>() is Renderer r) r.material.color = value; }
	}
	protected override void OnUpdate(float factor, bool isFinished) => value = Color.Lerp(from, to, factor);
	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		var comp = Begin<TweenColor>(go, duration);
		comp.from = comp.value; comp.to = color;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get => transform.localScale; set => transform.localScale = value; }
	protected override void OnUpdate(float factor, bool isFinished) => value = from * (1f - factor) + to * factor;
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		var comp = Begin<TweenScale>(go, duration);
		comp.from = comp.value; comp.to = scale;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	public Quaternion value { get => transform.localRotation; set => transform.localRotation = value; }
	protected override void OnUpdate(float factor, bool isFinished) => value = Quaternion.Euler(new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor)));
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		var comp = Begin<TweenRotation>(go, duration);
		comp.from = comp.value.eulerAngles; comp.to = rot.eulerAngles;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}
