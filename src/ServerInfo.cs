/// <summary>
/// Server status and load levels, and one server's list entry, whose port is held as text.
/// </summary>
public enum ServerStatus
{
	None,
	Normal,
	New,
	ShutDown,
}

public enum ServerLoadState
{
	None,
	Green,
	Red,
}

public class ServerInfo
{
	public int id;

	public string number;

	public string name;

	public string ip;

	public string port;

	public ServerStatus status;

	public ServerLoadState load;
}
