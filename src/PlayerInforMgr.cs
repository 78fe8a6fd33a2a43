/// <summary>
/// The player's data, filled from the server's login answer.
/// </summary>
public class PlayerInforMgr : PluginSingleton<PlayerInforMgr>
{
	public PlayerInfo playerInfo = new PlayerInfo();
}

public class PlayerInfo
{
	public long id;

	public string name = string.Empty;

	public int teamLevel;

	public int crystal;

	public VipInfo vipLevel = new VipInfo();

	// Milliseconds since 1970.
	public long createTime;
}

public class VipInfo
{
	public int VIPLevel;
}
