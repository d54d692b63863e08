// Stand-in for the Stan's Assets store plugins (AndroidInAppPurchaseManager, IOSInAppPurchaseManager, UltimateMobileSettings, MNP): no store is reached; the products asked for are listed at the settings' price and currency, and every purchase answers unpaid, unless a test's own call sets `paid`.
using System;
using System.Collections.Generic;

public class UM_InAppProduct { public string id, AndroidId, IOSId; internal string price = "", currency = "USD"; }
public class UltimateMobileSettings
{
	static UltimateMobileSettings s_instance;
	public static UltimateMobileSettings Instance => s_instance ??= Load();
	public List<UM_InAppProduct> InAppProducts = new List<UM_InAppProduct>();
	// The plugin's settings asset, Resources/UltimateMobileSettings.txt: a product a line, its id (the same in both stores), then the price and currency the stand-in stores list it at.
	static UltimateMobileSettings Load()
	{
		var settings = new UltimateMobileSettings();
		var asset = UnityEngine.Resources.Load<UnityEngine.TextAsset>("UltimateMobileSettings");
		foreach (var line in asset == null ? new string[0] : asset.text.Split('\n'))
		{
			var f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (f.Length == 3 && !f[0].StartsWith("#")) settings.InAppProducts.Add(new UM_InAppProduct { id = f[0], AndroidId = f[0], IOSId = f[0], price = f[1], currency = f[2] });
		}
		return settings;
	}
	/// <summary>
	/// An id missing from the settings still gets a product, with an empty price and USD, where the
	/// real stores leave unknown ids out of their product lists.
	/// </summary>
	internal static UM_InAppProduct Listed(string id) => Instance.InAppProducts.Find(p => p.AndroidId == id || p.IOSId == id) ?? new UM_InAppProduct();
}

public class GoogleProductTemplate { public string SKU, price = "", priceCurrencyCode = "", title, description; public long priceAmountMicros; }
public class GooglePurchaseTemplate { public string SKU, orderId, developerPayload, originalJson, signature, packageName, token; public long time; }
public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
	public GoogleProductTemplate GetProductDetails(string sku) => products.Find(p => p.SKU == sku);
	public GooglePurchaseTemplate GetPurchaseDetails(string sku) => purchases.Find(p => p.SKU == sku);
	public bool IsProductPurchased(string sku) => GetPurchaseDetails(sku) != null;
}
public class BillingResult
{
	public const int BILLING_RESPONSE_RESULT_OK = 0, USER_CANCELED = 1, ITEM_NOT_OWNED = 8;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;
	public bool isSuccess => response == BILLING_RESPONSE_RESULT_OK;
	public bool isFailure => !isSuccess;
	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null) { this.response = response; this.message = message; this.purchase = purchase; }
}

public class AndroidInAppPurchaseManager
{
	static AndroidInAppPurchaseManager s_instance;
	public static AndroidInAppPurchaseManager instance => s_instance ??= new AndroidInAppPurchaseManager();
	internal static void Reset() { s_instance = null; paid = false; ActionBillingSetupFinished = ActionProductPurchased = ActionProductConsumed = ActionRetrieveProducsFinished = null; }
	public static Action<BillingResult> ActionBillingSetupFinished, ActionProductPurchased, ActionProductConsumed, ActionRetrieveProducsFinished;
	readonly List<string> m_skus = new List<string>();
	int m_orders;
	public static bool paid;
	public AndroidInventory inventory { get; } = new AndroidInventory();
	public bool IsConnected { get; private set; }
	public void addProduct(string sku) { if (!m_skus.Contains(sku)) m_skus.Add(sku); }
	/// <summary>
	/// Billing setup succeeds at once, inside this call, unlike the real plugin, which waits on the
	/// store's billing service.
	/// </summary>
	public void loadStore() { IsConnected = true; ActionBillingSetupFinished?.Invoke(new BillingResult(0, "Setup successful (stand-in store)")); }
	public void retrieveProducDetails()
	{
		foreach (var sku in m_skus)
		{
			var listed = UltimateMobileSettings.Listed(sku);
			// Only SKU, title, price and currency are filled, from the settings; priceAmountMicros
			// stays 0 and description null, where the real store fills them.
			if (inventory.GetProductDetails(sku) == null) inventory.products.Add(new GoogleProductTemplate { SKU = sku, title = sku, price = listed.price, priceCurrencyCode = listed.currency });
		}
		ActionRetrieveProducsFinished?.Invoke(new BillingResult(0, "Inventory refresh done (stand-in store)"));
	}
	public void purchase(string sku, string developerPayload = "")
	{
		var p = new GooglePurchaseTemplate { SKU = sku, orderId = "STANDIN." + ++m_orders, developerPayload = developerPayload, signature = "", originalJson = "{\"productId\":\"" + sku + "\",\"orderId\":\"STANDIN." + m_orders + "\"}", time = DateTime.UtcNow.Ticks };
		UnityEngine.Debug.Log("[store] purchase " + sku + ": " + (paid ? "paid" : "unpaid") + " (stand-in store)");
		// An unpaid purchase answers USER_CANCELED and its order never reaches the inventory; the
		// signature stays empty, where the real store signs each purchase.
		if (!paid) { ActionProductPurchased?.Invoke(new BillingResult(BillingResult.USER_CANCELED, "unpaid (stand-in store)", p)); return; }
		inventory.purchases.Add(p);
		ActionProductPurchased?.Invoke(new BillingResult(0, "paid (stand-in store)", p));
	}
	public void consume(string sku)
	{
		var p = inventory.GetPurchaseDetails(sku);
		if (p != null) inventory.purchases.Remove(p);
		ActionProductConsumed?.Invoke(p != null ? new BillingResult(0, "consumed", p) : new BillingResult(BillingResult.ITEM_NOT_OWNED, "item not owned"));
	}
}

