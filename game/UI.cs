/*
 * Keeps the list of open windows and the depth counter they share. Each Open raises the counter by
 * DEPTH_STEP and gives the new window that depth, and each Close recomputes it from the windows
 * left. Open closes earlier instances of a single-instance type and of the same instance group,
 * and both paths refresh the main HUD's visibility. Setup is called from the accessors and from
 * Open, and it rebuilds everything when the root is gone. The remaining helpers cover atlases,
 * item backgrounds, screen-to-UI scale and mouse-as-touch input.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace game
{
    /// <summary>
    /// Window manager. A window opens by loading the first entry of its class's static PREFABS
    /// through Resources.Load, instantiating it under the UI root and adding the window component;
    /// the initializer runs before the window's Start. Each opened window's panel is placed above
    /// the previous one. The root, its camera and layers are built on first use.
    /// </summary>
    public static class UI
    {
        /// <summary>
        /// Receives the new window after it is parented, placed and given its depth, and before its
        /// Start runs.
        /// </summary>
        public delegate void UIWindowInitializer<T>(T wnd) where T : UIWindowBase;

        /// <summary>
        /// The first window gets depth 20 (10 plus a step of 10), and the location layer sits at 9,
        /// just below it.
        /// </summary>
        public static readonly int INITIAL_DEPTH = 10;
        public static readonly int DEPTH_STEP = 10;
        public static readonly float MESH_RENDERER_Z = -100.0f;

        /// <summary>
        /// Open windows in opening order; Alive prunes destroyed entries, and lookups walk from the
        /// end to find the newest.
        /// </summary>
        static List<UIWindowBase> windows = new List<UIWindowBase>();
        static List<Type> item_info_types = new List<Type>();
        /// <summary>
        /// Atlases keyed by resource name, each with a reference count that FindAtlas only
        /// increases; a failed load is cached as a null atlas too.
        /// </summary>
        static Dictionary<string, UIAtlasRef> atlases = new Dictionary<string, UIAtlasRef>();

        static UIRoot _root;
        static Camera _camera;
        static GameObject _top_layer;
        static GameObject _location_layer;
        static GameObject _exclusive_bg;
        static int _depth_counter = INITIAL_DEPTH;

        public static bool input_enabled = true;
        public static bool is_dragging = false;

        public static UIRoot root { get { Setup(); return _root; } }
        public static Camera camera { get { Setup(); return _camera; } }
        public static GameObject top_layer { get { Setup(); return _top_layer; } }
        public static GameObject location_layer { get { Setup(); return _location_layer; } }

        /// <summary>
        /// Full-screen background kept just below the topmost exclusive window; a tap on it closes
        /// the topmost floater.
        /// </summary>
        public static GameObject exclusive_bg { get { Setup(); return _exclusive_bg; } }

        /// <summary>
        /// Panel depth of the topmost window.
        /// </summary>
        public static int depth_counter { get { Setup(); return _depth_counter; } }

        /// <summary>
        /// pixelSizeAdjustment turns screen pixels into UI units, and this is its reciprocal, e.g.
        /// an adjustment of 0.5 gives 2.
        /// </summary>
        public static float scale_factor { get { return 1.0f / root.pixelSizeAdjustment; } }

        static void Setup()
        {
            // Once the root object is destroyed, the next call rebuilds it and clears the windows,
            // the atlases, the depth counter and the input flags.
            if (_root != null)
                return;

            windows.Clear();
            atlases.Clear();
            _depth_counter = INITIAL_DEPTH;
            input_enabled = true;
            is_dragging = false;

            var go = new GameObject("ui_root");
            _root = go.AddComponent<UIRoot>();

            var cam = new GameObject("camera");
            cam.transform.parent = go.transform;
            _camera = cam.AddComponent<Camera>();
            _camera.orthographic = true;
            _camera.orthographicSize = 1.0f;
            cam.AddComponent<UICamera>();

            // Depth 9 keeps the location layer below every window, since window depths start above
            // 10.
            _location_layer = MakeLayer("location_layer", INITIAL_DEPTH - 1);
            _top_layer = MakeLayer("top_layer", 0);

            // A full-screen sprite of half-transparent black with a collider so it catches taps;
            // it stays inactive until an exclusive window is open.
            _exclusive_bg = MakeLayer("exclusive_bg", 0);
            var bg = _exclusive_bg.AddComponent<UISprite>();
            bg.width = FullWidth();
            bg.height = FullHeight();
            bg.color = new Color(0, 0, 0, 0.5f);
            _exclusive_bg.AddComponent<BoxCollider>();
            UIEventListener.Get(_exclusive_bg).onClick += OnExclusiveBgClick;
            _exclusive_bg.SetActive(false);

            // The UI's own layer: the world camera's rays pass through it.
            go.SetLayerRecursively(LayerMask.NameToLayer("UI"));

            // Registers the two item info window types so that FindItemInfo and CloseItemInfo
            // recognise them.
            RegularItemInfoUI.Register();
            AbilityItemInfoUI.Register();
        }

        static GameObject MakeLayer(string name, int depth)
        {
            var go = new GameObject(name);
            go.transform.parent = _root.transform;
            go.AddComponent<UIPanel>().depth = depth;
            return go;
        }

        static void OnExclusiveBgClick(GameObject go)
        {
            // Walks from the newest window down and closes only the topmost floater, one per tap.
            var list = Alive();
            for (int i = list.Count - 1; i >= 0; i--) {
                if (list[i].floater) {
                    Close(list[i]);
                    return;
                }
            }
        }

        static string[] GetPrefabs(Type t)
        {
            // FlattenHierarchy lets a PREFABS field declared on a base class count; a type without
            // one fails the Verify with its name.
            FieldInfo f = t.GetField("PREFABS", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            Error.Verify(f != null, "{0} has no PREFABS", t.Name);
            return (string[])f.GetValue(null);
        }

        static List<UIWindowBase> Alive()
        {
            // Unity's overloaded == makes destroyed windows compare equal to null, so this drops
            // windows whose objects went away without Close.
            windows.RemoveAll(w => w == null);
            return windows;
        }

        public static T Open<T>(UIWindowInitializer<T> init = null) where T : UIWindowBase
        {
            // The typed initializer is wrapped so the untyped Open can call it, and a null init
            // becomes a no-op.
            return (T)Open(typeof(T), wnd => { if (init != null) init((T)wnd); });
        }

        /// <summary>
        /// Open reads the prefab synchronously, so a window whose prefab is already loaded opens
        /// the same way.
        /// </summary>
        public static T OpenLoaded<T>() where T : UIWindowBase
        {
            return Open<T>();
        }

        public static UIWindowBase OpenByPrefab(string prefab)
        {
            foreach (Type t in typeof(UIWindowBase).Assembly.GetTypes()) {
                if (!t.IsSubclassOf(typeof(UIWindowBase)) || t.IsAbstract || t.ContainsGenericParameters)
                    continue;
                // Unlike GetPrefabs, DeclaredOnly skips inherited fields, so only a type that
                // declares its own PREFABS can match; the first match found wins.
                FieldInfo f = t.GetField("PREFABS", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (f == null)
                    continue;
                var prefabs = (string[])f.GetValue(null);
                if (prefabs.Length > 0 && prefabs[0] == prefab)
                    return Open(t, null);
            }
            Log.Error("No window with prefab " + prefab);
            return null;
        }

        static UIWindowBase Open(Type t, Action<UIWindowBase> init)
        {
            Setup();

            // A window that allows no second instance is replaced: the open one closes first.
            var same = Alive().FindAll(w => w.GetType() == t && !w.MULTUPLE_INSTANCES_ALLOWED);
            // The check compares exact types, so subclass windows stay open; FindAll returns a
            // separate list because Close edits windows.
            for (int i = 0; i < same.Count; i++)
                Close(same[i]);

            string[] prefabs = GetPrefabs(t);
            // Only the first prefab is loaded, but the whole array is stored on the window.
            var tpl = Resources.Load(prefabs[0]) as GameObject;
            Error.Verify(tpl != null, "No window prefab {0}", prefabs[0]);

            var go = UnityEngine.Object.Instantiate(tpl) as GameObject;
            go.name = prefabs[0];
            // ChangeParent keeps the prefab's scale and moves it onto the root's layer, after
            // which position and scale are reset.
            ChangeParent(go, _root.gameObject);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);

            // A window component already on the prefab is reused; otherwise one is added.
            var wnd = go.GetComponent(t) as UIWindowBase;
            if (wnd == null)
                wnd = go.AddComponent(t) as UIWindowBase;
            wnd.prefabs = prefabs;
            wnd.prefab = prefabs[0];

            // Group closing runs before the new window joins the list, so it never closes itself.
            if (wnd.instance_group != UIInstanceGroup.NONE) {
                var same_group = Alive().FindAll(w => w.instance_group == wnd.instance_group);
                for (int i = 0; i < same_group.Count; i++)
                    Close(same_group[i]);
            }

            // Example: with windows at 20 and 30 open, the next gets 40, and its panel is set to
            // 40, added first if the prefab had none.
            _depth_counter += DEPTH_STEP;
            wnd.depth = _depth_counter;
            var panel = go.GetComponent<UIPanel>();
            if (panel == null)
                panel = go.AddComponent<UIPanel>();
            panel.depth = _depth_counter;

            windows.Add(wnd);

            if (init != null)
                init(wnd);

            // Exclusivity is not refreshed here; it is set later through MarkExclusive, which
            // refreshes it.
            RefreshMainHud();
            return wnd;
        }

        public static T Find<T>() where T : UIWindowBase
        {
            var list = Alive();
            // Searches newest first, so the topmost window of T or a subclass of T is returned.
            for (int i = list.Count - 1; i >= 0; i--) {
                var w = list[i] as T;
                if (w != null && !w.released)
                    return w;
            }
            return null;
        }

        public static UIWindowBase Find(string prefab)
        {
            var list = Alive();
            for (int i = list.Count - 1; i >= 0; i--) {
                if (list[i].prefab == prefab && !list[i].released)
                    return list[i];
            }
            return null;
        }

        /// <summary>
        /// The open window of type T, opened first if there is none.
        /// </summary>
        public static T Get<T>() where T : UIWindowBase
        {
            T wnd = Find<T>();
            return wnd != null ? wnd : Open<T>();
        }

        public static void Toggle<T>() where T : UIWindowBase
        {
            T wnd = Find<T>();
            if (wnd != null)
                Close(wnd);
            else
                Open<T>();
        }

        /// <summary>
        /// Releases the window (OnRelease, then OnClosed) and destroys its object. Closing a
        /// window twice does nothing.
        /// </summary>
        public static void Close(UIWindowBase wnd)
        {
            // released is set before anything else, so a Close that reaches this window again
            // while this one runs returns at once.
            if (wnd == null || wnd.released)
                return;
            wnd.released = true;
            windows.Remove(wnd);
            // The finally block still hides and destroys the object and refreshes depth,
            // background and HUD when OnRelease throws; the exception then carries on.
            try {
                wnd.OnRelease();
            } finally {
                // Destroy waits for the frame's end: a released window gets no more Update.
                wnd.gameObject.SetActive(false);
                UnityEngine.Object.Destroy(wnd.gameObject);

                // The counter falls back to the highest depth left, or 10 with none, e.g. closing
                // the 40 window over 20 and 30 leaves 30.
                int top = INITIAL_DEPTH;
                for (int i = 0; i < Alive().Count; i++)
                    top = Math.Max(top, windows[i].depth);
                _depth_counter = top;
                RefreshExclusive();
                RefreshMainHud();
            }
        }

        public static void Close<T>() where T : UIWindowBase
        {
            // is T matches subclasses too, unlike the exact-type check in Open.
            var list = Alive().FindAll(w => w is T);
            for (int i = 0; i < list.Count; i++)
                Close(list[i]);
        }

        public static void MarkExclusive(UIWindowBase wnd)
        {
            wnd.exclusive = true;
            RefreshExclusive();
        }

        public static void MarkAsFloater(UIWindowBase wnd)
        {
            wnd.floater = true;
        }

        public static void CloseFloaters()
        {
            var list = Alive().FindAll(w => w.floater);
            for (int i = 0; i < list.Count; i++)
                Close(list[i]);
        }

        static void RefreshExclusive()
        {
            if (_exclusive_bg == null)
                return;
            var bg_panel = _exclusive_bg.GetComponent<UIPanel>();
            // The newest exclusive window decides: the background goes one depth below it, e.g. 29
            // under a window at 30; with none it is hidden and reset to 0.
            for (int i = Alive().Count - 1; i >= 0; i--) {
                if (!windows[i].exclusive)
                    continue;
                bg_panel.depth = windows[i].depth - 1;
                _exclusive_bg.SetActive(true);
                return;
            }
            bg_panel.depth = 0;
            _exclusive_bg.SetActive(false);
        }

        /// <summary>
        /// MainUI is hidden while a window that overlaps the main HUD is open.
        /// </summary>
        static void RefreshMainHud()
        {
            MainUI main = Find<MainUI>();
            if (main == null)
                return;
            // Any open window flagged overlaps_main_hud hides MainUI, and closing the last such
            // window shows it again.
            bool overlapped = Alive().Exists(w => w.overlaps_main_hud && !w.released);
            main.gameObject.SetActive(!overlapped);
        }

        public static void HandleLanguageChange()
        {
            // A copy is walked, so a handler that opens or closes windows does not change the
            // loop.
            var list = new List<UIWindowBase>(Alive());
            for (int i = 0; i < list.Count; i++)
                list[i].HandleLanguageChange();
        }

        public static void ShowOptions(GameObject unused)
        {
            Open<OptionsUI>();
        }

        public static ErrorMessageUI ShowError(string title, string text, string ok_title = null,
                UIEventListener.VoidDelegate on_ok = null, bool show_close = false)
        {
            return Open<ErrorMessageUI>(wnd => {
                wnd.title = title;
                wnd.text = text;
                wnd.ok_title = ok_title;
                wnd.onOk = on_ok;
                wnd.show_close = show_close;
            });
        }

        /// <summary>
        /// destroy_all closes the choice dialogs already open before this one is shown.
        /// </summary>
        public static ChoiceUI ShowChoice(string info, string action_title, UIEventListener.VoidDelegate on_action,
                string cancel_title, UIEventListener.VoidDelegate on_cancel = null, bool destroy_all = false,
                bool can_close = false)
        {
            // Open ChoiceUI windows close before the new one opens; otherwise Open's own instance
            // rules decide whether earlier ones stay.
            if (destroy_all)
                Close<ChoiceUI>();
            return Open<ChoiceUI>(wnd => {
                wnd.info = info;
                wnd.action_title = action_title;
                wnd.on_action = on_action;
                wnd.cancel_title = cancel_title;
                wnd.on_cancel = on_cancel;
                wnd.can_close = can_close;
            });
        }

        /// <summary>
        /// Item info window types; FindItemInfo and CloseItemInfo look for these.
        /// </summary>
        public static void Register<T>() where T : ItemInfoUI
        {
            // Each type is stored once, however often Register is called.
            if (!item_info_types.Contains(typeof(T)))
                item_info_types.Add(typeof(T));
        }

        public static ItemInfoUI FindItemInfo()
        {
            var list = Alive();
            for (int i = list.Count - 1; i >= 0; i--) {
                // Only the exact registered types match, not their subclasses.
                if (item_info_types.Contains(list[i].GetType()) && !list[i].released)
                    return (ItemInfoUI)list[i];
            }
            return null;
        }

        public static void CloseItemInfo()
        {
            var list = Alive().FindAll(w => item_info_types.Contains(w.GetType()));
            for (int i = 0; i < list.Count; i++)
                Close(list[i]);
        }

        public static void ChangeParent(GameObject go, GameObject parent)
        {
            // Scale is restored after reparenting because setting transform.parent keeps world
            // scale and so changes localScale.
            Vector3 scale = go.transform.localScale;
            go.transform.parent = parent.transform;
            go.transform.localScale = scale;
            go.SetLayerRecursively(parent.layer);
        }

        /// <summary>
        /// Puts go's panel above every window opened so far.
        /// </summary>
        public static void PushForward(GameObject go)
        {
            // One above the current counter, so a window opened later, at the counter plus 10,
            // still covers it.
            go.AddComponentOnce<UIPanel>().depth = _depth_counter + 1;
        }

        public static void SetAlpha(GameObject go, float alpha)
        {
            // A widget's alpha takes precedence; a panel's is used only when there is no widget,
            // and with neither nothing happens.
            var widget = go.GetComponent<UIWidget>();
            if (widget != null) {
                widget.alpha = alpha;
                return;
            }
            var panel = go.GetComponent<UIPanel>();
            if (panel != null)
                panel.alpha = alpha;
        }

        static UIAtlas FindAtlas(string name)
        {
            UIAtlasRef aref;
            if (!atlases.TryGetValue(name, out aref)) {
                aref = new UIAtlasRef();
                // An empty name loads nothing and is cached as a null atlas.
                var go = string.IsNullOrEmpty(name) ? null : Resources.Load(name) as GameObject;
                aref.atlas = go != null ? go.GetComponent<UIAtlas>() : null;
                atlases.Add(name, aref);
            }
            aref.refs++;
            return aref.atlas;
        }

        /// <summary>
        /// Sets the sprite of go's UISprite, switching to the icon's atlas when it can be loaded.
        /// </summary>
        public static void SetAtlasIcon(GameObject go, ConfAtlasItem icon)
        {
            var sprite = go.GetComponent<UISprite>();
            UIAtlas atlas = FindAtlas(icon.atlas);
            // When the atlas can't be loaded, the sprite keeps its current atlas and only the
            // sprite name changes.
            if (atlas != null)
                sprite.atlas = atlas;
            sprite.spriteName = icon.sprite;
        }

        public static ConfAtlasItem ResolveStockIcon(ProtoStock stock, int level)
        {
            var item = stock as ProtoItem;
            // Items get an icon chosen by level; any other stock uses its single icon.
            return item != null ? item.GetLevelIcon(level) : stock.icon;
        }

        public static EnumItemQuality GetQuality(ProtoStock stock)
        {
            var item = stock as ProtoItem;
            return item != null ? item.quality : EnumItemQuality.COMMON;
        }

        /// <summary>
        /// The slot background for a quality, e.g. RARE gives "item_bg_rare" ("item_bg_rare_small").
        /// </summary>
        public static ConfAtlasItem GetItemIconAtlas(EnumItemQuality quality, bool small)
        {
            var icon = new ConfAtlasItem();
            icon.atlas = "item_icons_Atlas";
            icon.sprite = "item_bg_" + quality.ToString().ToLowerInvariant() + (small ? "_small" : string.Empty);
            return icon;
        }

        public static int FullWidth()
        {
            // Screen pixels times pixelSizeAdjustment, rounded: 1920 pixels at 0.5 gives 960 UI
            // units.
            return Mathf.RoundToInt(Screen.width * root.pixelSizeAdjustment);
        }

        public static int FullHeight()
        {
            return Mathf.RoundToInt(Screen.height * root.pixelSizeAdjustment);
        }

        /// <summary>
        /// A screen distance in pixels as UI units, less margin.
        /// </summary>
        public static float MakeRestrictionCoord(float screen_coord, float margin)
        {
            // Example: 100 pixels at an adjustment of 2 with a margin of 20 gives 180.
            return screen_coord * root.pixelSizeAdjustment - margin;
        }

        public static float GetMeshRendererZ()
        {
            return MESH_RENDERER_Z;
        }

        /// <summary>
        /// The point of the ground under a UI position, seen through the world camera.
        /// </summary>
        public static Vector3 GetGroundPosition(Vector3 ui_pos)
        {
            Vector3 screen = camera.WorldToScreenPoint(ui_pos);
            Ray ray = G.self.wcamera.camera.ScreenPointToRay(screen);
            float dist;
            // When the ray misses the ground plane, for instance when it runs parallel to it, the
            // ray's origin is returned.
            if (G.GROUND_PLANE.Raycast(ray, out dist))
                return ray.GetPoint(dist);
            return ray.origin;
        }

        /// <summary>
        /// A point in the world in front of the world camera, under a UI position.
        /// </summary>
        public static Vector3 GetWorldPosition(Vector3 ui_pos)
        {
            Vector3 screen = camera.WorldToScreenPoint(ui_pos);
            // The world point is taken 10 units in front of the world camera.
            screen.z = 10.0f;
            return G.self.wcamera.camera.ScreenToWorldPoint(screen);
        }

        public static Vector3 GetTouchPosition()
        {
            return Input.mousePosition;
        }

        public static bool IsTouchBegan()
        {
            return Input.GetMouseButtonDown(0);
        }

        public static bool IsTouchMoved()
        {
            // The button is held but was not pressed this frame; in all four touch checks the left
            // mouse button stands in for a touch.
            return Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0);
        }

        public static bool IsTouchEnded()
        {
            return Input.GetMouseButtonUp(0);
        }
    }
}
