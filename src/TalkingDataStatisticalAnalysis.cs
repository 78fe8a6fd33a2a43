/*
 * Reports game lifecycle events to TalkingData's game analytics SDK, and Init must run first
 * because it calls TalkingDataGA.OnStart. The download and login-status methods register the
 * account under the caller's account string and take its type from the channel name. The server,
 * role, city, tutorial and level-up methods instead key the account by the device identifier and
 * attach the user ID as the account name. Most events carry a parameter dictionary keyed by the
 * protected constants. Mission and charge calls are forwarded directly to TDGAMission and
 * TDGAVirtualCurrency.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TalkingDataStatisticalAnalysis: IGameDataStatisticalAnalysis
{
    #region 全局属性
    /// <summary>
    /// These values are the parameter names recorded with each event, so changing one changes what
    /// appears in the analytics data. ThirdPlatformUID is sent as user_id and carries the userID
    /// arguments.
    /// </summary>
    protected const string  ServerID = "server_id";
    protected const string  ServerName = "server_name";
    protected const string LoginStatus = "login_status";
    protected const string ThirdPlatformUID = "user_id";
    protected const string PlayerID = "player_id";
    protected const string PlayerName = "player_name";
    protected const string PlayerLv = "player_lv";
    protected const string GuideName = "guide_name";
    protected const string Crystal = "crystal";
    protected const string VipLv = "vip_lv";
    #endregion


    public void Init()
    {
        Debug.Log("Unity SDK  init begin ");
         // The app ID comes from the TalkingDataSetting singleton, and the platform name from
         // ThirdPlatformMgr is passed as the second argument to OnStart.
         string appID = TalkingDataSetting.Instance.AppId;
        TalkingDataGA.OnStart(appID, PluginSingleton<ThirdPlatformMgr>.Instance.GetCurThirdPlatformName());
        Debug.Log("Unity SDK  init completed ");
       
    }

    public void EnterGameWindow_StartDownload(string account, string channelName)
    {
        // SetAccount returns the account object for this string, and the type is then set on it.
        // The download events themselves carry no parameters.
        TDGAAccount gaccount = TDGAAccount.SetAccount(account);
        gaccount.SetAccountType(GetAccountType(channelName));
        TalkingDataGA.OnEvent("EnterGame_开始下载", null);
    }

    public void EnterGameWindow_FinishDownload(string account, string channelName)
    {
        TDGAAccount gaccount = TDGAAccount.SetAccount(account);
        gaccount.SetAccountType(GetAccountType(channelName));
        TalkingDataGA.OnEvent("EnterGame_完成下载", null);
    }

    public void ProcessSDKLogin()
    {
        TalkingDataGA.OnEvent("SDK登入", null);
    }

    public void ProcessGameRetureLoginScreen()
    {
		TalkingDataGA.OnEvent  ("返回登入界面", null);
    }

    public void ConfirmLoginSever(long userID, long playerID, int serverID, string serverName)
    {
        // The device identifier, not the login account string, becomes the account key here. The
        // same player can therefore be recorded under a different key than in LoginInfo.
        string deviceId = PluginSingleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        TDGAAccount gaccount = TDGAAccount.SetAccount(deviceId);
        gaccount.SetAccountName(userID.ToString());
        gaccount.SetGameServer(serverName);
        // Dictionary.Add throws on a duplicate key, so each constant may be added only once per
        // event; the long and int values are boxed as objects.
        Dictionary<string, object> dic=new Dictionary<string, object>();
        dic.Add(ThirdPlatformUID, userID);
        dic.Add(PlayerID, playerID);
        dic.Add(ServerID, serverID);
        dic.Add(ServerName, serverName);
        TalkingDataGA.OnEvent("确认选服登入", dic);

    }

    public void OpenCreateRoleWindow()
    {
        TalkingDataGA.OnEvent("开始创建角色",null);
    }

    public void CreateRoleSucess(long userID, int selectServer, string serverName)
    {
        string deviceId = PluginSingleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        TDGAAccount gaccount = TDGAAccount.SetAccount(deviceId);
        gaccount.SetAccountName(userID.ToString());
        gaccount.SetGameServer(serverName);
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(ThirdPlatformUID, userID);
        dic.Add(ServerID, selectServer);
        dic.Add(ServerName, serverName);
        TalkingDataGA.OnEvent("成功始创建角色",dic);

    }

    public void LoginInfo(string account, string channelName, int status)
    {
        // The status integer is sent unchanged as login_status, for example 1 becomes
        // {"login_status": 1}.
        TDGAAccount gaccount = TDGAAccount.SetAccount(account);
        gaccount.SetAccountType(GetAccountType(channelName));
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(LoginStatus, status);
        TalkingDataGA.OnEvent("登入状态",dic);
    }

    public void EnterCity(long userID, int selectServer, string serverName, long playerId, string name, int teamLevel, string guideName, int crystal, int vipLv)
    {
        string deviceId = PluginSingleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        TDGAAccount gaccount = TDGAAccount.SetAccount(deviceId);
        gaccount.SetAccountName(userID.ToString());
        gaccount.SetGameServer(serverName);
        // teamLevel sets the account level and is also sent as the player_lv parameter, so both
        // always match for this event.
        gaccount.SetLevel(teamLevel);
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(ThirdPlatformUID, userID);
        dic.Add(ServerID, selectServer);
        dic.Add(ServerName, serverName);
        dic.Add(PlayerID, playerId);
        dic.Add(PlayerName, name);
        dic.Add(PlayerLv, teamLevel);
        dic.Add(GuideName, guideName);
        dic.Add(Crystal, crystal);
        dic.Add(VipLv, vipLv);
        TalkingDataGA.OnEvent("进入主城", dic);

    }

    public void CreatTeach(long userID, int selectServer, string serverName)
    {
        string deviceId = PluginSingleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        TDGAAccount gaccount = TDGAAccount.SetAccount(deviceId);
        gaccount.SetAccountName(userID.ToString());
        gaccount.SetGameServer(serverName);
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add(ThirdPlatformUID, userID);
        dic.Add(ServerID, selectServer);
        dic.Add(ServerName, serverName);
        TalkingDataGA.OnEvent("创建教学关卡", dic);
    }

    public void StartTechDungeon(long userID, int selectServer, string serverName, long id, string creatName)
    {
        // Only creatName is used, as the mission name. EndTechDungeon must pass the same string
        // for TalkingData to pair the begin with the completion.
        TDGAMission.OnBegin(creatName);
    }

    public void EndTechDungeon(long userID, int selectServer, string serverName, long id, string creatName)
    {
        TDGAMission.OnCompleted(creatName);
    }

    public void ProcessUserLevelUp(long userID, int selectServer, string serverName, long id, string name, int lvl)
    {
        string deviceId = PluginSingleton<ThirdPlatformMgr>.Instance.GetDeviceUniqueIdentifier();
        // Only lvl is used: it updates the level on the device-keyed account, and no event is
        // sent.
        TDGAAccount gaccount = TDGAAccount.SetAccount(deviceId);
        gaccount.SetLevel(lvl);
    }

    public void PickUpSevenLoginPrize()
    {
        TalkingDataGA.OnEvent("七日签到奖励", null);
    }

    public void OpenShopBuyCrystalWindow()
    {
        TalkingDataGA.OnEvent("打开商店", null);
    }

    public void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        // All six arguments are passed unchanged. The orderId is the key that OnChargeSuccess
        // later uses to mark this request as paid.
        TDGAVirtualCurrency.OnChargeRequest(orderId,iapId,currencyAmount,currencyType,virtualCurrencyAmount,paymentType);
    }

    public void OnChargeSuccess(string orderId)
    {
        TDGAVirtualCurrency.OnChargeSuccess(orderId);
    }

    private AccountType GetAccountType(string channelName)
    {
        AccountType eaccountType = AccountType.ANONYMOUS;
        // ToLower followed by Contains matches "facebook" in any case anywhere in the name, so
        // "FaceBook_CN" gives Facebook. Any other name, including an empty one, stays ANONYMOUS
        // and logs a message, and a null channelName throws at ToLower.
        if (channelName.ToLower().Contains("facebook"))
        {
            eaccountType = AccountType.Facebook;
        }
        else
        {
            Debug.Log("位置平台");
        }
        return eaccountType;
    }
}
