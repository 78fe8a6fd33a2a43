using System.Collections.Generic;
using CrystalNetClient;
using UnityEngine;

/// <summary>
/// Hands each packet from the server to the handlers registered for its protocol pair.
/// </summary>
public class ProtolHandler : PluginSingleton<ProtolHandler>
{
	public delegate void PacketHandler(NetworkPacket _msg);

	private Dictionary<long, List<PacketHandler>> handlers = new Dictionary<long, List<PacketHandler>>();

	private static long Key(int _protocol, int _subProtocol)
	{
		return ((long)_protocol << 32) | (uint)_subProtocol;
	}

	/// <summary>
	/// With _unique the handler is added only when it is not registered for that pair yet.
	/// </summary>
	public void RegisterHandler(int _protocol, int _subProtocol, PacketHandler _handler, bool _unique)
	{
		long key = Key(_protocol, _subProtocol);
		List<PacketHandler> list;
		if (!handlers.TryGetValue(key, out list))
		{
			list = new List<PacketHandler>();
			handlers.Add(key, list);
		}
		if (_unique && list.Contains(_handler))
		{
			return;
		}
		list.Add(_handler);
	}

	public void UnregisterHandler(int _protocol, int _subProtocol, PacketHandler _handler)
	{
		List<PacketHandler> list;
		if (handlers.TryGetValue(Key(_protocol, _subProtocol), out list))
		{
			list.Remove(_handler);
		}
	}

	public void Dispatch(NetworkPacket _packet)
	{
		List<PacketHandler> list;
		if (!handlers.TryGetValue(Key(_packet.protocol, _packet.subProtocol), out list) || list.Count == 0)
		{
			Debug.LogWarning(GetType() + "/Dispatch()/no handler for " + _packet.protocol + "_" + _packet.subProtocol);
			return;
		}
		foreach (PacketHandler handler in list.ToArray())
		{
			handler(_packet);
		}
	}
}
