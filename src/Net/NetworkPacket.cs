namespace CrystalNetClient
{
	/// <summary>
	/// One message between the client and the game server: its protocol pair and its data.
	/// </summary>
	public class NetworkPacket
	{
		public int protocol;

		public int subProtocol;

		public object data;

		public NetworkPacket(int _protocol, int _subProtocol, object _data)
		{
			protocol = _protocol;
			subProtocol = _subProtocol;
			data = _data;
		}

		public T GetPacketData<T>()
		{
			return (T)data;
		}
	}
}
