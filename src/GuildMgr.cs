/// <summary>
/// Shared guild details; the name starts as an empty string, not null.
/// </summary>
public class GuildMgr : PluginSingleton<GuildMgr>
{
	public GuildInfo guildInfo = new GuildInfo();
}

public class GuildInfo
{
	public string name = string.Empty;
}
