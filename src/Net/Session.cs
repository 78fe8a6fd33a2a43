using CrystalNetClient;

/// <summary>
/// The client's link to the game server. Packets from the server go to ProtolHandler.
/// </summary>
public class Session
{
	public static Session session = new Session();

	public void Send(NetworkPacket _packet)
	{
		GameServer.Receive(_packet);
	}

	public void OnReceive(NetworkPacket _packet)
	{
		PluginSingleton<ProtolHandler>.Instance.Dispatch(_packet);
	}
}
