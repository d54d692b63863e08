/*
 * Confirmation windows that charge the player for something: a job slot, gold, mana, an evolver
 * resource, inventory expansion, or starting a craft without enough power. Each subclass has a
 * static Show that opens its prefab through UI.Open and sets price and callbacks in the setup
 * lambda. Its Start then calls the shared Init to wire the buttons and write the window's own
 * text. Pressing buy runs DoBuy, where onBuy decides whether the purchase went through. Only on
 * success does userOnBuy run, the window close and a local save get attempted. Init pushes the
 * counters UI and OnRelease pops it, so the two stay paired for every window.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game
{
    public class BuyUI : UIWindowBase
    {
        /// <summary>
        /// Returns whether the purchase succeeded; false leaves the window open and skips the user
        /// callback, the close and the save.
        /// </summary>
        public delegate bool BuyCb(uint price);
        public delegate void UserBuyCb();

        /// <summary>
        /// When left null, DoBuy treats the purchase as successful without spending anything.
        /// </summary>
        public BuyCb onBuy;
        /// <summary>
        /// Shown on the buy button by Init and in several subclass descriptions, so it must be set
        /// before Start runs; the Show methods set it in the UI.Open callback.
        /// </summary>
        public ObscuredUInt price;
        public UserBuyCb userOnBuy = null;

        /// <summary>
        /// Reads price for the button label, so price must already hold its final value when this
        /// is called. The button name is a parameter so ExpandInventoryUI can use its "upgrade_btn"
        /// instead of "buy_btn".
        /// </summary>
        public void Init(string buy_btn_name = "buy_btn")
        {
            UI.MarkAsFloater(this);
            UI.MarkExclusive(this);
            // Balanced by CountersUI.Pop in OnRelease; a window that is opened but never released
            // leaves one push unmatched.
            CountersUI.Push();

            GetChild("cancel_btn/txt_cancel").GetComponent<UILabel>().text = L.T("Cancel");

            MakeButton("cancel_btn", CloseSelf);
            MakeButton("close_btn", CloseSelf);
            GameObject buyBtn = MakeButton(buy_btn_name, DoBuy);
            buyBtn.GetChild("txt_price").GetComponent<UILabel>().text = price.ToString();
            buyBtn.GetChild("txt_buy").GetComponent<UILabel>().text = L.T("Buy");
        }

        private void DoBuy(GameObject go)
        {
            // A null onBuy falls through as success. A false result returns at once, so nothing
            // below runs and the player can retry or cancel.
            if (onBuy != null && !onBuy(price))
                return;

            if (userOnBuy != null)
                userOnBuy();
            // The window is closed before the local save is attempted, and only after the user
            // callback has run.
            CloseSelf(go);
            G.self.TrySaveLocal();
        }

        public override void OnRelease()
        {
            CountersUI.Pop();
            base.OnRelease();
        }
    }

    /// <summary>
    /// Job slot purchase; the caller's onBuy performs the actual spend and slot grant.
    /// </summary>
    public class SlotBuyUI : BuyUI
    {
        public static readonly string[] PREFABS = new string[] { "slot_buy_window" };

        void Start()
        {
            Init();
            UILabel txtDesc = GetChild("txt_description").GetComponent<UILabel>();
            // The translated template receives price as its {0}, e.g. 50 gives "...for 50
            // diamonds?".
            txtDesc.text = string.Format(L.T("Are you sure you want to buy a new job slot for {0} diamonds?"), price);
        }

        public static void Show(BuyUI.BuyCb onBuy, uint price)
        {
            UI.Open<SlotBuyUI>((wnd) =>
            {
                wnd.onBuy = onBuy;
                wnd.price = price;
            });
        }
    }

    /// <summary>
    /// Buys a shortfall of gold with gems; the price comes from CostCalc when Show is called.
    /// </summary>
    public class GoldBuyUI : BuyUI
    {
        public static readonly string[] PREFABS = new string[]{ "gold_need_window" };
        public ObscuredUInt gold_to_buy;

        void Start()
        {
            Init();
            // The shared gold_need_window prefab has a get button that this window hides.
            GetChild("get_btn").SetActive(false);

            UILabel descr = GetChild("txt_description").GetComponent<UILabel>();
            descr.text = L.T("Not enough gold. You can buy it with diamonds");

            UILabel txt_gold = GetChild("txt_amount").GetComponent<UILabel>();
            txt_gold.text = gold_to_buy.ToString();
        }

        /// <summary>
        /// Static, so it is shared by all GoldBuyUI windows. Callers set it before Show to tag the
        /// stats event; it is cleared after a successful purchase and whenever a window is
        /// released, so the next window does not inherit it.
        /// </summary>
        private static string nstats_context = null;
        public static void SetStatsContext(string context)
        {
            nstats_context = context;
        }

        public static void RemoveStatsContext()
        {
            nstats_context = null;
        }
        
        /// <summary>
        /// Bound as onBuy by Show. It starts a stats event under the set context, or
        /// "buy_gold_generic" when none is set. It then spends price gems under BUY_GOLD_ONTHEFLY
        /// and grants gold_to_buy gold. If the spend fails it returns false before commit, which
        /// keeps the window open and the context set.
        /// </summary>
        private bool DoBuyGold(uint price)
        {
            if (nstats_context != null)
                NStats.EventBegin(nstats_context);
            else
                NStats.EventBegin("buy_gold_generic");
            if (!Economics.Spend(EnumEventContext.BUY_GOLD_ONTHEFLY, EnumStock.GEM, price, false, null))
                return false;
            Economics.Reward(EnumEventContext.BUY_GOLD_ONTHEFLY, EnumStock.GOLD, (uint)gold_to_buy);
            NStats.EventCommit();
            RemoveStatsContext();
            return true;
        }

        public override void OnRelease()
        {
            // Clears the shared context even when the player cancels, so a later window starts
            // without it.
            RemoveStatsContext();
            base.OnRelease();
        }

        public static void Show(uint gold_to_buy, BuyUI.UserBuyCb on_purchase = null)
        {
            // The price is computed once from the requested amount and stays fixed while the
            // window is open.
            uint price = CostCalc.GetGemsToBuyGold(gold_to_buy);
            UI.Open<GoldBuyUI>((GoldBuyUI wnd) =>
            {
                wnd.price = price;
                // Bound to the new window's own instance, so DoBuyGold reads that window's
                // gold_to_buy.
                wnd.onBuy = wnd.DoBuyGold;
                wnd.gold_to_buy = gold_to_buy;
                wnd.userOnBuy = on_purchase;
            });
        }
    }

    /// <summary>
    /// Reuses the gold_need_window prefab for buying mana with gems.
    /// </summary>
    public class ManaBuyUI : BuyUI
    {
        public static readonly string[] PREFABS = new string[] { "gold_need_window" };
        public ObscuredUInt mana_to_buy;

        void Start()
        {
            Init();
            GetChild("get_btn").SetActive(false);
            // Swaps the gold amount label for the mana one and reskins the gold icon as the mana
            // icon at 93 by 97.
            GetChild("txt_amount").SetActive(false);

            GameObject mana_amont = GetChild("txt_mana_amount");
            mana_amont.SetActive(true);
            mana_amont.SetText(mana_to_buy.ToString());

            GetChild("txt_description").SetText(L.T("Not enough mana. You can buy it with diamonds"));
            UISprite spr = GetChild("gold_icon").GetComponent<UISprite>();
            spr.spriteName = "mana_icon";
            spr.width = 93;
            spr.height = 97;
        }

        /// <summary>
        /// Spends price gems under UPGRADE_BUY_MANA, then grants mana_to_buy mana. A failed spend
        /// returns false before EventCommit.
        /// </summary>
        private bool DoBuyMana(uint price)
        {
            NStats.EventBegin("enchant/buy_mana");
            if (!Economics.Spend(EnumEventContext.UPGRADE_BUY_MANA, EnumStock.GEM, price, false, null))
                return false;

            Economics.Reward(EnumEventContext.UPGRADE_BUY_MANA, EnumStock.MANA, (uint)mana_to_buy);
            NStats.EventCommit();
            return true;
        }

        public static void Show(uint mana_to_buy, BuyUI.UserBuyCb on_purchase = null)
        {
            // The gem price comes from CostCalc for the requested mana amount.
            uint price = CostCalc.GetGemsToBuyMana(mana_to_buy);
            UI.Open<ManaBuyUI>((wnd) =>
            {
                wnd.price = price;
                wnd.onBuy = wnd.DoBuyMana;
                wnd.mana_to_buy = mana_to_buy;
                wnd.userOnBuy = on_purchase;
            });
        }
    }

    /// <summary>
    /// Buys a missing evolver resource with gold instead of gems, on the same shared prefab.
    /// </summary>
    public class EvolverBuyUI : BuyUI
    {
        public uint proto_id;
        public ObscuredUInt amount_to_buy;
        /// <summary>
        /// Config entry for the resource; supplies its name, icon and per-unit gold price.
        /// </summary>
        public ProtoResource evolver;
        public static readonly string[] PREFABS = new string[] { "gold_need_window" };

        void Start()
        {
            Init();
            GetChild("get_btn").SetActive(false);
            GetChild("txt_amount").SetActive(false);

            GameObject mana_amont = GetChild("txt_mana_amount");
            mana_amont.SetActive(true);
            mana_amont.SetText(amount_to_buy.ToString());

            GetChild("txt_description").SetText(string.Format(L.T("Not enough {0}. You can buy it with gold"), evolver.name));
            // The amount icon shows the resource itself, and the buy button's gem icon is swapped
            // to gold because price here is in gold.
            SetAtlasIcon(GetChild("gold_icon"), evolver.icon);
            UISprite spr = GetChild("buy_btn/gem_icon").GetComponent<UISprite>();
            spr.spriteName = "gold_icon";
        }

        /// <summary>
        /// Spends price gold under UPGRADE_BUY_RESOURCE. On success it builds an item of proto_id
        /// with amount_to_buy and drops it into the player's inventory through the loot flow. The
        /// drop starts from the icon's position, shifted by -40 and 15 and mapped to the ground.
        /// </summary>
        private bool DoBuyResource(uint price)
        {
            NStats.EventBegin("evolve/buy_evolver");
            if (!Economics.Spend(EnumEventContext.UPGRADE_BUY_RESOURCE, EnumStock.GOLD, price, false, null))
                return false;

            InventoryItem reward = InventoryItem.Make(proto_id, (uint)amount_to_buy);
            Vector3 world_pos = GetChild("gold_icon").transform.TestLocalTranslate(-40f, 15f);
            Loot.DropCollectFromUI(UI.GetGroundPosition(world_pos), reward, G.self.player.inventory, 0);
            NStats.EventCommit();
            return true;
        }

        public static void Show(uint proto_id, uint amount_to_buy, BuyUI.UserBuyCb on_purchase = null)
        {
            ProtoResource evolver = G.conf.Get<ProtoResource>(proto_id);
            // Total gold is the unit price times the amount, e.g. 30 gold each for 4 units costs
            // 120.
            uint price = evolver.price_gold * amount_to_buy;
            UI.Open<EvolverBuyUI>((wnd) =>
            {
                wnd.evolver = evolver;
                wnd.price = price;
                wnd.onBuy = wnd.DoBuyResource;
                wnd.amount_to_buy = amount_to_buy;
                wnd.proto_id = proto_id;
                wnd.userOnBuy = on_purchase;
            });
        }
    }

    /// <summary>
    /// Asks the player to expand the inventory or storage for gems, or explains why an equip or
    /// unequip failed.
    /// </summary>
    public class ExpandInventoryUI : BuyUI
    {
        /// <summary>
        /// Chooses the description text. Every type but CHEST also hides the upgrade button once no
        /// upgrade slots remain.
        /// </summary>
        public enum Type
        {
            INVENTORY,
            CHEST,
            CANT_UNEQUIP,
            CANT_EQUIP,
        }
        public static readonly string[] PREFABS = new string[] { "equipment_expand_window" };
        private Type type;

        void Start()
        {
            // The expand prefab names its confirm button "upgrade_btn", and Init puts the price on
            // it.
            Init("upgrade_btn");
            GetChild("upgrade_btn/txt_buy").GetComponent<UILabel>().text = L.T("Expand");
            bool no_upgrades = false;
            // CHEST skips the check because it looks only at the player's inventory. When the
            // check hits, the upgrade button is hidden and cancel is moved to x = 0 to center it.
            if (type != Type.CHEST && G.self.player.inventory.UpgradeSlotsCount() <= 0)
            {
                no_upgrades = true;
                GetChild("upgrade_btn").SetActive(false);

                GameObject buttonClose = GetChild("cancel_btn");
                buttonClose.transform.localPosition = new Vector3(0f, buttonClose.transform.localPosition.y, 0f);
            }

            // Any open item info window is closed.
            UI.CloseItemInfo();

            UILabel descr = GetChild("txt_description").GetComponent<UILabel>();
            if (type == Type.CANT_EQUIP)
                descr.text = L.T("You cannot equip this item. Not enough space in the inventory to store unequipped items.");
            else if (type == Type.CANT_UNEQUIP)
                descr.text = L.T("Not enough space in the inventory to store unequipped items.");
            else if (type == Type.CHEST)
                descr.text = L.T("Are you sure you want to expand storage for {0} diamonds?", price);
            else
                descr.text = !no_upgrades ?
                            L.T("Are you sure you want to expand your inventory for {0} diamonds?", price) :
                            L.T("Not enough space in the inventory");
        }

        /// <summary>
        /// Static guard: a Show call made while a window is still opening is dropped. It is cleared
        /// in the UI.Open setup callback.
        /// </summary>
        private static bool is_loading = false;
        public static void Show(BuyUI.BuyCb onBuy, uint price, Type type = Type.INVENTORY)
        {
            if (is_loading)
                return;
            is_loading = true;
            UI.Open<ExpandInventoryUI>((wnd) =>
            {
                wnd.onBuy = onBuy;
                wnd.price = price;
                wnd.type = type;
                ExpandInventoryUI.is_loading = false;
            });
        }

        /// <summary>
        /// Used as onBuy by Show(Type). It spends price gems under UPGRADE_BAG, then upgrades
        /// slots. It goes through the open EquipmentUI's inventory view when one is found, and
        /// through the player's inventory directly otherwise.
        /// </summary>
        private static bool UpgradePlayerInventory(uint price)
        {
            if (!Economics.Spend(EnumEventContext.UPGRADE_BAG, EnumStock.GEM, price, false, null))
                return false;

            EquipmentUI ev = UI.Find<EquipmentUI>();
            if (ev != null)
            {
                ev.ev.inv_view.inv.UpgradeSlots();
            }
            else
                G.self.player.inventory.UpgradeSlots();

            return true;
        }

        public static void Show(Type type)
        {
            // Price is 0 when no upgrade slots remain, e.g. UpgradeSlotsCount() of 0; otherwise it
            // is the inventory's current upgrade cost.
            uint price = G.self.player.inventory.UpgradeSlotsCount() <= 0 ?
                0 : G.self.player.inventory.GetUpgradeCost();
            Show(UpgradePlayerInventory, price, type);
        }
    }

    /// <summary>
    /// Offers to start a craft for gems when the player's power rating falls short of the
    /// requirement.
    /// </summary>
    public class RatingBuyUI : BuyUI
    {
        public static readonly string[] PREFABS = new string[] { "rating_need_window" };

        public uint have_rating;
        public uint need_rating;

        void Start()
        {
            Init();
            UILabel descr = GetChild("txt_description").GetComponent<UILabel>();
            descr.text = L.T("Not enough Power to start crafting. You can start it right now for {0} diamonds", price);
            GetChild("buy_btn/txt_buy").GetComponent<UILabel>().text = L.T("Start");

            UILabel rating_label = GetChild("txt_rating").GetComponent<UILabel>();
            // The current rating is drawn in red using NGUI color tags, e.g. "[ff0000]120[-]/200".
            rating_label.text = string.Format("[ff0000]{0}[-]/{1}", have_rating, need_rating);
        }

        public static void Show(BuyUI.BuyCb onBuy, uint have_rating, uint need_rating)
        {
            UI.Open<RatingBuyUI>((wnd) =>
            {
                wnd.onBuy = onBuy;
                wnd.have_rating = have_rating;
                wnd.need_rating = need_rating;
                // Charges for the missing rating only; with 120 of 200 the price is for 80. The
                // subtraction is unsigned, so callers are expected to pass have_rating below
                // need_rating.
                wnd.price = GetRatingPrice(need_rating - have_rating);
            });
        }

        private static uint GetRatingPrice(uint rating)
        {
            return CostCalc.GetGemsToBuyUpgrageRating(rating);
        }
    }
}
