public class VersionMgr : PluginSingleton<VersionMgr>
{
	// Russian builds show numbers with their plural words (GameMessage.GetDesc).
	public bool ruPlural;

	public string nameThirdPlatformAccessType = string.Empty;

	// Sends the client's steps to the server as ClientOptStep packets.
	public bool addErrorStepLog;
}
