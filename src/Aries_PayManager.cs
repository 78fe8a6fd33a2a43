/*
 * Routes in-app purchases through a payment component created on Awake and reports charge events
 * to the analytics singleton. When the Google payment callback arrives, it sends the order ID,
 * signed data and signature to the server, then records the charge as successful.
 */
using UnityEngine;

public class Aries_PayManager : MonoBehaviour
{
	private static Aries_PayManager _instance;

	private IPayComponent _payCompnent;

	public static Aries_PayManager getInstance()
	{
		return _instance;
	}

	private void Awake()
	{
		// Set before Init runs; getInstance returns null until some instance has woken.
		_instance = this;
		Init();
	}

	protected void Init()
	{
		_payCompnent = new PayComponentGoogle();
		_payCompnent.Init();
	}

	public void Purchase(string productID, string orderId)
	{
		_payCompnent.Purchase(productID, orderId);
	}

	public void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		Aries_GameDataStatisticalAnalysis.getInstance().OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
	}

	protected void OnChargeSuccess(string orderId)
	{
		Aries_GameDataStatisticalAnalysis.getInstance().OnChargeSuccess(orderId);
	}

	public void CheckUnfinishOrder()
	{
		_payCompnent.CheckUnfinishOrder();
	}

	public void onGooglePayOrderIDCallBack(string orderID, string signedData, string signature)
	{
		Debug.Log(GetType() + $"/onGooglePayOrderIDCallBack/orderID == {orderID}");
		// The server message goes out before the success is recorded for analytics.
		Session.session.Send(make_C0974_NotifyBuyCrystal.Make(orderID, signedData, signature));
		OnChargeSuccess(orderID);
	}
}
