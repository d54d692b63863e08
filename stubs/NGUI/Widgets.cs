// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel, UIRoot, UIAtlas): they hold their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
		public void Set(Transform target, float relative, float absolute) { this.target = target; this.relative = relative; this.absolute = Mathf.FloorToInt(absolute + 0.5f); }
	}
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint(1f), bottomAnchor = new AnchorPoint(), topAnchor = new AnchorPoint(1f);
	public abstract float alpha { get; set; }
	public bool isAnchored => leftAnchor.target || rightAnchor.target || topAnchor.target || bottomAnchor.target;
	/// <summary>
	/// ResetAnchors and UpdateAnchors do nothing here, so anchor targets never move or resize the
	/// rect; NGUI repositions anchored rects from their targets.
	/// </summary>
	public void ResetAnchors() { }
	public void UpdateAnchors() { }
	public void SetAnchor(Transform t) { leftAnchor.target = rightAnchor.target = topAnchor.target = bottomAnchor.target = t; }
	public void SetAnchor(GameObject go) => SetAnchor(go != null ? go.transform : null);
	public virtual void Invalidate(bool includeChildren) { }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int width = 100, height = 100, depth;
	public bool autoResizeBoxCollider;
	public override float alpha { get => color.a; set => color.a = value; }
	public Vector2 localSize => new Vector2(width, height);
	public bool isVisible => enabled && gameObject.activeInHierarchy && alpha > 0.001f;
	public virtual Texture mainTexture { get; set; }
	public Vector2 pivotOffset => new Vector2((int)pivot % 3 * 0.5f, 1f - (int)pivot / 3 * 0.5f);
	public Vector3[] localCorners
	{
		get
		{
			var o = pivotOffset; float x0 = -o.x * width, y0 = -o.y * height, x1 = x0 + width, y1 = y0 + height;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}
	public Vector3[] worldCorners { get { var c = localCorners; for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]); return c; } }
	public void SetDimensions(int w, int h) { width = w; height = h; }
	public virtual void MakePixelPerfect() { }
	/// <summary>
	/// Does nothing here; in NGUI it flags the widget so that its geometry is rebuilt.
	/// </summary>
	public void MarkAsChanged() { }
	public void ResizeCollider() { if (GetComponent<BoxCollider>() is BoxCollider b) b.size = new Vector3(width, height, 0f); }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
	public enum Effect { None, Shadow, Outline }
	public string text = "";
	public int fontSize = 16, maxLineCount, spacingX, spacingY;
	public Overflow overflowMethod;
	public Effect effectStyle;
	public Color effectColor = Color.black;
	public bool supportEncoding = true, multiLine = true;
	public Object bitmapFont, trueTypeFont;
	/// <summary>
	/// The text comes back exactly as set, with none of the wrapping, encoding or overflow handling
	/// that NGUI applies.
	/// </summary>
	public string processedText => text;
	/// <summary>
	/// A fixed estimate from character count and font size rather than a size measured from the
	/// font: "abc" at size 16 gives (24, 16).
	/// </summary>
	public Vector2 printedSize => new Vector2(text.Length * fontSize * 0.5f, fontSize);
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public UIAtlas atlas;
	public string spriteName = "";
	public Type type;
	public FillDirection fillDirection = FillDirection.Radial360;
	public float fillAmount = 1f;
	public bool invert, fillCenter = true;
	public UISpriteData GetAtlasSprite() => atlas != null ? atlas.GetSprite(spriteName) : null;
	public bool isValid => GetAtlasSprite() != null;
	public override void MakePixelPerfect() { var s = GetAtlasSprite(); if (s != null && s.width > 0) { width = s.width; height = s.height; } }
}

public class UITexture : UIWidget
{
	Texture m_texture;
	public Rect uvRect = new Rect(0, 0, 1, 1);
	public Material material;
	public Shader shader;
	public override Texture mainTexture { get => m_texture; set => m_texture = value; }
}

public class UI2DSprite : UIWidget { public Sprite sprite2D; }

public class UIPanel : UIRect
{
	public static readonly List<UIPanel> list = new List<UIPanel>();
	float m_alpha = 1f;
	public int depth, sortingOrder;
	public UIDrawCall.Clipping clipping;
	public Vector4 baseClipRegion = new Vector4(0, 0, 300, 200);
	public Vector2 clipOffset, clipSoftness = new Vector2(4, 4);
	public int renderQueue = 3000, startingRenderQueue = 3000;
	public override float alpha { get => m_alpha; set => m_alpha = Mathf.Clamp01(value); }
	public float width => clipping == UIDrawCall.Clipping.None ? Screen.width : baseClipRegion.z;
	public float height => clipping == UIDrawCall.Clipping.None ? Screen.height : baseClipRegion.w;
	public Vector4 finalClipRegion => new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w);
	public bool IsVisible(Vector3 worldPos)
	{
		if (clipping == UIDrawCall.Clipping.None) return true;
		var p = transform.InverseTransformPoint(worldPos); var r = finalClipRegion;
		return Mathf.Abs(p.x - r.x) <= r.z * 0.5f && Mathf.Abs(p.y - r.y) <= r.w * 0.5f;
	}
	public bool IsVisible(UIWidget w) => w.isVisible && IsVisible(w.transform.position);
	/// <summary>
	/// Refresh and SetDirty do nothing here, so no draw calls are ever rebuilt, unlike NGUI.
	/// </summary>
	public void Refresh() { }
	public void SetDirty() { }
	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);
}

public class UIDrawCall : MonoBehaviour { public enum Clipping { None = 0, SoftClip = 3, ConstrainButDontClip = 4 } }

public class UIRoot : MonoBehaviour
{
	public static readonly List<UIRoot> list = new List<UIRoot>();
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }
	public Scaling scalingStyle = Scaling.Constrained;
	public int manualHeight = 720, manualWidth = 1280, minimumHeight = 320, maximumHeight = 1536;
	public bool fitWidth, fitHeight = true, adjustByDPI, shrinkPortraitUI;
	/// <summary>
	/// Always the manual height here, whatever the scalingStyle and screen size; NGUI derives it
	/// from those, so that Flexible follows the screen height within the minimum and maximum.
	/// </summary>
	public int activeHeight => manualHeight;
	public float pixelSizeAdjustment => GetPixelSizeAdjustment(Screen.height);
	public float GetPixelSizeAdjustment(int height) => height > 0 ? (float)activeHeight / height : 1f;
	public static float GetPixelSizeAdjustment(GameObject go) { var r = go != null ? go.GetComponentInParent<UIRoot>() : null; return r != null ? r.pixelSizeAdjustment : 1f; }
	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);
}

public class UISpriteData
{
	// The prefab form of an atlas' sprite list: `spriteList=name,name,...`.
	public static UISpriteData Parse(string name) => new UISpriteData { name = name };
	public string name = "Sprite";
	public int x, y, width, height, borderLeft, borderRight, borderTop, borderBottom, paddingLeft, paddingRight, paddingTop, paddingBottom;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public Material spriteMaterial;
	public float pixelSize = 1f;
	public Texture texture => spriteMaterial != null ? spriteMaterial.mainTexture : null;
	// A blank placeholder atlas (one with an empty sprite list, as the art is missing) answers every sprite name with a blank sprite.
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (var s in spriteList) if (s.name == name) return s;
		return spriteList.Count == 0 ? new UISpriteData { name = name } : null;
	}
	public List<string> GetListOfSprites() { var r = new List<string>(); foreach (var s in spriteList) r.Add(s.name); return r; }
}
