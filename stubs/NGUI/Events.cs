// Stand-in for NGUI's input side (UICamera, UIEventListener, UIButton, EventDelegate, UIDragDropItem, UIInput): the host's taps and drags become NGUI's messages.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch { public Vector2 pos, delta; public GameObject current, pressed, dragged; public int clickCount; }
	public static GameObject hoveredObject, selectedObject, lastHit;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -1;
	public static Camera currentCamera;
	public static bool isDragging;
	public static readonly List<UICamera> list = new List<UICamera>();
	public Camera cachedCamera => GetComponent<Camera>();
	public static bool inputHasFocus => selectedObject != null && selectedObject.GetComponent<UIInput>() != null;
	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);

	/// <summary>
	/// Only activity and an enabled collider are checked here. NGUI itself raycasts from its
	/// cameras, so in this stub an object hidden behind another still takes the tap.
	/// </summary>
	static bool Hittable(GameObject go) => go != null && go.activeInHierarchy && !(go.GetComponent<Collider>() is Collider c && !c.enabled);
	static void Send(GameObject go, string msg, object arg, GameObject hovered = null)
	{
		currentTouch = new MouseOrTouch { current = hovered ?? go, pressed = go, clickCount = 1 };
		currentTouchID = -1;
		hoveredObject = lastHit = hovered ?? go;
		try { go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver); }
		finally { currentTouch = null; }
	}
	// What NGUI does on a click of this object: press, release, select and click; false if the object can't be hit.
	public static bool Tap(GameObject go)
	{
		if (!Hittable(go)) return false;
		Send(go, "OnPress", true);
		if (!Hittable(go)) return true;
		Send(go, "OnPress", false);
		if (selectedObject != go) { if (selectedObject != null) Send(selectedObject, "OnSelect", false); selectedObject = go; if (Hittable(go)) Send(go, "OnSelect", true); }
		if (Hittable(go)) Send(go, "OnClick", null);
		return true;
	}
	public static bool DoubleTap(GameObject go)
	{
		if (!Tap(go)) return false;
		if (Hittable(go)) Send(go, "OnDoubleClick", null);
		return true;
	}
	// What NGUI does when the object is dragged by delta and let go over the surface (null: over nothing).
	public static bool Drag(GameObject go, Vector2 delta, GameObject surface)
	{
		if (!Hittable(go)) return false;
		Send(go, "OnPress", true);
		isDragging = true;
		Send(go, "OnDragStart", null);
		var dragged = currentTouchDragged ?? go;
		currentTouchDragged = null;
		Send(dragged, "OnDrag", delta);
		bool drop = surface != null && Hittable(surface);
		Send(dragged, "OnDragEnd", surface, surface);
		isDragging = false;
		if (drop) Send(surface, "OnDrop", dragged);
		if (go) Send(go, "OnPress", false);
		return true;
	}
	internal static GameObject currentTouchDragged;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public object parameter;
	public VoidDelegate onSubmit, onClick, onDoubleClick, onDragStart, onDragEnd;
	public BoolDelegate onHover, onPress, onSelect;
	public FloatDelegate onScroll;
	public VectorDelegate onDrag;
	public ObjectDelegate onDrop;
	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	void OnSubmit() => onSubmit?.Invoke(gameObject);
	void OnClick() => onClick?.Invoke(gameObject);
	void OnDoubleClick() => onDoubleClick?.Invoke(gameObject);
	void OnHover(bool isOver) => onHover?.Invoke(gameObject, isOver);
	void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);
	void OnSelect(bool selected) => onSelect?.Invoke(gameObject, selected);
	void OnScroll(float delta) => onScroll?.Invoke(gameObject, delta);
	void OnDragStart() => onDragStart?.Invoke(gameObject);
	void OnDrag(Vector2 delta) => onDrag?.Invoke(gameObject, delta);
	void OnDragEnd() => onDragEnd?.Invoke(gameObject);
	void OnDrop(GameObject go) => onDrop?.Invoke(gameObject, go);
}

public class EventDelegate
{
	public delegate void Callback();
	/// <summary>
	/// This stub holds only a plain callback. NGUI's EventDelegate can also name a target object
	/// and method, with parameters.
	/// </summary>
	Callback m_callback;
	public bool oneShot;
	public static EventDelegate current;
	public EventDelegate() { }
	public EventDelegate(Callback call) { m_callback = call; }
	public bool isValid => m_callback != null;
	public void Set(Callback call) { m_callback = call; }
	public bool Execute() { if (m_callback == null) return false; m_callback(); return true; }
	public override bool Equals(object o) => o is EventDelegate d ? d.m_callback == m_callback : o is Callback c && c == m_callback;
	public override int GetHashCode() => m_callback?.GetHashCode() ?? 0;
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var d in list.ToArray())
		{
			if (d == null) continue;
			var prev = current; current = d;
			try { d.Execute(); } finally { current = prev; }
			if (d.oneShot) list.Remove(d);
		}
	}
	public static bool IsValid(List<EventDelegate> list) { if (list != null) foreach (var d in list) if (d != null && d.isValid) return true; return false; }
	public static EventDelegate Set(List<EventDelegate> list, Callback callback) { var d = new EventDelegate(callback); Set(list, d); return d; }
	public static void Set(List<EventDelegate> list, EventDelegate del) { if (list == null) return; list.Clear(); list.Add(del); }
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) => Add(list, callback, false);
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (var d in list) if (d != null && d.Equals(callback)) return d;
		var n = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(n);
		return n;
	}
	public static void Add(List<EventDelegate> list, EventDelegate ev) => Add(list, ev, ev.oneShot);
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null) return;
		foreach (var d in list) if (d != null && d.Equals(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}
	public static bool Remove(List<EventDelegate> list, Callback callback) => list != null && list.RemoveAll(d => d != null && d.Equals(callback)) > 0;
	public static bool Remove(List<EventDelegate> list, EventDelegate ev) => list != null && list.RemoveAll(d => d != null && d.Equals(ev)) > 0;
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled { get => enabled && !(GetComponent<Collider>() is Collider c && !c.enabled); set { if (GetComponent<Collider>() is Collider c) c.enabled = value; else enabled = value; } }
	/// <summary>
	/// This is a plain field in this stub. In NGUI, setting normalSprite also changes the button's
	/// sprite, and the button tints or swaps sprites on hover and press; this stub does neither.
	/// </summary>
	public string normalSprite;
	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); } finally { current = null; }
	}
}

