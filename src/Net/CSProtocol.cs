using System.Collections.Generic;
using CrystalNetClient;

namespace CSProtocol
{
	public enum S_Protocol
	{
		S_SYSTEM = 1,
	}

	public enum SCSystem
	{
		SCSYS_SEND_UNIVERSE = 1,
	}

	public enum eChannelsClientType
	{
		GAME = 1,
		GAMEASSISTANT = 2,
	}
}

namespace c2g
{
	/// <summary>
	/// A notice that the server sends to every client.
	/// </summary>
	public class S_SendUniverse
	{
		public class data
		{
			public string key;

			public List<string> messages;

			public int clientType;

			public int messageType;
		}
	}

	public class C0974_NotifyBuyCrystal
	{
		public class data
		{
			public string orderID;

			public string signedData;

			public string signature;
		}
	}

	public class C3000_ClientOptStep
	{
		public class data
		{
			public string step;
		}
	}
}

/// <summary>
/// Tells the server of a store purchase, with the store's signed data for it to verify.
/// </summary>
public static class make_C0974_NotifyBuyCrystal
{
	public const int Protocol = 974;

	public static NetworkPacket Make(string _orderID, string _signedData, string _signature)
	{
		c2g.C0974_NotifyBuyCrystal.data data = new c2g.C0974_NotifyBuyCrystal.data();
		data.orderID = _orderID;
		data.signedData = _signedData;
		data.signature = _signature;
		return new NetworkPacket(Protocol, 0, data);
	}
}

public static class make_C3000_ClientOptStep
{
	public const int Protocol = 3000;

	public static NetworkPacket Make(string _step)
	{
		c2g.C3000_ClientOptStep.data data = new c2g.C3000_ClientOptStep.data();
		data.step = _step;
		return new NetworkPacket(Protocol, 0, data);
	}
}
