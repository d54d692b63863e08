using System;
using UnityEngine;

namespace game
{
    /// <summary>
    /// Base of every window. UI.Open instantiates the window's first PREFABS entry and adds the
    /// window component to it; UI.Close calls OnRelease and destroys the object. Widgets are
    /// reached by path below the window's object.
    /// </summary>
    public class UIWindowBase : MonoBehaviour
    {
        /// <summary>
        /// The PREFABS entries the window was opened from; prefab is the instantiated one.
        /// </summary>
        public string[] prefabs;
        public string prefab;

        /// <summary>
        /// Panel depth UI.Open gave the window; the window may raise its panel above it.
        /// </summary>
        public int depth;
        public bool exclusive;
        public bool floater;
        public bool released;

        /// <summary>
        /// Set by windows that cover the main HUD; UI hides MainUI while one of them is open.
        /// </summary>
        public bool overlaps_main_hud;

        /// <summary>
        /// Called once, when the window is released.
        /// </summary>
        public Action OnClosed;

        public virtual bool MULTUPLE_INSTANCES_ALLOWED { get { return false; } }

        /// <summary>
        /// Windows of one group other than NONE replace each other: opening one closes the others.
        /// </summary>
        public virtual UIInstanceGroup instance_group { get { return UIInstanceGroup.NONE; } }

        public virtual void OnRelease()
        {
            if (OnClosed != null) {
                Action cb = OnClosed;
                OnClosed = null;
                cb();
            }
        }

        public virtual void HandleLanguageChange()
        {
        }

        public virtual void OnGamePaused()
        {
        }

        void OnApplicationPause(bool paused)
        {
            if (paused)
                OnGamePaused();
        }

        public GameObject FindChild(string path)
        {
            Transform t = transform.Find(path);
            return t != null ? t.gameObject : null;
        }

        public GameObject GetChild(string path)
        {
            GameObject go = FindChild(path);
            if (go == null)
                Log.Error(string.Format("{0}: no child '{1}'", name, path));
            return go;
        }

        /// <summary>
        /// First object named name anywhere below the window, depth first.
        /// </summary>
        public GameObject GetChildRecursive(string name)
        {
            return FindRecursive(transform, name);
        }

        static GameObject FindRecursive(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++) {
                Transform c = t.GetChild(i);
                if (c.name == name)
                    return c.gameObject;
                GameObject found = FindRecursive(c, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        public GameObject MakeButton(GameObject go, UIEventListener.VoidDelegate on_click)
        {
            UIEventListener.Get(go).onClick = on_click;
            return go;
        }

        public GameObject MakeButton(string path, UIEventListener.VoidDelegate on_click)
        {
            return MakeButton(GetChild(path), on_click);
        }

        public GameObject MakeButton(string path, UIEventListener.VoidDelegate on_click, GameObject parent)
        {
            return MakeButton(parent.GetChild(path), on_click);
        }

        public void CloseSelf(GameObject unused = null)
        {
            UI.Close(this);
        }

        /// <summary>
        /// A copy of tpl under the same parent, with the same name and local placement.
        /// </summary>
        public static GameObject CloneTpl(GameObject tpl)
        {
            GameObject go = UnityEngine.Object.Instantiate(tpl) as GameObject;
            go.name = tpl.name;
            go.transform.parent = tpl.transform.parent;
            go.transform.localPosition = tpl.transform.localPosition;
            go.transform.localRotation = tpl.transform.localRotation;
            go.transform.localScale = tpl.transform.localScale;
            return go;
        }

        public void SetText(string path, string text)
        {
            GetChild(path).SetText(text);
        }

        public void SetAtlasIcon(GameObject go, ConfAtlasItem icon)
        {
            UI.SetAtlasIcon(go, icon);
        }

        public void SetItemIcon(GameObject go, ProtoStock stock, int level)
        {
            UI.SetAtlasIcon(go, UI.ResolveStockIcon(stock, level));
        }

        /// <summary>
        /// Fills an item slot: the sprite "icon/icon" (or "icon" itself), the quality frame
        /// "icon/background", "txt_amount" (shown above one) and, with show_rating, "txt_rating". An
        /// empty item hides the icon and the amount.
        /// </summary>
        public void FillItemInfo(GameObject slot, InventoryItem item, bool show_rating = false)
        {
            bool valid = item.IsValid();
            SetIcon(slot, valid ? item.GetIcon() : null, valid ? UI.GetQuality(item.stock) : EnumItemQuality.COMMON);
            SetAmount(slot, valid ? (uint)item.amount : 0);

            GameObject rating = slot.FindChild("txt_rating");
            if (rating != null) {
                bool show = show_rating && valid && item.proto != null;
                rating.SetActive(show);
                if (show)
                    rating.SetText(ItemUpgrades.GetRating(item).ToString());
            }
        }

        public void FillStockInfo(GameObject slot, ProtoStock stock, uint amount)
        {
            SetIcon(slot, stock != null ? UI.ResolveStockIcon(stock, 0) : null, UI.GetQuality(stock));
            SetAmount(slot, amount);
            GameObject rating = slot.FindChild("txt_rating");
            if (rating != null)
                rating.SetActive(false);
        }

        static void SetIcon(GameObject slot, ConfAtlasItem icon, EnumItemQuality quality)
        {
            Transform t = slot.transform.Find("icon");
            if (t == null)
                return;
            t.gameObject.SetActive(icon != null);
            if (icon == null)
                return;
            Transform sprite = t.Find("icon");
            UI.SetAtlasIcon(sprite != null ? sprite.gameObject : t.gameObject, icon);
            Transform bgr = t.Find("background");
            if (bgr != null)
                UI.SetAtlasIcon(bgr.gameObject, UI.GetItemIconAtlas(quality, false));
        }

        static void SetAmount(GameObject slot, uint amount)
        {
            GameObject txt = slot.FindChild("txt_amount");
            if (txt == null)
                return;
            txt.SetActive(amount > 1);
            if (amount > 1)
                txt.SetText(amount.ToString());
        }

        public void MakeAbilityFrame(GameObject frame, ProtoGem proto)
        {
            frame.GetComponent<UISprite>().spriteName = AbilityBorderName(proto.quality);
        }

        /// <summary>
        /// Example: RARE gives "ability_icon_frame_rare"; "ability_icon_frame" is the empty slot.
        /// </summary>
        public static string AbilityBorderName(EnumItemQuality quality)
        {
            return "ability_icon_frame_" + quality.ToString().ToLowerInvariant();
        }

        public void ItemSoundInteraction(InventoryItem item)
        {
            Sound.Event(item.proto is ProtoGem ? "interact_gem" : "interact_item");
        }

        /// <summary>
        /// Example: 12.4 gives "+12", -3 gives "-3".
        /// </summary>
        public string FormatItemDiff(ProtoStock stock, float score)
        {
            int v = Mathf.RoundToInt(score);
            return v > 0 ? "+" + v : v.ToString();
        }

        /// <summary>
        /// Anchors every side of go's widget to the UI root, so it follows the screen size.
        /// </summary>
        public void BindAnchorsToUIRoot(GameObject go)
        {
            UIWidget w = go.GetComponent<UIWidget>();
            w.topAnchor.target = UI.root.transform;
            w.bottomAnchor.target = UI.root.transform;
            w.leftAnchor.target = UI.root.transform;
            w.rightAnchor.target = UI.root.transform;
            w.ResetAnchors();
        }
    }
}
