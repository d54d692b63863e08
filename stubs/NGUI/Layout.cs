// Stand-in for NGUI's layout and helpers (UIGrid, UIScrollView, UIScrollBar, UIProgressBar, UICenterOnChild, NGUITools, NGUIMath).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();
	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	/// <summary>
	/// This stub's Reposition ignores pivot, animateSmoothly and keepWithinPanel. Cells always
	/// start at the local origin and run right and down, while NGUI's UIGrid offsets them by the
	/// pivot and can animate them.
	/// </summary>
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool animateSmoothly, hideInactive = true, keepWithinPanel;
	public OnReposition onReposition;
	public System.Comparison<Transform> onCustomSort;
	public bool repositionNow { set { if (value) m_reposition = true; } }
	bool m_reposition;
	protected virtual void Start() => Reposition();
	void Update() { if (m_reposition) { m_reposition = false; Reposition(); } }
	public List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		foreach (Transform t in transform) if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}
	public Transform GetChild(int index) { var l = GetChildList(); return index < l.Count ? l[index] : null; }
	[ContextMenu("Execute")]
	public virtual void Reposition()
	{
		int x = 0, y = 0;
		foreach (var t in GetChildList())
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, depth) : new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		onReposition?.Invoke();
	}
}

public class UITable : UIGrid { }

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public static readonly List<UIScrollView> list = new List<UIScrollView>();
	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public bool restrictWithinPanel = true, disableDragIfFits, smoothDragStart = true;
	public float scrollWheelFactor = 0.25f, momentumAmount = 35f;
	public UIScrollBar horizontalScrollBar, verticalScrollBar;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIPanel panel => GetComponent<UIPanel>();
	public Bounds bounds => NGUIMath.CalculateRelativeWidgetBounds(transform);
	/// <summary>
	/// In this stub isDragging is always false, and RestrictWithinBounds, SetDragAmount, the update
	/// methods and Scroll do nothing. NGUI's UIScrollView tracks drags, springs content back inside
	/// the panel and moves it for these calls.
	/// </summary>
	public bool isDragging => false;
	public delegate void OnDragNotification();
	public OnDragNotification onDragStarted, onDragFinished, onStoppedMoving;
	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);
	public void ResetPosition()
	{
		var p = panel;
		if (p != null) { transform.localPosition -= (Vector3)p.clipOffset; p.clipOffset = Vector2.zero; }
	}
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		var p = panel;
		if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
	}
	public void MoveAbsolute(Vector3 absolute) => MoveRelative(transform.InverseTransformPoint(absolute) - transform.InverseTransformPoint(Vector3.zero));
	public bool RestrictWithinBounds(bool instant) => false;
	public void SetDragAmount(float x, float y, bool updateScrollbars) { }
	public void UpdateScrollbars() { }
	public void UpdatePosition() { }
	public void InvalidateBounds() { }
	public void DisableSpring() { }
	public void Scroll(float delta) { }
}

public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;
	float m_value = 1f;
	public UIWidget foregroundWidget, backgroundWidget;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public float value
	{
		get => numberOfSteps > 1 ? Mathf.Round(m_value * (numberOfSteps - 1)) / (numberOfSteps - 1) : m_value;
		set
		{
			float v = Mathf.Clamp01(value);
			if (m_value == v) return;
			m_value = v;
			// Only a filled sprite follows the value here. NGUI's bar also resizes a foreground
			// widget of any other kind.
			if (foregroundWidget is UISprite s && s.type == UISprite.Type.Filled) s.fillAmount = this.value;
			var prev = current; current = this;
			try { EventDelegate.Execute(onChange); } finally { current = prev; }
		}
	}
	public float alpha { get => foregroundWidget != null ? foregroundWidget.alpha : 1f; set { if (foregroundWidget != null) foregroundWidget.alpha = value; if (backgroundWidget != null) backgroundWidget.alpha = value; } }
}
public class UISlider : UIProgressBar { public float sliderValue { get => value; set => this.value = value; } }
public class UIScrollBar : UIProgressBar { public float barSize = 1f; public float scrollValue { get => value; set => this.value = value; } }
public class UIWidgetContainer : MonoBehaviour { }

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
	public float springStrength = 8f, nextPageThreshold;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;
	public GameObject centeredObject { get; private set; }
	void OnEnable() => Recenter();
	/// <summary>
	/// This stub centres the active child nearest the world origin, jumps there at once and calls
	/// onFinished straight away. NGUI measures from the panel's centre and springs there using
	/// springStrength.
	/// </summary>
	public void Recenter()
	{
		Transform best = null; float dist = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = t.position.sqrMagnitude;
			if (d < dist) { dist = d; best = t; }
		}
		if (best != null) CenterOn(best);
	}
	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		var sv = GetComponentInParent<UIScrollView>();
		if (sv != null) sv.MoveRelative(-(sv.transform.InverseTransformPoint(target.position) - sv.transform.InverseTransformPoint(sv.transform.position)));
		onCenter?.Invoke(centeredObject);
		onFinished?.Invoke();
	}
}
public class SpringPanel : MonoBehaviour { public delegate void OnFinished(); }

