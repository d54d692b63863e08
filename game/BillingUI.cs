using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class BillingGemsUI : UIWindow<BillingGemsUI>
	{
		public static readonly string[] PREFABS = {
			"buy_gems_window",
			"buy_gems_window_Atlas",
		};

		UILabel name;
		public int billing_group_idx;
		ConfBillingGroup billing;

		void SetPrice(GameObject go, ConfBillingItem bi)
		{
			string price = Billing.GetLocalPrice(bi.id);
			go.GetComponent<UILabel>().text = price;
		}

		void Start()
		{
			UI.MarkAsFloater(this);
			UI.MarkExclusive(this);

			Billing.CheckPending(!Billing.UserCurrencyIsValid());

			UIEventListener.Get(GetChild("close_btn")).onClick += this.OnClose;
			billing = Billing.GetConfig().groups[billing_group_idx];

			GetChild("window/txt_title").GetComponent<UILabel>().text = billing.title;

			if(Billing.UserCurrencyIsValid())
			{
				Fill();
			}
			else
			{
				StartCoroutine(WaitForRefresh());
			}
		}
		
		IEnumerator WaitForRefresh ()
		{
			NStats.Event("common/wait_for_currency_in_bank_ui/start", 1);
			
			GetChild("window").SetActive(false);
			GetChild("loading").SetActive(true);

			while (!Billing.UserCurrencyIsValid())
				yield return null;
			
			GetChild("window").SetActive(true);
			GetChild("loading").SetActive(false);

			NStats.Event("common/wait_for_currency_in_bank_ui/done", 1);
			Fill();
		}

		void Fill()
		{
			billing = Billing.GetConfig().groups[billing_group_idx];
			GameObject tpl_item = GetChild("window/scroll_view/grid/item");
			
			// Get normal size of item (without offer)
			tpl_item.FindChild("offer_label").SetActive(false);
			Bounds res_0 = NGUIMath.CalculateRelativeWidgetBounds(tpl_item.transform);

			// Get size of item (with offer)
			tpl_item.FindChild("offer_label").SetActive(true);
			Bounds res_actual = NGUIMath.CalculateRelativeWidgetBounds(tpl_item.transform);

			int j = 0;
			for (int i = 0; i < billing.items.Count; i++)
			{
				ConfBillingItem bi = billing.items[i];
				float mlt = bi.GetMultiplier();

				if (bi.best == 1)
				{
					GetChild("window/buy_btn/txt_buy").GetComponent<UILabel>().text = L.T("Buy");
					MakeBuyBtn(GetChild("window/buy_btn"), i);
					MakeBuyBtn(GetChild("window/bgr"), i);
					GetChild("window/txt_name").GetComponent<UILabel>().text = MakeItemTitle(bi);
					GetChild("window/txt_label_50").GetComponent<UILabel>().text = bi.profit_percent + "%";
					GetChild("window/txt_label_more").GetComponent<UILabel>().text = L.T("more /note get 40% more");
					GetChild("window/txt_description").GetComponent<UILabel>().text = L.T("Recommended");
					SetPrice(GetChild("window/txt_price"), bi);

					if (mlt > 1)
					{
						FillOfferSlot(GetChild("window"), bi);
					}

					SetAtlasIcon(GetChild("window/icon"), bi.icon_no_bg);
				}
				else if (bi.best == 2)
				{
					GetChild("window/get_free_bgr/buy_btn/txt_buy").GetComponent<UILabel>().text = L.T("Buy");
					GetChild("window/get_free_bgr/txt_name").GetComponent<UILabel>().text = MakeItemTitle(bi);
					SetPrice(GetChild("window/get_free_bgr/txt_price"), bi);
					GetChild("window/get_free_bgr/txt_label").GetComponent<UILabel>().text = L.T("Popular");
					MakeBuyBtn(GetChild("window/get_free_bgr/buy_btn"), i);
					MakeBuyBtn(GetChild("window/get_free_bgr"), i);

					if (mlt > 1)
					{
						FillOfferSlot(GetChild("window/get_free_bgr"), bi);
					}

					SetAtlasIcon(GetChild("window/get_free_icon"), bi.icon_no_bg);
				}
				else
				{
					// place item
					Vector3 pos = new Vector3(j*(res_actual.size.x + 4), 0, 0);
					
					GameObject item = UIWindowBase.CloneTpl(tpl_item);
					
					item.transform.localPosition += pos;
					GameObject itb = item.GetChild("item_bgr");
					
					SetAtlasIcon(itb, bi.icon);
					item.GetChild("item_buy_bgr/txt_item_buy").GetComponent<UILabel>().text = L.T("Buy");
					MakeBuyBtn(item.GetChild("item_buy_bgr"), i);
					MakeBuyBtn(item, i);
					item.GetChild("txt_item_name").GetComponent<UILabel>().text = MakeItemTitle(bi);				
					SetPrice(item.GetChild("txt_item_price"), bi);
					
					if (mlt > 1)
					{
						FillOfferSlot(item, bi);
						item.GetChild("item_label").SetActive(false);
						item.GetChild("txt_label_50").SetActive(false);
					}
					else
					{
						if (bi.profit_percent > 0)
						{
							item.GetChild("offer_label").SetActive(false);
							item.GetChild("txt_label_50").GetComponent<UILabel>().text = "+" + bi.profit_percent + "%";
						}
						else
						{
							item.GetChild("offer_label").SetActive(false);
							item.GetChild("item_label").SetActive(false);
							item.GetChild("txt_label_50").SetActive(false);
						}
					}
					
					j++;
				}
			}

			// Fix anchor-side and position if we have less than 4 items
			if (j <= 3)
			{
				UIScrollView scrollView = GetChild("window/scroll_view").GetComponent<UIScrollView>();

				// Fix anchor-side
				scrollView.contentPivot = UIWidget.Pivot.Center;
				scrollView.ResetPosition();

				// Disable further scrolling
				scrollView.enabled = false;

				// Fix position
				Vector3 localPosition = scrollView.transform.localPosition;
				float delta = (0.5f * (res_actual.size.x - res_0.size.x));
				localPosition.x -= delta;
				scrollView.transform.localPosition = localPosition;
			}

			tpl_item.SetActive(false);

			NStats.Event("uiopen/bank", 1);
#if !UNITY_WP8
			GAStats.OpenGameBillWindow();
#endif
        }

		public static void FillOfferSlot (GameObject slot, ConfBillingItem bi)
		{
			GameObject label = slot.FindChild("offer_label");
			if (label != null)
			{
				label.SetActive(true);

				GameObject name_obj = label.FindChild("txt_offer");
				if (name_obj != null)
					name_obj.SetText(L.T("Offer"));
			}

			slot.GetChild("cross_label").SetActive(true);
			GameObject name_cross = slot.GetChild("txt_old_name");
			name_cross.SetActive(true);
			name_cross.SetText(bi.title);
		}

		void MakeBuyBtn(GameObject buy_btn, int idx)
		{
			IdRef idr = buy_btn.AddComponent<IdRef>();
			idr.id = (uint)idx;
			UIEventListener.Get(buy_btn).onClick += this.OnBuy;
		}

		void OnBuy(GameObject go)
		{
			IdRef id = go.GetComponent<IdRef>();

			if (!id || id.id > billing.items.Count)
				return;

			ConfBillingItem bi = billing.items[(int)id.id];
			StartCoroutine(DoBuy(bi));
		}

		public static IEnumerator DoBuy (ConfBillingItem bi)
		{
			yield return G.self.StartCoroutine(Billing.Buy(bi.id));

			G.self.TrySaveLocal();
		}

		/// <summary>
		/// Billing's outcome reaches the player here (Billing.Init subscribes both): a verified purchase
		/// credits its reward and shows BillingSuccessUI; an error shows ErrorMessageUI and credits nothing.
		/// </summary>
		public static void OnBillingSuccess(string sku, string order_id, ConfBillingItem bi)
		{
			for (int i = 0; i < bi.reward.Count; i++)
				Economics.Reward(EnumEventContext.GOLD_REWARD, bi.reward[i].proto_id, bi.reward[i].amount);
			UI.Open<BillingSuccessUI>(ui => { ui.bi = bi; ui.multiplier = bi.GetMultiplier(); });
		}

		public static void OnBillingError(int error)
		{
			string text = error == Billing.ERR_INET || error == Billing.ERR_PENDING
				? L.T("Couldn't connect to server. Check network connection and try again.")
				: L.T("The purchase was not completed.");
			UI.Open<ErrorMessageUI>(ui => { ui.title = L.T("Error"); ui.text = text; });
		}

		void OnClose(GameObject go)
		{
			UI.Close(this);
		}

		static public string MakeItemTitle(ConfBillingItem bi, float force_multiplier = 0)
		{
			string str = bi.title;

			float mlt = force_multiplier > 0 ? force_multiplier : bi.GetMultiplier();
			if (mlt <= 1)
				return str;

			int npos = str.IndexOf(" ");
			if (npos < 0) 
				npos = str.IndexOf("\u00A0");
			
			if (npos < 0)
				return str;
			
			string part_0 = str.Substring(0, npos);
			part_0 = part_0.Replace("'", string.Empty);
			part_0 = part_0.Replace("\"", string.Empty);
			
			float val = 0;
			
			if (!float.TryParse(part_0, out val))
				return str;
			
			uint nval = (uint)Mathf.Ceil(val * mlt);
			return nval.ToString() + str.Substring(npos);
		}
	}

	public class ErrorMessageUI : UIWindow<ErrorMessageUI>
	{
		public static readonly string[] PREFABS = {
			"buy_gems_failed",
		};

		public string title;
		public string text;
		public string ok_title;
		public UIEventListener.VoidDelegate onOk;
		public bool show_close = true;

		void Start()
		{
			if (show_close)
			{
				UI.MarkAsFloater(this);
			}

			UI.MarkExclusive(this);

			GetComponent<UIPanel>().depth = UI.depth_counter + 1000;

			GetChild("txt_title").GetComponent<UILabel>().text = title;
			GetChild("txt_description").GetComponent<UILabel>().text = text;

			if (show_close)
			{
				GetChild("close_btn").SetActive(true);
				MakeButton("close_btn", CloseSelf);
			}
			else
			{
				GetChild("close_btn").SetActive(false);
			}

			if (!string.IsNullOrEmpty(ok_title))
			{
				GetChild("txt_ok_btn").GetComponent<UILabel>().text = ok_title;
			}
			else
			{
				GetChild("txt_ok_btn").GetComponent<UILabel>().text = L.T("Ok");
			}
			MakeButton("ok_btn", OnOK);
		}

		void OnOK(GameObject wnd)
		{
			if (onOk != null)
				onOk(wnd);
			CloseSelf(null);
		}

		static Action anw;
		public static void ShowFatalError()
		{
			var msg = new MobileNativeMessage(L.T("Oops..."), L.T("Looks like something went very wrong. Please restart the game."), L.T("Quit game"));
			msg.OnComplete = anw ?? (anw = delegate() { Application.Quit(); });
		}
	}

	public class BannedMessageUI : UIWindow<BannedMessageUI>
	{
		public static readonly string[] PREFABS = {
			"banned_window",
		};

		void Start()
		{
			UI.MarkExclusive(this);

			GetComponent<UIPanel>().depth = UI.depth_counter + 1000;
			
			GetChild("txt_title").SetText(L.T("You are banned"));
			GetChild("txt_description").SetText(L.T("Your account has been blocked for utilizing outside software or hardware to alter your game state."));
			GetChild("txt_mail").SetText(L.T("If you think there has been a mistake, please contact us via email: {0}", Settings.SUPPORT_EMAIL));
		}

		public static void Show()
		{
			if (UI.Find<BannedMessageUI>() == null)
			{
				UI.Open<BannedMessageUI>();
			}
		}

		static IEnumerator ShowAgain()
		{
			yield return null;
			Show();
		}

		public override void OnRelease()
		{
			base.OnRelease();
			
			G.self.StartCoroutine(ShowAgain());
		}
	}

	public class BillingSuccessUI : UIWindow<BillingSuccessUI>
	{
		public static readonly string[] PREFABS = {
			"buy_gems_success",
		};

		public ConfBillingItem bi;
		public float multiplier;

		GameObject icon;
		string icon_prefab;

		void Start()
		{
			UI.MarkAsFloater(this);
			UI.MarkExclusive(this);

			MakeButton("close_btn", CloseSelf);
			MakeButton("ok_btn", CloseSelf);

			GetChild("txt_title").SetText(L.T("Purchase Complete"));

			GameObject default_bgr = GetChild("bgr");
			GameObject item_icon = GetChild("item_icon");

			default_bgr.SetActive(false);
			item_icon.SetActive(false);

			icon = bi.custom_success_ui_bg > 0 ? item_icon : default_bgr;

			LoadIcon();

			UILabel long_title = GetChild("txt_description").GetComponent<UILabel>();
			long_title.text = string.Format(L.T("Thank You\nfor purchasing {0}\nHave fun playing!"), BillingGemsUI.MakeItemTitle(bi, multiplier));

			if (multiplier > 1)
			{
				UI.Close<BillingGemsUI>();
			}
		}

		private void LoadIcon()
		{
			StartCoroutine(Assets.Load(G.self, OnIconLoaded, new string[] { bi.icon.atlas }, false, 30));
		}

		private void OnIconLoaded(Assets.LoadStatus st)
		{
			if (st.status != 2)
				return;

			icon.SetActive(true);

			SetAtlasIcon(icon, bi.icon);
			icon_prefab = bi.icon.atlas;

			if (bi.custom_success_ui_bg > 0)
			{
				GetChild("first_pack").SetActive(true);
			}
		}

		public override void OnRelease()
		{
			base.OnRelease();

			if (icon_prefab != null)
				Assets.Unload(icon_prefab);
		}
	}
	
	public class NoMoneyUI : UIWindow<NoMoneyUI>
	{
		public static readonly string[] PREFABS = {
			"buy_gems_money",
			"buy_gems_window_Atlas",
		};

		public int lack;
		public int billing_group;
		ConfBillingGroup bg;

		void Start()
		{
			UI.MarkAsFloater(this);
			UI.MarkExclusive(this);

			MakeButton("close_btn", CloseSelf);

			UILabel title = GetChild("txt_title").GetComponent<UILabel>();
			title.text = L.T("Not enough diamonds");

			UILabel description = GetChild("txt_description").GetComponent<UILabel>();
			description.text = string.Format(L.T("You need {0} more diamonds to purchase this item.\n  Buy more diamonds or earn them by completing new levels."), lack);

			bg = Billing.GetConfig().groups[billing_group];
			
			FillSlotWithItem(1, 0, false);
			FillSlotWithItem(2, 2, false);
			FillSlotWithItem(3, 4, true);

			NStats.Event("uiopen/outofdiamonds", 1);
		}

		void FillSlotWithItem(int slot_idx, int item_idx, bool more)
		{
			ConfBillingItem bi = bg.items[item_idx];

			GameObject slot = GetChild(string.Format("item{0}", slot_idx));
			SetAtlasIcon(slot.GetChild("bgr"), bi.icon);

			slot.GetChild("item_label").SetActive(false);
			slot.GetChild("txt_label_50").SetActive(false);

			GameObject lt_title = slot.GetChild("txt_item_name");

			if (more)
			{
				lt_title.SetActive(false);
				slot.GetChild("txt_price").SetActive(false);
				slot.GetChild("more_btn/txt_more_btn").GetComponent<UILabel>().text = L.T("More");
				MakeButton("more_btn", OnShowMore, slot);
				MakeButton(slot, OnShowMore);
			}
			else
			{
				lt_title.SetText(BillingGemsUI.MakeItemTitle(bi));

				float ml = bi.GetMultiplier();

				if (ml > 1)
				{
					BillingGemsUI.FillOfferSlot(slot, bi);
				}
				else if (bi.profit_percent > 0)
				{
					slot.GetChild("txt_label_50").GetComponent<UILabel>().text = "+" + bi.profit_percent + "%";
					slot.GetChild("item_label").SetActive(true);
					slot.GetChild("txt_label_50").SetActive(true);
				}
				
				slot.GetChild("txt_price").SetText(Billing.GetLocalPrice(bi.id));
				
				GameObject buy_btn = slot.GetChild("buy_btn");
				buy_btn.GetChild("txt_buy_btn").GetComponent<UILabel>().text = L.T("Buy");
				buy_btn.SetIndex(item_idx);
				slot.SetIndex(item_idx);
				
				MakeButton(buy_btn, OnBuy);
				MakeButton(slot, OnBuy);
			}
		}

		void OnBuy(GameObject go)
		{
			IdRef id = go.GetComponent<IdRef>();
			
			if (!id || id.id > bg.items.Count)
				return;

			ConfBillingItem bi = bg.items[(int)id.id];
			G.self.StartCoroutine(DoBuy(bi));
		}

		static IEnumerator DoBuy (ConfBillingItem bi)
		{
			yield return G.self.StartCoroutine(Billing.Buy(bi.id));
			G.self.TrySaveLocal();
			UI.Close<NoMoneyUI>();
		}
		
		static UI.UIWindowInitializer<BillingGemsUI> any;

		void OnShowMore(GameObject go)
		{
			if (any == null)
			{
				any = delegate(BillingGemsUI wnd)
				{
					wnd.billing_group_idx = 0;
				};
			}

			UI.Open<BillingGemsUI>(any);
			UI.Close(this);
		}
	}
}
