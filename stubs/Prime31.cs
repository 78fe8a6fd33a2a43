// Stand-in for Prime31's Google Play billing plugin (a billing service): no store can take money
// here, so every purchase answers unpaid unless a test approves payment with
// GoogleIAB.StandInApprovePayment, and the store's catalog holds only what a test adds.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public string developerPayload;
		public string originalJson;
		public string signature;

		public override string ToString() {
			return string.Format("<GooglePurchase> productId: {0}, developerPayload: {1}, originalJson: {2}, signature: {3}", productId, developerPayload, originalJson, signature);
		}
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
		public string priceCurrencyCode;

		public override string ToString() {
			return string.Format("<GoogleSkuInfo> productId: {0}, price: {1}, priceCurrencyCode: {2}", productId, price, priceCurrencyCode);
		}
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		// Billing is always supported and the inventory query never fails here, so these two are never raised.
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void RaiseBillingSupported() {
			if (billingSupportedEvent != null) billingSupportedEvent();
		}

		internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
		}

		internal static void RaisePurchaseCompleteAwaitingVerification(string purchaseData, string signature) {
			if (purchaseCompleteAwaitingVerificationEvent != null) purchaseCompleteAwaitingVerificationEvent(purchaseData, signature);
		}

		internal static void RaisePurchaseSucceeded(GooglePurchase purchase) {
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void RaisePurchaseFailed(string error) {
			if (purchaseFailedEvent != null) purchaseFailedEvent(error);
		}

		internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase) {
			if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
		}

		internal static void RaiseConsumePurchaseFailed(string error) {
			if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
		}
	}

	public static class GoogleIAB
	{
		// Bought and not yet consumed, in the order bought.
		private static List<GooglePurchase> purchases = new List<GooglePurchase>();
		// Products the store sells, by productId.
		private static Dictionary<string, GoogleSkuInfo> catalog = new Dictionary<string, GoogleSkuInfo>();
		private static bool paymentApproved;

		// Test-only: puts a product in the store's catalog (price like "US$4.99").
		public static void StandInAddProduct(string productId, string price, string priceCurrencyCode) {
			GoogleSkuInfo info = new GoogleSkuInfo();
			info.productId = productId;
			info.price = price;
			info.priceCurrencyCode = priceCurrencyCode;
			catalog[productId] = info;
		}

		// Test-only: whether the purchases that follow are paid.
		public static void StandInApprovePayment(bool approve) {
			paymentApproved = approve;
		}

		public static void init(string publicKey) {
			UnityEngine.Debug.Log("GoogleIAB/init publicKey=" + publicKey);
			GoogleIABManager.RaiseBillingSupported();
		}

		public static void queryInventory(string[] skus) {
			List<GoogleSkuInfo> found = new List<GoogleSkuInfo>();
			if (skus != null) {
				foreach (string sku in skus) {
					GoogleSkuInfo info;
					if (sku != null && catalog.TryGetValue(sku, out info)) {
						found.Add(info);
					}
				}
			}
			UnityEngine.Debug.Log(string.Format("GoogleIAB/queryInventory asked={0} purchases={1} skus={2}", skus == null ? "" : string.Join(",", skus), purchases.Count, found.Count));
			GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(purchases), found);
		}

		public static void purchaseProduct(string sku, string developerPayload) {
			UnityEngine.Debug.Log("GoogleIAB/purchaseProduct sku=" + sku + " developerPayload=" + developerPayload + " approved=" + paymentApproved);
			if (!paymentApproved) {
				GoogleIABManager.RaisePurchaseFailed("{\"response\":1,\"message\":\"User canceled: payment not approved\"}");
				return;
			}
			if (FindPurchase(sku) != null) {
				GoogleIABManager.RaisePurchaseFailed("{\"response\":7,\"message\":\"Item already owned\"}");
				return;
			}
			Dictionary<string, string> data = new Dictionary<string, string>();
			data["productId"] = sku;
			data["developerPayload"] = developerPayload;
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			purchase.developerPayload = developerPayload;
			purchase.originalJson = JsonSerializer.Serialize(data);
			// This signature is only a SHA-256 hash of originalJson; Google Play's is an RSA
			// signature made with the developer's key.
			purchase.signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(purchase.originalJson)));
			purchases.Add(purchase);
			GoogleIABManager.RaisePurchaseCompleteAwaitingVerification(purchase.originalJson, purchase.signature);
			GoogleIABManager.RaisePurchaseSucceeded(purchase);
		}

		public static void consumeProduct(string sku) {
			GooglePurchase purchase = FindPurchase(sku);
			UnityEngine.Debug.Log("GoogleIAB/consumeProduct sku=" + sku + " owned=" + (purchase != null));
			if (purchase == null) {
				GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku);
				return;
			}
			purchases.Remove(purchase);
			GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
		}

		private static GooglePurchase FindPurchase(string sku) {
			foreach (GooglePurchase purchase in purchases) {
				if (purchase.productId == sku) {
					return purchase;
				}
			}
			return null;
		}
	}

	public static class JsonExtensions
	{
		// Whole numbers come back as int, so (int)json["response"] works.
		public static Dictionary<string, object> dictionaryFromJson(this string json) {
			return P31RestKit.JsonReader.Parse(json) as Dictionary<string, object>;
		}
	}
}
