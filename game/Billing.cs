/*
 * Runs in-app purchases on Android and iOS through the platform store managers, has the game
 * server verify each one, and keeps the purchase records that Load and Save move to and from
 * storage. Init must come first: it keeps the MonoBehaviour that starts every coroutine here and
 * the RPC client, registers products and store callbacks, and loads the store; the connect
 * callbacks then set init_state. A currency code read from the first store product picks a price
 * table through the currency mapping and an optional A/B test, and SKU2Item and the price lookups
 * read from that table. Buy fetches a payload from the server and starts the store purchase; store
 * callbacks pass finished transactions to the check-and-consume coroutines, which end in OnSuccess
 * or OnError. The static busy flag keeps store requests and server checks one at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace game
{
	public static class Billing
	{
		/// <summary>
		/// Error codes handed to OnError by the purchase flow.
		/// </summary>
		public const int ERR_CONSUME	= 1;
		public const int ERR_PENDING	= 2;
		public const int ERR_INET		= 3;
		public const int ERR_NOT_READY	= 4;
		public const int ERR_BUSY		= 5;
		public const int ERR_VERIFY		= 6;
		
		/// <summary>
		/// Values of a record's status; only a PENDING record can later become COMPLETE, see
		/// _AddPurchase.
		/// </summary>
		private const uint PURCHASE_COMPLETE = 0;
		private const uint PURCHASE_PENDING = 1;
		
		/// <summary>
		/// Outcome of a server check: a transport failure means try again, and a nonzero error in
		/// the response means invalid.
		/// </summary>
		private const int CHECK_TRY_AGAIN = 1;
		private const int CHECK_INVALID = 2;
		private const int CHECK_OK = 0;
		
		/// <summary>
		/// A store connect moves init_state from UNDEFINED to FAILED or READY; READY_PRICES also
		/// means product prices, and so a currency code, are available.
		/// </summary>
		private const int INIT_STATE_UNDEFINED		= 0;
		private const int INIT_STATE_FAILED			= 1;
		private const int INIT_STATE_READY			= 2;
		private const int INIT_STATE_READY_PRICES	= 3;
		
		/// <summary>
		/// Store response that, like success, still sends the purchase on to the server check and
		/// consume.
		/// </summary>
		private const int RESPONSE_ITEM_ALREADY_OWNED = 7;
				
		public delegate void OnErrorCb(int error);
		public delegate void OnSuccessCb(string sku, string order_id, ConfBillingItem item);
		public static OnSuccessCb OnSuccess;
		public static OnErrorCb OnError;

		/// <summary>
		/// Set by Init; mono starts every coroutine in this class and rpc carries every server
		/// call.
		/// </summary>
		private static MonoBehaviour mono;
		private static HttpRPC rpc;
		
		private static int init_state = INIT_STATE_UNDEFINED;
		/// <summary>
		/// Cleared when an Android purchase starts without price info; from then on RefreshTableNow
		/// does nothing for the rest of the run, so the table used for that purchase stays in
		/// place.
		/// </summary>
		private static bool table_refresh_allowed = true;
		private static bool ready {
			get { return init_state == INIT_STATE_READY || init_state == INIT_STATE_READY_PRICES; }
		}
		
		public static string user_currency { get; private set; }				

		/// <summary>
		/// Set while a store request or server check is outstanding; the check coroutines wait on
		/// it, DoPlatformBuy refuses with ERR_BUSY and CheckPending returns early.
		/// </summary>
		private static bool busy = false;
		
		/// <summary>
		/// Lazily built SKU-to-item cache for the current table; ResolveTableForCurrency sets it
		/// back to null so the next SKU2Item read rebuilds it.
		/// </summary>
		private static Dictionary<string, ConfBillingItem> items = null;
		/// <summary>
		/// Highest record id seen; _AddPurchase assigns ++max_id, so after loading ids 3 and 7 the
		/// next record gets 8.
		/// </summary>
		private static uint max_id = 0;
		private static List<DataClientBilling> purchases = new List<DataClientBilling>();

		private static ConfBilling fallback = null;
		private static ConfBilling specific_table = null;
		
		private static readonly string CURRENCY_PREFS_KEY = "BILLING_USER_CURRENCY";		
		private static readonly string DEFAULT_CURRENCY = "unknown";

		public static ConfBilling GetFallbackConfig()
		{
			// iOS reads its own fallback table; every other platform shares the default one.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return G.conf.Get<ConfBilling>("@config/billing/ios_fallback");
			return G.conf.Get<ConfBilling>("@config/billing");
		}
		
		public static ConfBilling GetConfig()
		{
			if (specific_table != null)
				return specific_table;
			if (fallback == null)
				fallback = GetFallbackConfig();
			return fallback;
		}
		
		public static ConfBillingItem ResolveItemRef(ConfBillingItemRef bi_ref)
		{
			ConfBilling conf = GetConfig();
			
			// A group with no matching id, or an index past its last item, gives null rather than
			// an exception.
			for (int i = 0; i < conf.groups.Count; i++)
			{
				ConfBillingGroup grp = conf.groups[i];
				if (grp.id != bi_ref.group_id)
					continue;
				
				if (bi_ref.index >= grp.items.Count)
					return null;
				else
					return grp.items[(int)bi_ref.index];
			}
			return null;
		}		
		
		public static string GetTableShortName()
		{			
			if (specific_table == null)
				return "default";
			// The last '/' segment of strid, e.g. "a/b/c" gives "c"; this name goes with every
			// server check.
			string[] parts = specific_table.strid.Split('/');
			return parts[parts.Length - 1];
		}
		
		public static bool UserCurrencyIsValid()
		{
			return user_currency != DEFAULT_CURRENCY;		
		}
		
		public static Dictionary<string, ConfBillingItem> SKU2Item
		{
			get
			{
				if (items == null)
				{
					items = new Dictionary<string, ConfBillingItem>();
					ConfBilling conf = GetConfig();
					// If two groups hold the same item id, the one read later wins.
					foreach (ConfBillingGroup grp in conf.groups)
						foreach (ConfBillingItem item in grp.items)
							items[item.id] = item;
				}
				return items;
			}
		}
		
		public static void Init(MonoBehaviour _mono, HttpRPC _rpc)
		{
			mono = _mono;
			rpc = _rpc;
			OnSuccess = BillingGemsUI.OnBillingSuccess;
			OnError = BillingGemsUI.OnBillingError;
			// A currency saved in an earlier run picks a table at the end of Init, before the
			// store reports any prices.
			user_currency = PlayerPrefs.GetString(CURRENCY_PREFS_KEY, DEFAULT_CURRENCY);
		
			if (Application.platform == RuntimePlatform.Android)
			{
				foreach (UM_InAppProduct data in UltimateMobileSettings.Instance.InAppProducts)
					AndroidInAppPurchaseManager.instance.addProduct(data.AndroidId);
				
				// OnAndroidBillingConnected receives the result and then asks for product details.
				AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnAndroidBillingConnected;
				AndroidInAppPurchaseManager.instance.loadStore();
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				foreach (UM_InAppProduct data in UltimateMobileSettings.Instance.InAppProducts)
					IOSInAppPurchaseManager.instance.addProductId(data.IOSId);
				
				IOSInAppPurchaseManager.instance.OnStoreKitInitComplete += OnIOSBillingConnected;
				IOSInAppPurchaseManager.instance.OnTransactionComplete += OnIOSTransactionComplete;				
				IOSInAppPurchaseManager.instance.loadStore();				
			}			
			
			if (UserCurrencyIsValid())
				ResolveTableForCurrency(user_currency);
		}				
		
		public static void RefreshTable()
		{
			// On Android without prices, product details are fetched first and
			// OnAndroidPostInitReady refreshes once they arrive; otherwise the refresh runs now.
			if (Application.platform == RuntimePlatform.Android && init_state != INIT_STATE_READY_PRICES)
			{
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnAndroidPostInitReady;
				AndroidInAppPurchaseManager.instance.retrieveProducDetails();
			}
			else
				RefreshTableNow();
		}
		
		public static void RefreshTableNow()
		{
			if (!table_refresh_allowed)
				return;
			// A null code from GetCurrencyCode leaves the fallback table in use.
			ResolveTableForCurrency(GetCurrencyCode());
		}
		
		public static void Load(List<DataClientBilling> data)
		{
			// max_id is rebuilt from the loaded records so new ids continue after them.
			max_id = 0;
			for (int i = 0; i < data.Count; i++)
				max_id = (uint)Mathf.Max((int)max_id, (int)data[i].id);
			purchases.Clear();
			purchases.AddRange(data);
		}
		
		public static void Save(ref List<DataClientBilling> data)
		{
			// The caller's list is overwritten, and each record is stamped with the current player
			// id on the way out.
			data.Clear();
			for (int i = 0; i < purchases.Count; i++)
			{
				DataClientBilling row = purchases[i];
				row.player_id = G.self.PLAYER_ID;
				data.Add(row);
			}
		}
		
		private static void OnAndroidBillingConnected(BillingResult res)
		{
			Log.Info("[BILLING] Android connected " + res.response + " " + res.message);
			if (res.isSuccess)
			{
				init_state = INIT_STATE_READY;
				// Two handlers on one event: the first checks owned purchases, the second marks
				// prices ready and refreshes the table; each removes itself when it fires.
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnAndroidRetriveProducts;
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnAndroidPostInitReady;
				AndroidInAppPurchaseManager.instance.retrieveProducDetails();
			}
			else
			    init_state = INIT_STATE_FAILED;
		}
		
		private static void OnIOSBillingConnected(ISN_Result res)
		{
			IOSInAppPurchaseManager.instance.OnStoreKitInitComplete -= OnIOSBillingConnected;
			if (res.IsSucceeded)
			{
				// iOS has no separate product-details step here, so a successful connect counts as
				// prices ready and the table is refreshed at once.
				init_state = INIT_STATE_READY_PRICES;
				Log.Info("[BILLING] IOS connected");
				RefreshTableNow();
			}
			else
			{
				init_state = INIT_STATE_FAILED;
				Log.Info("[BILLING] IOS connected " + res.error.code + " " + res.error.description);
			}
		}
		
		public static void CheckPending(bool refresh_currency = false)
		{
			if (!ready)
				return;
			if (busy)
				return;
			
			if (Application.platform == RuntimePlatform.Android)
			{
				// OnAndroidRetriveProducts clears busy when the details arrive.
				busy = true;
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnAndroidRetriveProducts;
				if (refresh_currency)
					AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnAndroidPostInitReady;
				AndroidInAppPurchaseManager.instance.retrieveProducDetails();
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// On iOS, pending records are sent to the server again with their stored receipt;
				// each coroutine waits for busy, so they run one at a time.
				for (int i = 0; i < purchases.Count; i++)
				{
					DataClientBilling tpl = purchases[i];
					if (tpl.status == PURCHASE_PENDING)
						mono.StartCoroutine(IOSPendingCheckConsume(tpl.order_id, tpl.sku, tpl.receipt));
				}
			}
		}		
		
		private static string GetCurrencyCode()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// Only the first product's currency is used; an empty list or a blank code gives
				// null.
				List<GoogleProductTemplate> products = AndroidInAppPurchaseManager.instance.inventory.products;
				if (products == null || products.Count == 0)
					return null;
				GoogleProductTemplate fst = products[0];
				if (fst != null && fst.priceCurrencyCode != null && fst.priceCurrencyCode.Length > 0)
					return fst.priceCurrencyCode;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				List<IOSProductTemplate> products = IOSInAppPurchaseManager.instance.products;
				if (products == null || products.Count == 0)
					return null;
				IOSProductTemplate fst = products[0];
				if (fst != null && fst.currencyCode != null && fst.currencyCode.Length > 0)
					return fst.currencyCode;
			}
			return null;
		}

		private static bool PlayerSuitsForABTest(ConfBillingForCurrency entry)
		{
			// Players with no loaded profile, or registered before the test's minimum stamp, stay
			// on the base table.
			if (G.self == null || G.self.player == null)
				return false;
			if (G.self.player.reg_time < entry.ab_test_player_reg_stamp_min)
				return false;
			return true;
		}
		
		private static bool ABTestIsActive(ConfBillingForCurrency entry)
		{
			// Active only with at least one test table, both stamps set, and the current time
			// inside the inclusive window.
			return entry.ab_test_tables.Count > 0 &&
					entry.ab_test_start_stamp > 0 && entry.ab_test_end_stamp > 0 &&
					G.time_stamp >= entry.ab_test_start_stamp && G.time_stamp <= entry.ab_test_end_stamp;
		}		
		
		private static int CalcABTestGroup(int groups_count)
		{
			// Group is reg_time modulo the table count, e.g. reg_time 1003 with 4 tables gives
			// group 3, so a player always lands in the same group.
			return (int)(G.self.player.reg_time % groups_count);
		}
		
		private static uint ResolveTableId(ConfBillingForCurrency entry)
		{
			Memory pmemory = G.self.pmemory;

			// The chosen group is remembered per currency in player memory.
			VarName var = new VarName("AB_TEST_GROUP_" + entry.currency_code);			
			if (!ABTestIsActive(entry) || !PlayerSuitsForABTest(entry))
			{
				// Outside a test the stored group is cleared, so a later test computes it afresh.
				pmemory.Unset(var);
				return entry.table;
			}
						
			int group = (int)pmemory.GetOr(var, -1);
			// A missing (-1) or out-of-range stored group, e.g. after the test table list shrank,
			// is recomputed and stored.
			if (group < 0 || group >= entry.ab_test_tables.Count)
			{
				group = CalcABTestGroup(entry.ab_test_tables.Count);				
				pmemory.Set(var, group);
			}
			group = (int)pmemory.Get(var);
			return entry.ab_test_tables[group];
		}
		
		private static ConfBillingMapping GetMappingConf()
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				return G.conf.Get<ConfBillingMapping>("@config/billing_mapping_ios");
			return G.conf.Get<ConfBillingMapping>("@config/billing_mapping");
		}

		private static void ResolveTableForCurrency(string currency_code)
		{
			// State is reset first, so a null code leaves the fallback table in place and SKU2Item
			// rebuilds from it.
			fallback = GetFallbackConfig();
			items = null;
			specific_table = null;

			if (currency_code == null)
				return;			
			
			// Persisted so the next run's Init can pick the table early.
			user_currency = currency_code;
			PlayerPrefs.SetString(CURRENCY_PREFS_KEY, user_currency);

			ConfBillingMapping mapping = GetMappingConf();
			
			List<ConfBillingForCurrency> currency_mappings = mapping.mapping;
			
			// The first mapping entry for the currency wins; with none, specific_table stays null
			// and GetConfig returns the fallback.
			for (int i = 0; i < currency_mappings.Count; i++)
			{
				ConfBillingForCurrency entry = currency_mappings[i];
				if (entry.currency_code.Equals(currency_code))
				{
					uint table_id = ResolveTableId(entry);
					specific_table = G.conf.Find<ConfBilling>(table_id);
					break;
				}
			}
		}
		
		private static void OnAndroidRetriveProducts(BillingResult res)
		{
			// Removes itself and clears the busy flag set by CheckPending, so each fetch runs this
			// once.
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnAndroidRetriveProducts;
			busy = false;
			if (!res.isSuccess)
				return;

			List<GooglePurchaseTemplate> list = AndroidInAppPurchaseManager.instance.inventory.purchases;
			// Every purchase the store still lists goes to check-and-consume; the coroutines queue
			// on busy.
			for (int i = 0; i < list.Count; i++)
			{
				GooglePurchaseTemplate tpl = list[i];
				mono.StartCoroutine(AndroidPendingCheckConsume(tpl));
			}
		}
		
		private static void OnAndroidPostInitReady(BillingResult res)
		{		
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnAndroidPostInitReady;
			List<GoogleProductTemplate> products = AndroidInAppPurchaseManager.instance.inventory.products;
			// Prices count as ready only on success with a non-empty product list, but the table
			// is refreshed either way.
			if (res.isSuccess && products != null && products.Count > 0)
				init_state = INIT_STATE_READY_PRICES;
			RefreshTableNow();
		}
		
		public static string GetLocalPrice(string id)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				GoogleProductTemplate tpl = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(id);
				// Without a store price the table's USD price is shown, e.g. a usd_price of 5
				// gives "$5".
				if (tpl == null || tpl.price == null || tpl.price.Length == 0)
					return "$" + SKU2Item[id].usd_price.ToString();
				return tpl.price;
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				IOSProductTemplate tpl = IOSInAppPurchaseManager.instance.GetProductById(id);
				if (tpl == null || tpl.price == null || tpl.price.Length == 0)
					return "$" + SKU2Item[id].usd_price.ToString();
				return tpl.localizedPrice;
			}
			return "$" + SKU2Item[id].usd_price.ToString();
		}
		
		public static uint GetSummGoldBySKU(string sku)
		{
			uint offer_gold = 0;
			// Adds the amounts of reward entries whose proto_id equals the fixed id below; the sum
			// is sent with the server check and kept on the record.
			List<ItemAmount> items = SKU2Item[sku].reward;
			for (int i = 0; i < items.Count; i++)
			{
				ItemAmount item = items[i];
				if (item.proto_id == 51128752)
					offer_gold += items[i].amount;
			}
			return offer_gold;
		}

		public static IEnumerator Buy(string id)
		{
			// A payload comes from the server first; on RPC failure ERR_INET is reported and no
			// store purchase starts.
			MNP.ShowPreloader("Connecting...", string.Empty);
			
			RPC_REGISTER_IAP cmd = new RPC_REGISTER_IAP();
			cmd.req.ticket = G.RPC_TICKET;
			yield return mono.StartCoroutine(rpc.Call(cmd));
						
			if (cmd.isFailed())
			{
				MNP.HidePreloader();
				OnError(ERR_INET);
				yield break;
			}
			
			Buy(id, cmd.rsp.payload);
			MNP.HidePreloader();
		}

		private static void Buy(string id, string payload)
		{
			if (Application.platform == RuntimePlatform.Android ||
				Application.platform == RuntimePlatform.IPhonePlayer)
			{
				DoPlatformBuy(id, payload);
			}
		}

		private static void DoPlatformBuy(string id, string payload)
		{
			if (!ready)
			{
				OnError(ERR_NOT_READY);
				return;
			}

			if (busy)
			{
				OnError(ERR_BUSY);
				return;
			}
			busy = true;
			if (Application.platform == RuntimePlatform.Android)
			{			
				if (init_state != INIT_STATE_READY_PRICES) // this can happen sometimes, simpliest way is to issue log request and print error if server not verifies the payment (for hot-fixing)
				{		
					string msg = "[BILLING] Attempt to purchase when currency info is not available";
					mono.StartCoroutine(G.self.LogRemote(msg));
					
					table_refresh_allowed = false; // no more refreshes during this run
				}
				// OnAndroidProductPurchased clears busy and removes this handler.
				AndroidInAppPurchaseManager.ActionProductPurchased += OnAndroidProductPurchased;
				GAStats.OpenSocBillWindow();
				AndroidInAppPurchaseManager.instance.purchase(id, payload);				
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				IOSInAppPurchaseManager.instance.buyProduct(id); // payload is NOT used, pending transactions are added to pending queue and fulfilled afterwards
			}
		}

		private static void OnAndroidProductPurchased(BillingResult res)
		{
			AndroidInAppPurchaseManager.ActionProductPurchased -= OnAndroidProductPurchased;
			busy = false;
			GooglePurchaseTemplate tpl = res.purchase;
			Error.Verify(tpl != null);

			GAStats.CloseSocBillWindow();
			// An already owned item is also checked and consumed, so a purchase left unconsumed
			// earlier still reaches the server.
			if (res.isSuccess || res.response == RESPONSE_ITEM_ALREADY_OWNED)
				mono.StartCoroutine(AndroidPendingCheckConsume(tpl));
		}

		private static void OnAndroidBadProductConsumed(BillingResult res)
		{
			busy = false;
			AndroidInAppPurchaseManager.ActionProductConsumed -= OnAndroidBadProductConsumed;
		}

		private static void OnAndroidProductConsumed(BillingResult res)
		{
			busy = false;
			AndroidInAppPurchaseManager.ActionProductConsumed -= OnAndroidProductConsumed;
		}

		private static IEnumerator AndroidPendingCheckConsume(GooglePurchaseTemplate tpl)
		{
			// Waits for any other store request or check, then holds busy through the server call
			// and the consume that follows.
			while (busy)
				yield return null;
			busy = true;

			uint summ_gold = GetSummGoldBySKU(tpl.SKU);

			RPC_CHECK_IAP_ANDROID cmd = new RPC_CHECK_IAP_ANDROID();
			cmd.req.ticket = G.RPC_TICKET;
			cmd.req.payload = tpl.developerPayload;
			cmd.req.signature = tpl.signature;
			cmd.req.signed_data = tpl.originalJson;
			cmd.req.sku = tpl.SKU;
			cmd.req.order_id = tpl.orderId;
			cmd.req.gold = summ_gold;
			cmd.req.table_id = GetTableShortName();
			cmd.req.user_currency = user_currency;

			int status = CHECK_TRY_AGAIN;
			yield return mono.StartCoroutine(rpc.Call(cmd));
			
			if (cmd.isFailed())
				status = CHECK_TRY_AGAIN;
			else if (cmd.rsp.error == 0)
				status = CHECK_OK;
			else
				status = CHECK_INVALID;

			if (status == CHECK_TRY_AGAIN)
			{
				// Nothing is consumed on a transport failure; the purchase stays in the store
				// inventory, so a later CheckPending checks it again.
				busy = false;
				OnError(ERR_PENDING);
			}
			else if (status == CHECK_OK)
			{
				// Rewards are granted only for a new order or one moving from pending to complete,
				// so a repeated check still consumes but grants nothing twice.
				if (AddCompletePurchase(tpl.orderId, tpl.SKU, summ_gold) == true)
				{			
					ConfBillingItem billing_item = SKU2Item[tpl.SKU];
					OnSuccess(tpl.SKU, tpl.orderId, billing_item);
					GAStats.TrackPayment(billing_item, tpl.orderId);
				}
				// busy stays set until OnAndroidProductConsumed receives the consume result.
				AndroidInAppPurchaseManager.ActionProductConsumed += OnAndroidProductConsumed;
				AndroidInAppPurchaseManager.instance.consume(tpl.SKU);
			}
			else
			{
				// A rejected purchase is consumed as well, then ERR_VERIFY is reported.
				AndroidInAppPurchaseManager.ActionProductConsumed += OnAndroidBadProductConsumed;
				AndroidInAppPurchaseManager.instance.consume(tpl.SKU);
				OnError(ERR_VERIFY);
			}
		}
		
		private static IEnumerator IOSPendingCheckConsume(string tx_id, string sku, string receipt)
		{
			while (busy)
				yield return null;
			busy = true;

			uint summ_gold = GetSummGoldBySKU(sku);

			RPC_CHECK_IAP_IOS cmd = new RPC_CHECK_IAP_IOS();
			cmd.req.ticket = G.RPC_TICKET;
			cmd.req.receipt = receipt;
			cmd.req.sku = sku;
			cmd.req.tx_id = tx_id;
			cmd.req.gold = summ_gold;
			cmd.req.table_id = GetTableShortName();
			cmd.req.user_currency = user_currency;

			int status = CHECK_TRY_AGAIN;
			yield return mono.StartCoroutine(rpc.Call(cmd));
			
			if (cmd.isFailed())
				status = CHECK_TRY_AGAIN;
			else if (cmd.rsp.error == 0)
				status = CHECK_OK;
			else
				status = CHECK_INVALID;			
			// Unlike on Android, busy is released right after the reply because no consume step
			// follows.
			busy = false;
			
			if (status == CHECK_TRY_AGAIN)
			{
				// The transaction is kept as pending with its receipt, so CheckPending can resend
				// it.
				AddPendingPurchase(tx_id, sku, receipt, summ_gold);
				OnError(ERR_PENDING);
			}
			else if (status == CHECK_OK)
			{
				if (AddCompletePurchase(tx_id, sku, summ_gold) == true)
				{
					ConfBillingItem billing_item = SKU2Item[sku];
					OnSuccess(sku, tx_id, billing_item);
				}
			}
			else
				OnError(ERR_VERIFY);
		}
		
		private static bool AddPendingPurchase(string order_id, string sku, string receipt, uint gold)
		{
			return _AddPurchase(order_id, sku, receipt, gold, PURCHASE_PENDING);
		}

		private static bool AddCompletePurchase(string order_id, string sku, uint gold)
		{
			return _AddPurchase(order_id, sku, string.Empty, gold, PURCHASE_COMPLETE);
		}		
		
		private static bool _AddPurchase(string order_id, string sku, string receipt, uint gold, uint status)
		{			
			for (int i = 0; i < purchases.Count; i++)
			{
				DataClientBilling row = purchases[i];				
				if (row.order_id == order_id)
				{
					// An existing order changes only from pending to complete; any other repeat
					// returns false so callers grant nothing, e.g. a second OK check of the same
					// order.
					if (status == PURCHASE_COMPLETE && row.status == PURCHASE_PENDING) // (pending) -> (complete)
					{
						row.status = status;
						purchases[i] = row;
						return true;
					}					
					return false;
				}
			}
			DataClientBilling new_row = new DataClientBilling();
			new_row.id = ++max_id;			
			new_row.player_id = G.self.PLAYER_ID;
			new_row.order_id = order_id;
			new_row.sku = sku;
			new_row.gold = gold;
			new_row.status = status;
			new_row.receipt = receipt;
			purchases.Add(new_row);
			return true;
		}
		
		
		#region IOS HANDLERS
		
		private static void OnIOSTransactionComplete(IOSStoreKitResponse res)
		{			
			// Clears the busy flag set by DoPlatformBuy; purchased and restored transactions go to
			// the server check, while deferred and failed ones end here.
			busy = false;
			
			switch (res.state)
			{
			case InAppPurchaseState.Purchased:
			case InAppPurchaseState.Restored:
				mono.StartCoroutine(IOSPendingCheckConsume(res.transactionIdentifier, res.productIdentifier, res.receipt));
				break;
			case InAppPurchaseState.Deferred:
				break;
			case InAppPurchaseState.Failed:
				break;
			}
		}
		
		#endregion		
	};
}