public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }
	/// <summary>
	/// This stub ignores the restriction, so every drag starts at once. NGUI's UIDragDropItem
	/// starts a drag only along the allowed axis, or after a press and hold.
	/// </summary>
	public Restriction restriction;
	public bool cloneOnDrag;
	protected Transform mTrans, mParent;
	protected bool mDragging;
	protected virtual void Start() { mTrans = transform; }
	void OnDragStart()
	{
		if (!enabled) return;
		if (cloneOnDrag)
		{
			var clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			clone.transform.localPosition = transform.localPosition;
			var item = clone.GetComponent<UIDragDropItem>();
			item.mTrans = clone.transform; item.mDragging = true;
			UICamera.currentTouchDragged = clone;
			item.OnDragDropStart();
		}
		else { mTrans = transform; mDragging = true; OnDragDropStart(); }
	}
	void OnDrag(Vector2 delta) { if (mDragging && enabled) OnDragDropMove((Vector3)delta); }
	void OnDragEnd(GameObject surface) { if (!mDragging) return; mDragging = false; OnDragDropRelease(surface); }
	protected virtual void OnDragDropStart()
	{
		mTrans = transform; mParent = mTrans.parent;
		if (GetComponent<Collider>() is Collider c) c.enabled = false;
	}
	protected virtual void OnDragDropMove(Vector3 delta) { mTrans.localPosition += delta; }
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (!cloneOnDrag)
		{
			if (GetComponent<Collider>() is Collider c) c.enabled = true;
			var container = surface != null ? surface.GetComponentInParent<UIDragDropContainer>() : null;
			mTrans.parent = container != null ? (container.reparentTarget ?? container.transform) : mParent;
			if (mTrans.parent != null && mTrans.parent.GetComponent<UIGrid>() is UIGrid g) g.repositionNow = true;
		}
		else NGUITools.Destroy(gameObject);
	}
}
public class UIDragDropContainer : MonoBehaviour { public Transform reparentTarget; }

public class UIInput : MonoBehaviour
{
	public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }
	public enum InputType { Standard, AutoCorrect, Password }
	public static UIInput current;
	string m_value = "";
	public UILabel label;
	public int characterLimit;
	public bool hideInput;
	public KeyboardType keyboardType;
	public Validation validation;
	public InputType inputType;
	public string defaultText = "";
	public List<EventDelegate> onSubmit = new List<EventDelegate>(), onChange = new List<EventDelegate>();
	public bool isSelected { get => UICamera.selectedObject == gameObject; set { if (value) UICamera.selectedObject = gameObject; else if (isSelected) UICamera.selectedObject = null; } }
	public string value
	{
		get => m_value;
		set
		{
			var v = Validate(value ?? "");
			if (v == m_value) return;
			m_value = v;
			if (label != null) label.text = v;
			var prev = current; current = this;
			try { EventDelegate.Execute(onChange); } finally { current = prev; }
		}
	}
	public string text { get => value; set => this.value = value; }
	/// <summary>
	/// Float keeps every '.' here, where NGUI lets only one through. Name passes text unchanged
	/// here, while NGUI capitalises each word. inputType, hideInput and keyboardType have no effect
	/// in this stub, so a password shows as typed.
	/// </summary>
	string Validate(string s)
	{
		if (validation == Validation.Integer) { var sb = new System.Text.StringBuilder(); foreach (var ch in s) if (char.IsDigit(ch) || (ch == '-' && sb.Length == 0)) sb.Append(ch); s = sb.ToString(); }
		else if (validation == Validation.Float) { var sb = new System.Text.StringBuilder(); foreach (var ch in s) if (char.IsDigit(ch) || ch == '.' || (ch == '-' && sb.Length == 0)) sb.Append(ch); s = sb.ToString(); }
		else if (validation == Validation.Alphanumeric || validation == Validation.Username) { var sb = new System.Text.StringBuilder(); foreach (var ch in s) if (char.IsLetterOrDigit(ch)) sb.Append(validation == Validation.Username ? char.ToLowerInvariant(ch) : ch); s = sb.ToString(); }
		if (characterLimit > 0 && s.Length > characterLimit) s = s.Substring(0, characterLimit);
		return s;
	}
	public void Submit() { var prev = current; current = this; try { EventDelegate.Execute(onSubmit); } finally { current = prev; } }
	public void RemoveFocus() => isSelected = false;
}
