/*
 * The player picks a mana jewel from a copy of the inventory, and AddJewel moves it from the copy
 * into the slot by setting current_craft. RefreshLayout then shows the jewel's gold cost, time and
 * mana. OnDrain checks for a running upgrade, a free job slot and mana that would exceed the
 * limit, then goes through SpendGoldAndDrain to DoDrain. DoDrain animates the icon into the next
 * job slot, spends the gold, creates the job and writes the copy back to the player. A finished
 * job drops mana and adds XP to ManaLimit. ManaUpgradeUI calls back into PerformUpgrade to raise
 * the mana level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace game
{
/// <summary>
/// Jewel picker and extraction job screen; works on a private copy of the player's inventory and
/// writes it back only when a job starts.
/// </summary>
public class ManaDrainUI: UIWindow<ManaDrainUI>
{
	/// <summary>
	/// Binds the generic inventory view to this window and to the jewel drag item type.
	/// </summary>
	public class InvView : InventoryView< ManaDrainUI, DragDropManaJewel > {}

	public static readonly string[] PREFABS = new string[]{"jewellery_window"};

	public override UIInstanceGroup instance_group { get { return UIInstanceGroup.INVENTORY; }}

	/// <summary>
	/// The player's mana drain production. Start subscribes to it and OnRelease unsubscribes.
	/// </summary>
	CraftProduction craft_prod;
	GameObject jobs_boost;
	GameObject drain_btn;
	GameObject txt_select;
	GameObject resource_item;
	/// <summary>
	/// Refers to the same "resource_item" child as resource_item.
	/// </summary>
	public GameObject selected_jewel {get; private set;}

	List<ProtoCraft> recipes_protos;
	/// <summary>
	/// Recipe for the jewel now in the slot, or null when the slot is empty. OnDrain, the DoDrain
	/// callback and RemoveJewel all read it without a null check.
	/// </summary>
	ProtoCraft       current_craft;

	JobsView jv;
	Inventory inv;
	
	public InvView inv_view {get; private set;}

	SmoothProgressBar progress_bar;
	GameObject levelup_btn;
	GameObject current_level;

	static UI.UIWindowInitializer<ManaDrainUI> asq;
	/// <summary>
	/// Set to false while the DoDrain icon tween runs, so that OnDrain ignores repeated presses.
	/// </summary>
	bool drain_enabled = true;

	/// <summary>
	/// Shared by the result icon and by job slots whose job is ready.
	/// </summary>
	ConfAtlasItem custom_mana_icon = new ConfAtlasItem();

	/// <summary>
	/// The setup order matters: inv_view, jv, progress_bar, levelup_btn and current_level must all
	/// exist before the three Refresh calls near the end.
	/// </summary>
	void Start()
	{
		UI.MarkAsFloater(this);
		UI.MarkExclusive(this);		
		MakeButton("close_btn", CloseSelf);
		GetChild("txt_title").GetComponent<UILabel>().text = L.T("Jewelry");
		GetChild("txt_description").GetComponent<UILabel>().text = L.T("Select a mana stone");

		craft_prod = G.self.player.mana_drain_prod;
		craft_prod.OnChange += RefreshJobs;

		txt_select = GetChild("txt_select");		
		txt_select.GetComponent<UILabel>().text = L.T("Select a mana stone from which to extract");
		
		selected_jewel = GetChild("resource_item");		
		drain_btn = GetChild("drain_btn");
		drain_btn.GetChild("txt_drain").GetComponent<UILabel>().text = L.T("Extract");

		GetChild("result_item/selection").SetActive(false);

		custom_mana_icon.atlas = Assets.R("item_icons_Atlas");
		custom_mana_icon.sprite = "mana";
		
		UI.SetAtlasIcon(GetChild("result_item/icon/icon"), custom_mana_icon);

		MakeButton(drain_btn, OnDrain);

		resource_item = GetChild("resource_item");				
		inv_view = new InvView();
		// A disabled Character component on this window owns the copied inventory, so drag and
		// drop edits the copy and not the player's real inventory.
		inv_view.player = gameObject.AddComponentOnce<Character>();
		inv_view.player.InitInventory();
		inv_view.player.enabled = false;

		inv = inv_view.player.inventory;
		inv.CopyFrom(G.self.player.inventory, Inventory.SkipSpecials);

		inv_view.inv_item_tpl_name = "inventory_item";
		inv_view.inv_drag_surf = "inventory_drag_surf";
		inv_view.other_drag_surf = "upgrade_drag_surf";
		inv_view.upgrade_btn_name = "btn_upgrade";
		inv_view.inv = inv;
		// Every filled slot goes through RestrictItem, which greys out anything that is not a
		// jewel.
		inv_view.on_fill = RestrictItem;
		inv_view.setup_item_info = SetupItemInfo;

		inv.OnChange += OnInventoryChange;
		
		jv = new JobsView(this, craft_prod, G.self.player);
		jv.nstats_boost_event = "mana/levelup/speed_up";

		levelup_btn = GetChild ("levelup_btn");

		GetChild ("levelup_btn").GetChild ("txt_level_up").SetText (L.T ("Level up"));
		var bgr = GetChild ("background").GetComponent <UISprite> ();

		// Each particle system under the level up button gets a render queue tied to the
		// background sprite with offset 1.
		levelup_btn.ForeachComponentR <ParticleSystem> ((Component c) => {
			var wwr = c.gameObject.AddComponentOnce <WidgetRenderQueue> ();
			wwr.target = bgr;
			wwr.offset = 1;
		});
		
		MakeButton (levelup_btn, OnLevelUp);

		progress_bar = new SmoothProgressBar (GetChild ("progress/progress_bar"));

		current_level = GetChild ("txt_current_level"); 			
		
		// Passing false puts the bar at its value without animating when the window opens.
		RefreshProgress (false);
		RefreshJobs();
		RefreshLayout();

		GetChild ("txt_finish").SetActive (false);
		GetChild ("txt_time").SetActive (false);
		GetChild ("txt_total_time").SetActive (false);
		GetChild ("boost_btn").SetActive (false);
	}

	/// <summary>
	/// Maxed means the level index has reached the last upgrade entry: with 5 upgrades, index 4 is
	/// maxed and shows "Level 5". The button works only at full XP (v &gt;= 1), with no upgrade
	/// running and the level not maxed. When maxed, the bar and the button are hidden.
	/// </summary>
	void RefreshProgress (bool smooth = true)
	{
		float v = ManaLimit.GetXpProgress ();
		bool maxed = ((int)ManaLimit.current_level >= ManaLimit.conf.upgrades.Count - 1);
		bool active = (v >= 1f && !craft_prod.is_upgrading && !maxed);

		progress_bar.SetProgress (v, smooth);
		progress_bar.GetLayout ().SetActive (!maxed);

		levelup_btn.SetActive (!maxed);
		levelup_btn.GetChild ("glow").SetActive (active);
		levelup_btn.collider.enabled = active;

		if (!maxed) {
			UI.SetAlpha (levelup_btn, !active ? .6f : 1f);
		}
		
		current_level.SetText (string.Format (L.T ("Level {0}"), (ManaLimit.current_level + 1)));
	}

	public static void Show()
	{
		// The initializer is created once and reused, and its callback does nothing.
		if(asq == null)
		{
			asq = new UI.UIWindowInitializer<ManaDrainUI>(
			(ManaDrainUI wnd) =>
			{
			});
		}

		UI.Open<ManaDrainUI>(asq);
	}

	public override void OnRelease ()
	{
		// Without these removals, the production and the inventory copy would keep calling into a
		// released window.
		inv.OnChange -= OnInventoryChange;
		craft_prod.OnChange -= RefreshJobs;

		base.OnRelease ();
	}
	
	/// <summary>
	/// Runs on every production change, so the progress bar animates its update.
	/// </summary>
	void RefreshJobs()
	{
		jv.RefreshJobs(OnCompleteJob, OnBoostJob, AskUpgrade);
		RefreshProgress (true);
	}
	
	void OnInventoryChange(InventoryEvent e)
	{
		RefreshLayout();
	}

	/// <summary>
	/// Shows or hides the cost, time, price and icon widgets according to current_craft. It reloads
	/// recipes_protos on every call, and FindRecipe depends on that list, so AddJewel needs
	/// RefreshLayout to have run first, which Start does.
	/// </summary>
	void RefreshLayout()
	{
		bool selected = (current_craft != null);
		GetChild("time_icon").SetActive(selected);
		GetChild("gold_icon").SetActive(selected);
		
		GameObject gold = GetChild("txt_gold");
		GameObject time = GetChild("txt_duration");
		GameObject price = GetChild("txt_price");
		GameObject icon = resource_item.GetChild("icon");
		
		gold.SetActive(selected);
		time.SetActive(selected);
		price.SetActive(selected);
		icon.SetActive(selected);
		
		resource_item.collider.enabled = selected;
		
		if(selected)
		{
			time.SetText(fmt.FmtInterval(current_craft.time));

			InventoryItem src = InventoryItem.Load(current_craft.source, true);
			// The gold cost comes from the full rating of the item rebuilt from the recipe source,
			// not from the original inventory object.
			gold.SetText(CostCalc.GetManaDrainGoldCost (ItemUpgrades.GetFullRatingForRecipe (src)).ToString());

			ManaJewel mj = ManaJewel.Make(src);

			price.SetText(mj.Mana.ToString ());

			SetItemIcon(icon, mj.proto, 0);

			// Lets the selected jewel be dragged back out of the slot as a clone.
			DragDropManaJewelOut ddmjo = resource_item.AddComponentOnce<DragDropManaJewelOut>();
			ddmjo.slot_idx = 0;
			ddmjo.player = G.self.player;
			ddmjo.otherSurf = GetChild("upgrade_drag_surf");
			ddmjo.inventorySurf = GetChild("inventory_drag_surf");
			ddmjo.mainSurf = UI.Get<MainUI>().drag_surf;
			ddmjo.cloneOnDrag = true;
		}
		
		drain_btn.collider.enabled = selected;
		UI.SetAlpha (drain_btn, selected ? 1 : .6f);

		recipes_protos = CraftRecipes.GetAll(EnumItemList.craft_dismantle, (Character)null);
		inv_view.RefreshInventory (null, OnInventoryItemDoubleClick);

		GetChild ("btn_upgrade").SetActive (false);
	}

	/// <summary>
	/// The slot index stored in IdRef goes through AddJewel, the same path that dropping a jewel
	/// takes.
	/// </summary>
	void OnInventoryItemDoubleClick (GameObject go)
	{
		UI.CloseItemInfo ();
		var idref = go.GetComponent <IdRef>();
		AddJewel((int)idref.id);
	}
	
	void SetupItemInfo(ItemInfoUI wnd)
	{
		wnd.src_wnd = ItemInfoUI.SrcWndKind.JEWELLERY;
		// Only mana jewels are shown as owned.
		wnd.item_owned = (wnd.item.proto as ProtoManaJewel != null);
		wnd.can_drop = false;
		wnd.align_to_left = false;
		wnd.player = inv_view.player;
	}

	/// <summary>
	/// Returns false without spending when no slot upgrades remain or the students spend fails. The
	/// stats event is committed only on success.
	/// </summary>
	bool UpgradeJobs(uint price)
	{
		if(craft_prod.UpgradeSlotsCount() == 0)
		{
			return false;
		}

		NStats.EventBegin("mana/buy_job_slot");
		
		if(!Economics.Spend(EnumEventContext.JOB_UPGRADE, EnumStock.students, price)) 
		{
			return false;
		}
		
		craft_prod.UpgradeSlots();

		NStats.EventCommit();
		
		return true;
	}

	public void AskUpgrade(GameObject wnd)
	{
		SlotBuyUI.Show(UpgradeJobs, CostCalc.GetUpgradeExtraSlotPrice());
	}

	/// <summary>
	/// The job is found through the IdRef id on the button's parent and removed before the reward
	/// is dropped near the button. The dropped amount comes from ManaToAdd.
	/// </summary>
	void OnCompleteJob(GameObject wnd)
	{
		var idref = wnd.GetComponentInParent <IdRef>();
		int job_idx = craft_prod.FindJobIdx(idref.id);
		
		var job = craft_prod.jobs[job_idx];
		
		Vector3 v = wnd.transform.TestLocalTranslate(-40, 15, 0);

		var pj = ManaJewel.Make(job.product);

		craft_prod.RemoveJob(job);

		uint new_jewel_mana = pj.ManaToAdd();
		var add_mana = InventoryItem.Make((uint)EnumStock.resource_mana, new_jewel_mana);
		Loot.DropCollectFromUI(UI.GetGroundPosition(v), add_mana, G.self.player.inventory);

		// XP grows by the jewel's full Mana value.
		ManaLimit.AddXp (pj.Mana);
		RefreshProgress();

		// Reloads the window's inventory copy from the player after the reward; a selected jewel is
		// still in the real inventory, so the selection is cleared.
		current_craft = null;
		inv.CopyFrom(G.self.player.inventory, Inventory.SkipSpecials);
		RefreshLayout();

		PromoEvents.RollActivityReward(EnumTownActivity.MANA_DRAIN);
	}

	/// <summary>
	/// The boost and the stats commit happen only if the students spend succeeds.
	/// </summary>
	void OnBoostJob(GameObject wnd)
	{
		uint id = wnd.GetComponentInParent<IdRef>().id;

		var job = craft_prod.FindJob(id);

		NStats.EventBegin("mana/drain/speed_up");

		if(Economics.Spend(EnumEventContext.MANA_DRAIN_BOOST, EnumStock.students, job.boost_cost))
		{
			craft_prod.BoostJob(job);
			NStats.EventCommit();
		}
	}
	
	/// <summary>
	/// The flying icon copy is reparented to this window's parent and destroyed when the tween
	/// ends. The target is the next free slot, and slots are numbered from 1: with 2 running jobs,
	/// the target is "slot3".
	/// </summary>
	void DoDrain()
	{
		drain_enabled = false;
		
		var item_icon = CloneTpl(resource_item.GetChild ("icon"));
		
		item_icon.GetChild("icon").GetComponent<UIWidget>().depth = 101;
		item_icon.GetChild("background").GetComponent<UIWidget>().depth = 100;
		item_icon.transform.parent = gameObject.transform.parent;
		
		var jobSlot = GetChild("slot" + (craft_prod.jobs.Count + 1));
		
		LootTween.Pickup(item_icon.transform, jobSlot.transform, 0.5f, (Transform tfm) => {
			
			Destroy(item_icon);
			
			// The tween can finish after this window has closed or been replaced. In that case
			// nothing is spent and no job is created.
			if(this == null || UI.Find<ManaDrainUI>() != this)
			{
				return;
			}
			
			drain_enabled = true;

			NStats.EventBegin("mana/drain/start");
			
			// If the spend fails, the event is left uncommitted and the jewel stays in the slot.
			if(!Economics.Spend(EnumEventContext.MANA_DRAIN, EnumStock.gold, current_craft.cost))
			{
				return;
			}
			
			var job = craft_prod.NewJob(current_craft);

			NStats.LogResource(EnumStock.resource_mana, (int)(ManaJewel.Make(job.source).Mana));

			NStats.EventCommit();
			
			current_craft = null;
			
			// Only here does the player's real inventory lose the consumed jewel, because it takes
			// on the copy.
			G.self.player.inventory.CopyFrom(inv, Inventory.SkipSpecials);

			RefreshLayout();			
		});
		
	}
	
	/// <summary>
	/// When gold is short, CheckSpend returns false and is given DoDrain to run later, and the
	/// buy-gold stats context is set. The default parameter lets ShowChoice use this method as its
	/// callback.
	/// </summary>
	void SpendGoldAndDrain(GameObject wnd = null)
	{
		if(!Economics.CheckSpend(EnumStock.gold, current_craft.cost, false, DoDrain))
		{
			GoldBuyUI.SetStatsContext ("mana/drain/buy_gold");
			return;
		}
		
		DoDrain();
	}
	
	/// <summary>
	/// The drain button's collider is enabled only while current_craft is set, so the recipe lookup
	/// below always has a selection. A positive TruncatedMana value means that part of the jewel's
	/// mana would exceed the current limit, so the player is asked to confirm first.
	/// </summary>
	void OnDrain(GameObject wnd)
	{
		if(!drain_enabled)
			return;

		if(craft_prod.is_upgrading)
		{
			UI.ShowError(L.T("Can't extract"), L.T("Can't extract during upgrade"));
			return;
		}

		if(!craft_prod.CanAddNewJob())
		{
			UI.ShowError(L.T("Can't extract"), L.T("Empty job slot required"));
			return;
		}
		
		InventoryItem src = InventoryItem.Load(current_craft.source, true);
		ManaJewel mj = ManaJewel.Make(src);
		UInt32 loss = mj.TruncatedMana ();

		if(loss > 0)
		{
			UI.ShowChoice(string.Format(L.T("Your current mana limit is {0}.\n{1} mana may go to waste.\nDo you want to continue?"), ManaLimit.Get (), loss), L.T("Extract"), SpendGoldAndDrain, L.T("Cancel"));
		}
		else
		{
			SpendGoldAndDrain();
		}
	}
	
	/// <summary>
	/// An index past TOTAL_SLOTS, or an item with no recipe matching its proto and extra_1, is
	/// ignored. When a jewel is already selected, the new one is consumed first, then RemoveJewel
	/// puts the old jewel back into the freed index and installs the new recipe, which swaps the
	/// two.
	/// </summary>
	public void AddJewel(int inventory_idx)
	{
		UI.CloseItemInfo();

		if(inventory_idx >= inv.TOTAL_SLOTS)
		{
			return;
		}

		InventoryItem added = inv.GetSlot(inventory_idx);

		var recipe = FindRecipe(added);
		if(recipe == null)
		{
			return;
		}

		bool replace = (current_craft != null);

		if(replace)
		{
			inv.ConsumeItem(inventory_idx, added);
			RemoveJewel(inventory_idx, recipe);
		}
		else
		{
			current_craft = recipe;
			inv.ConsumeItem(inventory_idx, added);

			Sound.Event("interact_gem");
		}
	}

	/// <summary>
	/// The returned item is rebuilt from the recipe source. The default index of -1 is passed
	/// straight to Inventory.Index.
	/// </summary>
	public void RemoveJewel(int to_inventory_idx = -1, ProtoCraft replacement = null)
	{
		InventoryItem returned = InventoryItem.Load(current_craft.source, true);
		current_craft = replacement;
		inv.AddItem(returned, new Inventory.Index(to_inventory_idx, true));

		Sound.Event("interact_gem");
	}

	/// <summary>
	/// Linear scan that returns the first recipe whose source proto id and extra_1 both match the
	/// item.
	/// </summary>
	ProtoCraft FindRecipe(InventoryItem item)
	{
		for(int i = 0; i < recipes_protos.Count; ++i)
		{
			var r = recipes_protos[i];
			if(r.source.proto_id == item.proto_id && r.source.extra_1 == (int)item.extra_value_1)
			{
				return r;
			}
		}

		return null;
	}

	/// <summary>
	/// Items that are not jewels cannot be dragged and are drawn at half alpha. Rating widgets are
	/// hidden for every item.
	/// </summary>
	void RestrictItem(GameObject slot, InventoryItem item)
	{
		bool valid = (item.proto as ProtoManaJewel != null);
		
		slot.GetComponent<UIDragDropItem>().enabled = valid;
		UI.SetAlpha (slot, valid ? 1f : 0.5f);

		var rating_icon = slot.FindChild("rating_icon");
		var rating_label = slot.FindChild("txt_rating");

		rating_icon.SetActive(false);
		rating_label.SetActive(false);
	}

	/// <summary>
	/// Runs every frame. txt_select is shown while a job slot is free. An inactive txt_amount marks
	/// a ready slot that has not yet been switched to the mana icon, so the switch happens once per
	/// slot.
	/// </summary>
	void Update()
	{
		txt_select.SetActive(craft_prod.CanAddNewJob());

		jv.UpdateCraftJobs(gameObject);

		for(var i = 0; i < craft_prod.jobs.Count; ++i)
		{
			var job = craft_prod.jobs[i];
			var slot = GetChild("slot" + (i + 1));
			var txt_amount = slot.GetChild("txt_amount");

			if(!txt_amount.activeSelf && job.ready)
			{
				var ps = slot.GetChild ("icon/icon");
				SetAtlasIcon (ps, custom_mana_icon);

				var mj = ManaJewel.Make(job.product);
				txt_amount.SetActive(true);
				txt_amount.SetText(mj.Mana.ToString());
			}

		}
	}

	void OnLevelUp (GameObject wnd)
	{
		UI.Open <ManaUpgradeUI> (null);
	}

	/// <summary>
	/// Refuses while an upgrade is running. The stats name uses the next displayed level with two
	/// digits: current_level 0 gives "mana/levelup/level02". A failed gold spend sets the buy-gold
	/// context and returns false.
	/// </summary>
	public bool PerformUpgrade ()
	{
		if (craft_prod.is_upgrading) {
			return false;
		}

		ProtoCraft conf = ManaLimit.GetUpgradeRecipe ();
		string name = string.Format ("mana/levelup/level{0:00}", ManaLimit.current_level + 2);
		NStats.EventBegin (name);
		if (!Economics.Spend (EnumEventContext.MANA_UPGRADE, EnumStock.gold, conf.cost)) {
			GoldBuyUI.SetStatsContext ("mana/levelup/buy_gold");
			return false;
		}
		CraftJob res = craft_prod.StartUpgrade (conf);
		NStats.EventCommit ();
		return true;
	}
}


/// <summary>
/// Holds no state of its own. Upgrading works only while a ManaDrainUI is open, and the window
/// closes and saves locally only when PerformUpgrade succeeds.
/// </summary>
public class ManaUpgradeUI: UIWindowBase
{
	public static readonly string[] PREFABS = new string[]{"potions_levelup_window"};

	void Start()
	{
		UI.MarkAsFloater(this);
		UI.MarkExclusive(this);
		MakeButton("close_btn", CloseSelf);
		MakeButton("upgrade_btn", OnUpgrade);
	}
	
	void OnUpgrade (GameObject go)
	{
		var drain = UI.Find <ManaDrainUI> ();
		if (drain == null) {
			return;
		}

		if (drain.PerformUpgrade ()) {
			CloseSelf ();
			G.self.TrySaveLocal ();
		}
	}
}

}
