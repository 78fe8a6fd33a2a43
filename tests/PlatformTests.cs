/*
 * Checks ThirdPlatformMgr on the FacebookForAndroid setup that GameFixture's launch produced. It
 * covers startup wiring, Facebook and QuickSDK sign-in, account switching and logout, exit,
 * Android defaults, login statistics, platform type switches, role data and the pay step log.
 * xUnit makes a fresh instance per test: the constructor hooks the login and logout callbacks to
 * the list and counter, and Dispose unhooks them. FB.StandInAccount(null, null) at both ends
 * leaves no Facebook account between tests.
 */
using System.Collections.Generic;
using CrystalNetClient;
using Facebook;
using quicksdk;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PlatformTests : System.IDisposable
{
	private readonly ThirdPlatformMgr mgr = PluginSingleton<ThirdPlatformMgr>.Instance;

	private readonly List<string[]> logins = new List<string[]>();

	private int logouts;

	public PlatformTests()
	{
		mgr.userLoginCallBack += OnLogin;
		mgr.userLogoutCallBack += OnLogout;
		FB.StandInAccount(null, null);
	}

	public void Dispose()
	{
		mgr.userLoginCallBack -= OnLogin;
		mgr.userLogoutCallBack -= OnLogout;
		FB.StandInAccount(null, null);
	}

	private void OnLogin(string _token, string _user, string _channel)
	{
		logins.Add(new[] { _token, _user, _channel });
	}

	private void OnLogout()
	{
		logouts++;
	}

	[Fact]
	public void StartLoadsTablesAndStartsThePlatform()
	{
		Assert.Equal(3, RefCard.card.Count);
		Assert.Equal("FacebookForAndroid", PluginSingleton<VersionMgr>.Instance.nameThirdPlatformAccessType);

		// One GameObject, named ThirdPlatformAccess, carries the Android and QuickSDK components,
		// and it is also the object of the pay manager and the analysis.
		GameObject access = FacebookHandle.getInstance().gameObject;
		Assert.Equal("ThirdPlatformAccess", access.name);
		Assert.NotNull(access.GetComponent<CrystalForAndroid>());
		Assert.NotNull(access.GetComponent<QuickDelegate>());
		Assert.Same(access, Aries_PayManager.getInstance().gameObject);
		Assert.Same(access, Aries_GameDataStatisticalAnalysis.getInstance().gameObject);
		Assert.Equal("facebook", TalkingDataGA.ChannelId);
		Assert.True(FB.IsInitialized);

		// The inventory was asked for GoogleSettings.json's SKUs: one of them has its price for the
		// charge request, a SKU that the shop does not sell has none.
		Aries_PayManager.getInstance().Purchase("crystal_60", "order-start");
		Aries_PayManager.getInstance().Purchase("not_sold", "order-not-sold");
		Assert.Equal(0.99, TDGAVirtualCurrency.Charges["order-start"].CurrencyAmount);
		Assert.Equal("crystal_60", TDGAVirtualCurrency.Charges["order-start"].IapId);
		// A SKU without a price yields no charge record at all.
		Assert.False(TDGAVirtualCurrency.Charges.ContainsKey("order-not-sold"));
	}

	[Fact]
	public void FacebookSignInRaisesLoginWithTokenAndUser()
	{
		// Without a Facebook account the login attempt raises no callback and leaves Facebook
		// signed out.
		mgr.processSDKLogin();
		Assert.Empty(logins);
		Assert.False(FB.IsLoggedIn);

		FB.StandInAccount("fb-user", "fb-token");
		mgr.processSDKLogin();
		// Facebook logins pass the token first and then the user, with an empty channel.
		Assert.Equal(new[] { "fb-token", "fb-user", "" }, Assert.Single(logins));
		// The dialog paused the game and gave it back.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void QuickSdkSignInSwitchAndLogout()
	{
		QuickSDK sdk = QuickSDK.getInstance();
		sdk.channel = 7;
		sdk.StandInLoginSuccess("q-user", "q-token");
		// QuickSDK logins carry the channel number as text, here 7.
		Assert.Equal(new[] { "q-token", "q-user", "7" }, Assert.Single(logins));

		int requests = sdk.loginRequests;
		sdk.StandInLoginFailed("network");
		// A failed login sends exactly one new login request.
		Assert.Equal(requests + 1, sdk.loginRequests);

		using (WinMsgRecorder recorder = new WinMsgRecorder(WinMsgType.LogoutCallBack))
		{
			// Switching accounts logs the old one out first, giving one logout callback and one
			// LogoutCallBack window message.
			sdk.StandInSwitchAccount("q-user2", "q-token2");
			Assert.Equal(1, logouts);
			Assert.Single(recorder.messages);

			// The stored account signs in, not Facebook, and only once.
			FB.StandInAccount("fb-user", "fb-token");
			mgr.processSDKLogin();
			// The next processSDKLogin uses the switched account once, and the call after it falls
			// back to Facebook.
			Assert.Equal(new[] { "q-token2", "q-user2", "7" }, logins[1]);
			mgr.processSDKLogin();
			Assert.Equal(new[] { "fb-token", "fb-user", "" }, logins[2]);

			sdk.StandInLogout();
			Assert.Equal(2, logouts);
			Assert.Equal(2, recorder.messages.Count);
		}

		Application.QuitRequested = false;
		// QuickDelegate's exit success asks the application to quit.
		FacebookHandle.getInstance().GetComponent<QuickDelegate>().onExitSuccess();
		Assert.True(Application.QuitRequested);
	}

	[Fact]
	public void ExitGameSignsOutOfFacebook()
	{
		FB.StandInAccount("fb-user", "fb-token");
		mgr.processSDKLogin();
		Assert.True(FB.IsLoggedIn);

		Application.QuitRequested = false;
		// On the Facebook platform, exiting signs out of Facebook and does not quit. Under Local,
		// further down, it quits.
		mgr.processExitGame();
		Assert.False(FB.IsLoggedIn);
		Assert.False(Application.QuitRequested);
	}

	[Fact]
	public void AndroidBridgeAnswersItsDefaults()
	{
		Assert.Equal(new List<string> { "ANDROID", "", "", "" }, mgr.GetCollectDeviceInfo());
		Assert.Equal(0, mgr.processSDKVersionUpdate());
		Assert.Equal(0, mgr.getSDKUserCenterAmount());
		Assert.Equal("", mgr.getSDKUserCenterCententForIndex(0));
		Assert.Equal(0, mgr.getIsOpenPlatformScreen("pay"));
		Assert.Equal("", mgr.GetDeviceName());
	}

	[Fact]
	public void LoginStatisticsFileUnderTheDeviceOnlyWithAnOrder()
	{
		int events = TalkingDataGA.Events.Count;
		// Without the second argument no event is recorded. With "20", one event is filed under
		// the device account with the Facebook account type.
		mgr.LoginInfoStatistics(1);
		Assert.Equal(events, TalkingDataGA.Events.Count);

		mgr.LoginInfoStatistics(2, "20");
		TalkingDataGA.EventRecord record = TalkingDataGA.Events[events];
		Assert.Equal("登入状态", record.EventId);
		Assert.Equal(2, record.EventData["login_status"]);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, record.Account.AccountId);
		Assert.Equal(AccountType.Facebook, record.Account.AccountType);
	}

	[Fact]
	public void PlatformTypeDecidesWhatIsForwarded()
	{
		try
		{
			// The default type is not counted as being in the Russian region.
			Assert.False(mgr.IsCurrentRegion(ThirdPlatformAccessType.ru_RU_REGION));
			Assert.True(mgr.IsThirdPlatform());

			mgr.thirdPlatformAccessType = ThirdPlatformAccessType.RUGoogleForAndroid;
			Assert.True(mgr.IsCurrentRegion(ThirdPlatformAccessType.ru_RU_REGION));
			// RUGoogleForAndroid is in the Russian region and is not a third platform, but it
			// still has the interface. It reports init flag 0 even after initSDKFlag is set to 1.
			Assert.False(mgr.IsThirdPlatform());
			Assert.True(mgr.IsHaveThirdPlatformInterface());
			mgr.initSDKFlag = 1;
			Assert.Equal(0, mgr.getSDKInitFlag());

			mgr.thirdPlatformAccessType = ThirdPlatformAccessType.ru_RU_REGION;
			// The ru_RU_REGION value itself does not count as being in that region.
			Assert.False(mgr.IsCurrentRegion(ThirdPlatformAccessType.ru_RU_REGION));

			mgr.thirdPlatformAccessType = ThirdPlatformAccessType.Local;
			Assert.Equal("", mgr.GetCurThirdPlatformChargeName());
			Application.QuitRequested = false;
			mgr.processExitGame();
			Assert.True(Application.QuitRequested);
		}
		finally
		{
			// The type is restored because every test shares the manager.
			mgr.thirdPlatformAccessType = ThirdPlatformAccessType.FacebookForAndroid;
		}
	}

	[Fact]
	public void RoleDataComesFromPlayerAndGuild()
	{
		PlayerInfo player = PluginSingleton<PlayerInforMgr>.Instance.playerInfo;
		player.id = 42;
		player.name = "Hero";
		player.teamLevel = 17;
		player.crystal = 880;
		player.vipLevel.VIPLevel = 3;
		player.createTime = 1500000000123L;
		PluginSingleton<GuildMgr>.Instance.guildInfo.name = "Guild";

		UpdateRoleData data = mgr.createUpdateRoleData(UpdateRoleType.CreateRole, 5, "Server 5");

		// Every value comes back as text. createTime 1500000000123 in milliseconds becomes
		// 1500000000 seconds, with the 123 dropped.
		Assert.Equal(new[] { "880", "42", "17", "Hero", "Guild", "5", "Server 5", "3", "1500000000" },
			new[] { data.gameRoleBalance, data.gameRoleID, data.gameRoleLevel, data.gameRoleName, data.partyName, data.serverID, data.serverName, data.vipLevel, data.roleCreateTime });
		Assert.Equal(UpdateRoleType.CreateRole, data.updateType);
	}

	[Fact]
	public void PlatformPaySendsTheStepOnlyWhenAsked()
	{
		PluginSingleton<PlayerInforMgr>.Instance.playerInfo.id = 42;
		int sent = GameServer.received.Count;
		// With addErrorStepLog off, paying sends no packet.
		mgr.processPlatformPay("pay-1");
		Assert.Equal(sent, GameServer.received.Count);

		PluginSingleton<VersionMgr>.Instance.addErrorStepLog = true;
		try
		{
			mgr.processPlatformPay("pay-2");
		}
		finally
		{
			PluginSingleton<VersionMgr>.Instance.addErrorStepLog = false;
		}
		NetworkPacket packet = GameServer.received[sent];
		Assert.Equal(3000, packet.protocol);
		// The step text is the player id 42, an underscore, then the step name and the pay
		// message.
		Assert.Equal("42_04SendSDK---payMsg:pay-2", packet.GetPacketData<c2g.C3000_ClientOptStep.data>().step);
	}
}
