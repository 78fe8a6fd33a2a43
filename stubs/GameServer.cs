// Stand-in for the game's server, which is not here: it keeps every packet that the client's
// Session sends, in order, and can send a packet to the client, which Session hands on.
using System.Collections.Generic;
using CrystalNetClient;

public static class GameServer
{
	public static List<NetworkPacket> received = new List<NetworkPacket>();

	public static void Receive(NetworkPacket _packet)
	{
		UnityEngine.Debug.Log("GameServer/Receive " + _packet.protocol + "_" + _packet.subProtocol);
		received.Add(_packet);
	}

	public static void SendToClient(NetworkPacket _packet)
	{
		Session.session.OnReceive(_packet);
	}
}
