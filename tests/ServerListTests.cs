/*
 * Feeds ThirdServerListMgr.Init a JSON server list with good, partial and malformed entries, then
 * checks the ServerInfo table built from it.
 */
using System.Collections.Generic;
using Xunit;

[Collection("Game")]
public class ServerListTests
{
	[Fact]
	public void ProviderListBecomesServerInfo()
	{
		ThirdServerListMgr mgr = PluginSingleton<ThirdServerListMgr>.Instance;
		// The list is cleared first so that it holds only this list's recommendations.
		mgr.enRecommentLast.Clear();
		mgr.Init("[{\"server_id\":\"1\",\"name\":\"One\",\"socket_domain\":\"one.game.test\",\"socket_port\":\"9001|9002\",\"status\":\"2\",\"is_recommend\":\"1\"},"
			+ "{\"server_id\":\"2\",\"name\":\"Two\",\"status\":\"4\"},"
			+ "{\"server_id\":\"3\",\"status\":\"3\",\"is_recommend\":\"1\",\"server_url\":\"http://three.game.test:8080/list\"},"
			+ "{\"server_id\":\"4\",\"server_port\":\"80\",\"server_port\":\"81\"},"
			+ "{\"server_id\":\"5\",\"no colon here\"},"
			+ "{\"server_id\":\"abc\",\"name\":\"first bad\"},{\"server_id\":\"def\",\"name\":\"second bad\"}]");

		// Entry 4 (a repeated key) and entry 5 (a pair with no colon) yield no server. Both
		// non-numeric ids map to 0, and the first of them stays.
		Assert.Equal(new List<int> { 1, 2, 3, 0 }, new List<int>(mgr.crystalServerList.Keys));
		ServerInfo one = mgr.crystalServerList[1];
		// From 9001|9002 only the first port is kept.
		Assert.Equal(new[] { "One", "one.game.test", "9001", "" }, new[] { one.name, one.ip, one.port, one.number });
		Assert.Equal(ServerStatus.New, one.status);
		Assert.Equal(ServerLoadState.Green, one.load);
		Assert.Equal(ServerStatus.ShutDown, mgr.crystalServerList[2].status);
		Assert.Equal(ServerLoadState.Red, mgr.crystalServerList[3].load);
		Assert.Equal("", mgr.crystalServerList[3].name);
		Assert.Equal("first bad", mgr.crystalServerList[0].name);
		Assert.Equal("http://three.game.test:8080/list", mgr.thirdServerList["3"].server_url);
		// Recommended servers 1 and 3 come out in reverse order.
		Assert.Equal(new List<int> { 3, 1 }, mgr.enRecommentLast);
	}
}
