/// <summary>
/// What ThirdPlatformMgr forwards to the provider's platform object.
/// </summary>
public interface IThirdPlatform
{
	/// <summary>
	/// TThirdPlatform also declares processSDKLogin and processExitGame, which this interface
	/// lacks.
	/// </summary>
	int processSDKVersionUpdate();

	/// <summary>
	/// The switch flag is an int, not a bool.
	/// </summary>
	void processSDKReLogin(int isSwitchAccount);

	void processGameRetureLoginScreen();

	void processEnterCreationRole();

	void processEnterGame(string accountMSG);

	void processUserLevelUp(int level);

	int getSDKUserCenterAmount();

	string getSDKUserCenterCententForIndex(int index);

	void processSDKUserCenterForIndex(int index);

	int getIsOpenPlatformScreen(string payMSG);

	void setPlatformPayOrderID(string orderID);

	void processPlatformPay(string payMSG);

	void statisticalInterface(string statisticalMSG);

	string getSDKConfig(string content);

	void pushLocalNotification(string content);
}
