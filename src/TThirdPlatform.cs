using UnityEngine;

/// <summary>
/// Base of the platform components. The login handles report through OnLoginCallBack and
/// OnLogoutCallBack, which hand on to ThirdPlatformMgr; during an account switch the new account
/// waits in Token, UserID and ChannelID until ThirdPlatformMgr.processSDKLogin reads it.
/// </summary>
public abstract class TThirdPlatform : MonoBehaviour, IThirdPlatform
{
	public bool IsSwitchAcc;

	public string Token = string.Empty;

	public string UserID = string.Empty;

	public string ChannelID = string.Empty;

	public abstract int processSDKVersionUpdate();

	public abstract void processSDKLogin();

	public abstract void processSDKReLogin(int isSwitchAccount);

	public abstract void processGameRetureLoginScreen();

	public abstract void processEnterCreationRole();

	public abstract void processEnterGame(string accountMSG);

	public abstract void processUserLevelUp(int level);

	public abstract int getSDKUserCenterAmount();

	public abstract string getSDKUserCenterCententForIndex(int index);

	public abstract void processSDKUserCenterForIndex(int index);

	public abstract int getIsOpenPlatformScreen(string payMSG);

	public abstract void setPlatformPayOrderID(string orderID);

	public abstract void processPlatformPay(string payMSG);

	public abstract void processExitGame();

	public abstract void statisticalInterface(string statisticalStr);

	public abstract string getSDKConfig(string configStr);

	public abstract void pushLocalNotification(string content);

	public void OnLoginCallBack(string _token, string _userId, string _channelId)
	{
		PluginSingleton<ThirdPlatformMgr>.Instance.OnLoginCallBack(_token, _userId, _channelId);
	}

	public void OnLogoutCallBack()
	{
		PluginSingleton<ThirdPlatformMgr>.Instance.OnLogoutCallBack();
	}
}