public class ISN_Error { public int code; public string description; }
public class ISN_Result
{
	public bool IsSucceeded;
	public bool IsFailed => !IsSucceeded;
	public ISN_Error error;
	public ISN_Result(bool ok, ISN_Error err = null) { IsSucceeded = ok; error = err; }
}
public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }
public class IOSStoreKitResponse { public string productIdentifier, transactionIdentifier, receipt; public InAppPurchaseState state; public ISN_Error error; }
public class IOSProductTemplate { public string id, title, description, price = "", localizedPrice = "", currencyCode = "", currencySymbol = ""; }

public class IOSInAppPurchaseManager
{
	static IOSInAppPurchaseManager s_instance;
	public static IOSInAppPurchaseManager instance => s_instance ??= new IOSInAppPurchaseManager();
	internal static void Reset() { s_instance = null; paid = false; }
	readonly List<string> m_ids = new List<string>();
	int m_orders;
	public static bool paid;
	public event Action<ISN_Result> OnStoreKitInitComplete;
	public event Action<IOSStoreKitResponse> OnTransactionComplete;
	public List<IOSProductTemplate> products { get; } = new List<IOSProductTemplate>();
	public bool IsStoreLoaded { get; private set; }
	public void addProductId(string id) { if (!m_ids.Contains(id)) m_ids.Add(id); }
	public void loadStore()
	{
		foreach (var id in m_ids)
		{
			var listed = UltimateMobileSettings.Listed(id);
			if (GetProductById(id) == null) products.Add(new IOSProductTemplate { id = id, title = id, price = listed.price, localizedPrice = listed.price, currencyCode = listed.currency });
		}
		IsStoreLoaded = true;
		OnStoreKitInitComplete?.Invoke(new ISN_Result(true));
	}
	public IOSProductTemplate GetProductById(string id) => products.Find(p => p.id == id);
	public void buyProduct(string id)
	{
		var r = new IOSStoreKitResponse { productIdentifier = id };
		// The receipt stays empty, where a real StoreKit purchase comes with receipt data.
		if (paid) { r.state = InAppPurchaseState.Purchased; r.transactionIdentifier = "STANDIN." + ++m_orders; r.receipt = ""; }
		else { r.state = InAppPurchaseState.Failed; r.error = new ISN_Error { code = 2, description = "unpaid (stand-in store)" }; }
		OnTransactionComplete?.Invoke(r);
	}
}

public static class MNP
{
	public static bool PreloaderShown { get; private set; }
	public static void ShowPreloader(string title, string message) { PreloaderShown = true; }
	public static void HidePreloader() { PreloaderShown = false; }
}
public enum MNDialogResult { YES, NO, CLOSED, RATED, REMIND, DECLINED }
public class MobileNativeMessage
{
	public Action OnComplete;
	public string title, message, ok;
	public MobileNativeMessage(string title, string message) : this(title, message, "Ok") { }
	public static MobileNativeMessage Shown;
	/// <summary>
	/// Only a log line is written; no native dialog appears, unlike the real plugin.
	/// </summary>
	public MobileNativeMessage(string title, string message, string ok) { this.title = title; this.message = message; this.ok = ok; Shown = this; UnityEngine.Debug.Log("[dialog] " + title + ": " + message); }
	// What the player's press of the dialog's button does.
	public void Press() { if (Shown == this) Shown = null; OnComplete?.Invoke(); }
}
