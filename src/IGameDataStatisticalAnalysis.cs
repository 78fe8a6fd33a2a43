/// <summary>
/// An analytics backend behind Aries_GameDataStatisticalAnalysis.
/// </summary>
public interface IGameDataStatisticalAnalysis
{
	void Init();

	/// <summary>
	/// Start and finish take the same account and channel pair, letting a backend match the two.
	/// </summary>
	void EnterGameWindow_StartDownload(string account, string channelName);

	void EnterGameWindow_FinishDownload(string account, string channelName);

	/// <summary>
	/// Takes no arguments, so any account detail must come from what earlier calls passed.
	/// </summary>
	void ProcessSDKLogin();

	void ProcessGameRetureLoginScreen();

	void ConfirmLoginSever(long userID, long playerID, int serverID, string serverName);

	void OpenCreateRoleWindow();

	/// <summary>
	/// Unlike ConfirmLoginSever, this carries no player id, only the user and the server.
	/// </summary>
	void CreateRoleSucess(long userID, int selectServer, string serverName);

	void LoginInfo(string account, string channelName, int status);

	void EnterCity(long userID, int selectServer, string serverName, long playerId, string name, int teamLevel, string guideName, int crystal, int vipLv);

	void CreatTeach(long userID, int selectServer, string serverName);

	void StartTechDungeon(long userID, int selectServer, string serverName, long id, string creatName);

	void EndTechDungeon(long userID, int selectServer, string serverName, long id, string creatName);

	void ProcessUserLevelUp(long userID, int selectServer, string serverName, long id, string name, int lvl);

	void PickUpSevenLoginPrize();

	void OpenShopBuyCrystalWindow();

	/// <summary>
	/// Amounts are doubles; OnChargeSuccess gets only orderId, so matching a success to its request
	/// keys on that id.
	/// </summary>
	void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType);

	void OnChargeSuccess(string orderId);
}
