// Stand-in for the TalkingData game analytics SDK (an analytics service): nothing is sent anywhere
// here, so it keeps in memory what it is told, logs each call, and lets a caller read it all back
// through its public static fields.
using System.Collections.Generic;

public enum AccountType
{
	ANONYMOUS,
	Facebook
}

public static class TalkingDataGA
{
	public class EventRecord
	{
		public string EventId;
		public Dictionary<string, object> EventData;
		// The account last set when the event was filed (null if none was set).
		public TDGAAccount Account;
	}

	public static string AppId;
	public static string ChannelId;
	public static List<EventRecord> Events = new List<EventRecord>();

	public static void OnStart(string appId, string channelId) {
		UnityEngine.Debug.Log("TalkingDataGA/OnStart appId=" + appId + " channel=" + channelId);
		AppId = appId;
		ChannelId = channelId;
	}

	public static void OnEvent(string eventId, Dictionary<string, object> eventData) {
		EventRecord record = new EventRecord();
		record.EventId = eventId;
		record.EventData = eventData;
		record.Account = TDGAAccount.Current;
		Events.Add(record);
		UnityEngine.Debug.Log("TalkingDataGA/OnEvent eventId=" + eventId + " params=" + (eventData == null ? 0 : eventData.Count) + " account=" + (record.Account == null ? "none" : record.Account.AccountId));
	}
}

public class TDGAAccount
{
	// Every account set, by id, and the one set last.
	public static Dictionary<string, TDGAAccount> Accounts = new Dictionary<string, TDGAAccount>();
	public static TDGAAccount Current;

	public string AccountId;
	public AccountType AccountType;
	public string AccountName;
	public string GameServer;
	public int Level;

	public static TDGAAccount SetAccount(string accountId) {
		UnityEngine.Debug.Log("TDGAAccount/SetAccount accountId=" + accountId);
		TDGAAccount account;
		if (!Accounts.TryGetValue(accountId, out account)) {
			account = new TDGAAccount();
			account.AccountId = accountId;
			Accounts[accountId] = account;
		}
		Current = account;
		return account;
	}

	public void SetAccountType(AccountType type) {
		UnityEngine.Debug.Log("TDGAAccount/SetAccountType accountId=" + AccountId + " type=" + type);
		AccountType = type;
	}

	public void SetAccountName(string accountName) {
		UnityEngine.Debug.Log("TDGAAccount/SetAccountName accountId=" + AccountId + " name=" + accountName);
		AccountName = accountName;
	}

	public void SetGameServer(string gameServer) {
		UnityEngine.Debug.Log("TDGAAccount/SetGameServer accountId=" + AccountId + " server=" + gameServer);
		GameServer = gameServer;
	}

	public void SetLevel(int level) {
		UnityEngine.Debug.Log("TDGAAccount/SetLevel accountId=" + AccountId + " level=" + level);
		Level = level;
	}
}

public static class TDGAMission
{
	public static List<string> Begun = new List<string>();
	public static List<string> Completed = new List<string>();

	public static void OnBegin(string missionId) {
		UnityEngine.Debug.Log("TDGAMission/OnBegin missionId=" + missionId);
		Begun.Add(missionId);
	}

	public static void OnCompleted(string missionId) {
		UnityEngine.Debug.Log("TDGAMission/OnCompleted missionId=" + missionId);
		Completed.Add(missionId);
	}
}

public static class TDGAVirtualCurrency
{
	public class ChargeRecord
	{
		public string OrderId;
		public string IapId;
		public double CurrencyAmount;
		public string CurrencyType;
		public double VirtualCurrencyAmount;
		public string PaymentType;
		// Set by OnChargeSuccess with the same order id.
		public bool Succeeded;
	}

	// Charge requests by order id (a repeated order id replaces the earlier request).
	public static Dictionary<string, ChargeRecord> Charges = new Dictionary<string, ChargeRecord>();
	// Every OnChargeSuccess order id in call order, with or without a request.
	public static List<string> Successes = new List<string>();

	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) {
		UnityEngine.Debug.Log(string.Format("TDGAVirtualCurrency/OnChargeRequest orderId={0} iapId={1} amount={2} {3} virtual={4} payment={5}", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType));
		ChargeRecord record = new ChargeRecord();
		record.OrderId = orderId;
		record.IapId = iapId;
		record.CurrencyAmount = currencyAmount;
		record.CurrencyType = currencyType;
		record.VirtualCurrencyAmount = virtualCurrencyAmount;
		record.PaymentType = paymentType;
		Charges[orderId] = record;
	}

	public static void OnChargeSuccess(string orderId) {
		ChargeRecord record;
		bool requested = Charges.TryGetValue(orderId, out record);
		UnityEngine.Debug.Log("TDGAVirtualCurrency/OnChargeSuccess orderId=" + orderId + " requested=" + requested);
		if (requested) {
			record.Succeeded = true;
		}
		Successes.Add(orderId);
	}
}
