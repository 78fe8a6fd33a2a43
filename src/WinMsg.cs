/*
 * Listeners register per type; sending a type that was never registered does nothing.
 */
using System.Collections.Generic;

public enum WinMsgType
{
	ShowMessage,
	LogoutCallBack,
}

/// <summary>
/// The windows' message bus: SendMsg calls each listener registered for that type.
/// </summary>
public static class WinMsg
{
	public delegate void MsgListener(params object[] _args);

	private static Dictionary<WinMsgType, List<MsgListener>> listeners = new Dictionary<WinMsgType, List<MsgListener>>();

	public static void AddListener(WinMsgType _type, MsgListener _listener)
	{
		List<MsgListener> list;
		if (!listeners.TryGetValue(_type, out list))
		{
			list = new List<MsgListener>();
			listeners.Add(_type, list);
		}
		// Duplicates are allowed: a listener added twice runs twice, and each RemoveListener takes
		// out one copy.
		list.Add(_listener);
	}

	public static void RemoveListener(WinMsgType _type, MsgListener _listener)
	{
		List<MsgListener> list;
		if (listeners.TryGetValue(_type, out list))
		{
			list.Remove(_listener);
		}
	}

	public static void SendMsg(WinMsgType _type, params object[] _args)
	{
		List<MsgListener> list;
		if (!listeners.TryGetValue(_type, out list))
		{
			return;
		}
		// The snapshot lets a listener add or remove others mid-send; changes apply from the next
		// send.
		foreach (MsgListener listener in list.ToArray())
		{
			// Every listener gets the same args array.
			listener(_args);
		}
	}
}
