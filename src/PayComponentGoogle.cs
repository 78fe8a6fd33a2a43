/*
 * Connects Google Play in-app billing through the Prime31 plugin to the game's pay manager. Init
 * subscribes to the plugin events and starts billing. Once billing is supported, an inventory
 * query fills the product dictionary and caches purchases that are owned but not yet consumed.
 * Purchase reports a charge request using the cached price, then starts the purchase. Each
 * successful purchase is consumed, and only a successful consume passes the receipt to the game.
 * Init adds its handlers again on every call, so calling it twice makes each event fire twice.
 */
using System;
using System.Collections.Generic;
using Prime31;

public class PayComponentGoogle : IPayComponent
{
	protected const string App_Key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	protected Dictionary<string, GoogleSkuInfo> skusDic; // 库存信息字典(key: 商品id)

	/// <summary>
	/// Set only by the inventory result and cleared once consumed, so each cached purchase is
	/// consumed at most once per query.
	/// </summary>
	protected List<GooglePurchase> unFinishPurchases; // 未完成订单

	/// <summary>
	/// Cached purchases are consumed only when this is true and the inventory has arrived;
	/// whichever of CheckUnfinishOrder and the inventory result comes second triggers the consume.
	/// </summary>
	private bool hanleOrder = false; // 处理订单

	
	public void Init ()
	{
		this.hanleOrder = false;
		

		// 监听事件
		GoogleIABManager.billingSupportedEvent += this.billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += this.billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += this.queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += this.queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += this.purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += this.purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += this.purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += this.consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += this.consumePurchaseFailedEvent;

		string appKey = GoogleSetting.Instance.AppKey;

		// Start Billing
		GoogleIAB.init( appKey );
	}

	public void Purchase (string productID, string orderId)
	{
		// The dictionary is null until the first inventory query succeeds, so an early call skips
		// the charge report.
		if (this.skusDic != null && this.skusDic.ContainsKey (productID)) {

			GoogleSkuInfo skuInfo = this.skusDic[productID];
			// The first three characters are dropped, so "US$1.99" becomes "1.99" and parses to
			// 1.99; double.Parse throws if the rest is not a number.
			string price = skuInfo.price.Remove(0, 3);	// 去除货币符号
			UnityEngine.Debug.Log("Purchase, skuInfo.price == " + skuInfo.price);
			UnityEngine.Debug.Log("Purchase, str_price == " + price);
			double nPrice = double.Parse( price );
			UnityEngine.Debug.Log("Purchase, price == " + nPrice);
       
			Aries_PayManager.getInstance().OnChargeRequest(orderId, skuInfo.productId, nPrice, skuInfo.priceCurrencyCode, 1, "google");
		}
		else {
			UnityEngine.Debug.LogError("找不到对应商品id == " + productID);
		}

		// 调用SDK发起购买
		GoogleIAB.purchaseProduct(productID, orderId);
	}

	public void CheckUnfinishOrder ()
	{
		// 允许处理未完成订单
		this.hanleOrder = true;

		this.HanleUnfinishOrder ();
	}


	// 处理未完成订单

	protected void HanleUnfinishOrder ()
	{
		// 如果允许处理未完成订单
		if (this.hanleOrder && this.unFinishPurchases != null) {

			// 消除每一个订单
			foreach (GooglePurchase order in this.unFinishPurchases) {
				this.ConsumeProduct (order.productId);
			}

			this.unFinishPurchases = null;
		}
	}

	// 查询库存
	protected void QueryInventory ()
	{
		string[] skus = GoogleSetting.Instance.Stus;

		GoogleIAB.queryInventory( skus );
	}

	// 消除产品
	protected void ConsumeProduct (string productID)
	{
		GoogleIAB.consumeProduct( productID );
	}

	// 通知游戏支付成功
	protected void NotifyPayScuess (GooglePurchase purchase)
	{
		// Called only after a successful consume, so the game hears of a purchase once it can be
		// bought again.
		Aries_PayManager.getInstance().onGooglePayOrderIDCallBack(purchase.developerPayload, purchase.originalJson, purchase.signature);
	}

	protected bool CheckProduct (string productID)
	{
		return this.skusDic != null && this.skusDic.ContainsKey(productID);
	}


	#region 事件
	private void billingSupportedEvent ()
	{
		UnityEngine.Debug.Log( "billingSupportedEvent" );

		// 查询商品库存
		this.QueryInventory();
	}


	private void billingNotSupportedEvent (string error)
	{
		UnityEngine.Debug.Log( "billingNotSupportedEvent: " + error );
	}


	private void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		UnityEngine.Debug.Log (string.Format("queryInventorySucceededEvent, purchases.count == {0}, skus.count == {1}", purchases.Count, skus.Count));
		// The dictionary is rebuilt on every query; Add throws if two returned products share a
		// productId.
		if (this.skusDic == null) {
			this.skusDic = new Dictionary<string, GoogleSkuInfo>();
		} else {
			this.skusDic.Clear();
		}
		foreach (GoogleSkuInfo sku in skus) {
			this.skusDic.Add( sku.productId, sku );
			UnityEngine.Debug.Log( sku.ToString() );
		}

		if( purchases != null ) {
			for( int i = 0; i < purchases.Count; i++ ) {
				UnityEngine.Debug.Log ("未完成订单：" + purchases[i].ToString());
			}
		}

		// 缓存未完成订单
		this.unFinishPurchases = purchases;

		this.HanleUnfinishOrder ();
	}


	private void queryInventoryFailedEvent (string error)
	{
		UnityEngine.Debug.Log( "queryInventoryFailedEvent: " + error );
	}


	private void purchaseCompleteAwaitingVerificationEvent (string purchaseData, string signature)
	{
		UnityEngine.Debug.Log( "purchaseCompleteAwaitingVerificationEvent" );
		UnityEngine.Debug.Log( "purchaseData: " + purchaseData );
		UnityEngine.Debug.Log( "signature: " + signature );
	}


	private void purchaseSucceededEvent (GooglePurchase purchase)
	{
		UnityEngine.Debug.Log( "purchaseSucceededEvent: " + purchase );

		// 消除产品
		this.ConsumeProduct( purchase.productId );
	}


	private void purchaseFailedEvent (string error)
	{
		UnityEngine.Debug.Log( "purchaseFailedEvent: " + error );
		var json = error.dictionaryFromJson();
		// A missing "response" key gives -1, which matches no handled case.
		int responseCode = json.ContainsKey( "response" ) ? (int)json["response"] : -1;
		if( responseCode == 7 ) {   // 7是已经拥有商品
			// 查询订单
			this.QueryInventory();
		}
	}

	private void consumePurchaseSucceededEvent (GooglePurchase purchase)
	{
		UnityEngine.Debug.Log( "consumePurchaseSucceededEvent, " + purchase.ToString() );

		// 通知游戏支付成功
		this.NotifyPayScuess( purchase );
	}


	private void consumePurchaseFailedEvent (string error)
	{
		UnityEngine.Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	#endregion
}
