/*
 * Manages a row of tabs, each with an active and an inactive visual and a content value of type T.
 * MakeTab wires a tab object as a button and caches its visuals through SetTitle. ActivateTab runs
 * the optional prepare callback, then, for every tab, toggles the visuals, restarts the tweens and
 * calls the filler with whether that tab is the active one. active_tab is updated only after the
 * loop, so GetActiveContent called inside the filler still returns the previous tab's content.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game {

public class TabMgr<T> {
	public class Tab {
		public GameObject tab;
		public GameObject active;
		public GameObject inactive;
		public T content;
	}

	public delegate void TabFiller(Tab tab, bool tab_is_active);

	private UIWindowBase root;
	private TabFiller fill;
	private System.Action prepare;
	private GameObject c;
	private List<Tab> tabs = new List<Tab>();

	public int active_tab { get; private set; }

	public int Count { get { return tabs.Count; } }

	public TabMgr(UIWindowBase root, GameObject wnd_content, TabFiller OnFill, System.Action BeforeActivate = null) {
		this.root = root;
		fill = OnFill;
		prepare = BeforeActivate;
		c = wnd_content;
	}

	public Tab MakeTab(string tab_name, string title, T content) {
		var t = new Tab();
		t.tab = c.GetChild(tab_name);
		t.tab.SetActive(true);
		SetTitle(t, title);
		t.content = content;
		root.MakeButton(t.tab, ActivateTab);
		tabs.Add(t);
		return t;
	}

	public T GetContent(int idx) {
		return tabs[idx].content;
	}

	public void SetContent(int idx, T o) {
		tabs[idx].content = o;
	}

	/// <summary>
	/// Caches the active and inactive children, which ActivateTab needs, so each tab must pass
	/// through here before activation.
	/// </summary>
	public void SetTitle(Tab tab, string title) {
		tab.active = tab.tab.GetChild("active_tab");
		tab.active.GetChild("txt_active").SetText(title);
		tab.inactive = tab.tab.GetChild("disactive_tab");
		tab.inactive.GetChild("txt_disactive").SetText(title);
	}

	public void SetTitle(int idx, string title) {
		SetTitle(tabs[idx], title);
	}

	public T GetActiveContent() {
		return tabs[active_tab].content;
	}

	public void ActivateTab(int idx) {
		if (prepare != null) {
			prepare();
		}
		for (int i=0; i<tabs.Count; ++i) {
			bool is_active = (idx == i);
			var t = tabs[i];
			t.active.SetActive(is_active);
			t.inactive.SetActive(!is_active);
			ActivateTweens(t.tab, is_active);
			fill(t, is_active);
		}
		active_tab = idx;
	}

	/// <summary>
	/// Tab button clicks map back to an index by matching the clicked object against each tab.
	/// </summary>
	void ActivateTab(GameObject tab) {
		for (int i=0; i<tabs.Count; ++i) {
			if (tabs[i].tab == tab) {
				ActivateTab(i);
				break;
			}
		}
	}

	/// <summary>
	/// Tweens on objects named with tutorial_arrow are left untouched; the others are reset, set to
	/// play once, and played forward only on the active tab.
	/// </summary>
	void ActivateTweens(GameObject go, bool flag) {
		Extensions.ForeachComponentR<UITweener>(go, comp => {
			if (comp.gameObject.name.Contains("tutorial_arrow")) {
				return;
			}
			var tw = comp as UITweener;
			tw.ResetToBeginning();
			tw.enabled = flag;
			tw.style = UITweener.Style.Once;
			if (flag) {
				tw.PlayForward();
			}
		});
	}
}

} // ns