public static class NGUITools
{
	public static float soundVolume = 1f;
	public static AudioClip lastSound;
	public static AudioSource PlaySound(AudioClip clip) => PlaySound(clip, 1f, 1f);
	public static AudioSource PlaySound(AudioClip clip, float volume) => PlaySound(clip, volume, 1f);
	/// <summary>
	/// No sound plays here: the clip is only recorded and null is returned. NGUI plays it through
	/// an AudioSource scaled by soundVolume and returns that source.
	/// </summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) { lastSound = clip; return null; }
	public static void SetActive(GameObject go, bool state) => SetActive(go, state, true);
	public static void SetActive(GameObject go, bool state, bool compatibilityMode) { if (go) go.SetActive(state); }
	public static void SetActiveSelf(GameObject go, bool state) { if (go) go.SetActive(state); }
	public static void SetActiveChildren(GameObject go, bool state) { foreach (Transform t in go.transform) t.gameObject.SetActive(state); }
	public static bool GetActive(Behaviour mb) => mb && mb.enabled && mb.gameObject.activeInHierarchy;
	public static bool GetActive(GameObject go) => go && go.activeInHierarchy;
	public static void Destroy(Object obj)
	{
		if (!obj) return;
		if (obj is GameObject go) { go.transform.parent = null; go.SetActive(false); }
		Object.Destroy(obj);
	}
	public static void DestroyImmediate(Object obj) { if (obj) Object.DestroyImmediate(obj); }
	public static GameObject AddChild(GameObject parent) { var go = new GameObject(); if (parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; go.transform.localRotation = Quaternion.identity; go.transform.localScale = Vector3.one; go.layer = parent.layer; } return go; }
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		if (go != null && parent != null) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; go.transform.localRotation = Quaternion.identity; go.transform.localScale = Vector3.one; go.layer = parent.layer; }
		return go;
	}
	public static T AddChild<T>(GameObject parent) where T : Component { var go = AddChild(parent); go.name = typeof(T).Name; return go.AddComponent<T>(); }
	public static T AddMissingComponent<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();
	public static T FindInParents<T>(GameObject go) where T : Component => go != null ? go.GetComponentInParent<T>() : null;
	public static GameObject GetRoot(GameObject go) => go.transform.root.gameObject;
	public static void MarkParentAsChanged(GameObject go) { }
	public static int CalculateNextDepth(GameObject go) { int d = -1; foreach (var w in go.GetComponentsInChildren<UIWidget>()) d = Mathf.Max(d, w.depth); return d + 1; }
	public static void BringForward(GameObject go) { }
	public static void PushBack(GameObject go) { }
	public static void SetLayer(GameObject go, int layer) { go.layer = layer; foreach (Transform t in go.transform) SetLayer(t.gameObject, layer); }
	public static string GetHierarchy(GameObject obj) { var s = obj.name; for (var t = obj.transform.parent; t != null; t = t.parent) s = t.name + "\\" + s; return s; }
}

public static class NGUIMath
{
	public static Bounds CalculateRelativeWidgetBounds(Transform trans) => CalculateRelativeWidgetBounds(trans, trans, false);
	public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) => CalculateRelativeWidgetBounds(trans, trans, considerInactive);
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content) => CalculateRelativeWidgetBounds(relativeTo, content, false);
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
	{
		if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false; var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue); var max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		foreach (var w in content.GetComponentsInChildren<UIWidget>(considerInactive))
		{
			if (!considerInactive && !w.enabled) continue;
			foreach (var c in w.worldCorners) { var p = relativeTo.InverseTransformPoint(c); min = Vector3.Min(min, p); max = Vector3.Max(max, p); any = true; }
		}
		if (!any) return new Bounds(Vector3.zero, Vector3.zero);
		var b = new Bounds(min, Vector3.zero); b.Encapsulate(max); return b;
	}
	public static float Lerp(float from, float to, float factor) => from * (1f - factor) + to * factor;
	public static int ClampIndex(int val, int max) => val < 0 ? 0 : (val < max ? val : max - 1);
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv) => new Vector2((int)pv % 3 * 0.5f, 1f - (int)pv / 3 * 0.5f);
}
