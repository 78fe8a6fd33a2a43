/*
 * Wraps the platform SDK behind one singleton. Init fixes the access type to FacebookForAndroid
 * and builds a persistent GameObject that carries the pay, statistics, platform, Facebook and
 * quick-delegate components. The CrystalForAndroid component becomes the IThirdPlatform that most
 * methods forward to. Nearly every forwarding method shares one gate and returns a neutral value
 * (0, an empty string or nothing) when the gate fails. Login either replays stored credentials
 * after an account switch or starts a Facebook login, and results come back through
 * OnLoginCallBack and OnLogoutCallBack. The class also builds statistics strings and role data
 * from the player and guild singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThirdPlatformMgr : PluginSingleton<ThirdPlatformMgr>
{
    /// <summary>
    /// Raised by OnLoginCallBack; the user name and channel id default to empty strings when the
    /// caller omits them.
    /// </summary>
    public delegate void UserLoginCallBack(string _strTokenKey, string username = "", string channelID = "");

    public delegate void UserLogoutCallBack();

    public static bool checkSDKUpdate = false;

    public static string[] platforms = new string[]
    {
        "VK",
        "FB",
        "Google",
        "Weixin",
        "QQ",
        "GameCenter"
    };

    public ThirdPlatformAccessType thirdPlatformAccessType;

    /// <summary>
    /// Assigned only in Init from CreatePlatformInstance, and every method that passes its gate
    /// calls through it, so Init has to run before any of them.
    /// </summary>
    private IThirdPlatform thridPlatform;

    private string _iosUserCenterContentList = string.Empty;

    public bool updateSDKFinish;

    public bool hasInitWeRec;

    /// <summary>
    /// getSDKInitFlag resets this to 0 on each read while the access type is not a third platform,
    /// so a value stored here is only visible on third platforms.
    /// </summary>
    public int initSDKFlag;

    public string loginedDeviceID = string.Empty;

    public long userId;

    /// <summary>
    /// Both events are invoked only when they have subscribers; OnLoginCallBack and
    /// OnLogoutCallBack also log whether or not anyone is subscribed.
    /// </summary>
    public event UserLoginCallBack userLoginCallBack;

    public event UserLogoutCallBack userLogoutCallBack;

    public string IosIdfa
    {
        get;
        set;
    }

    public string RenYunAppKey
    {
        get;
        set;
    }

    public string PacketName
    {
        get;
        set;
    }

    /// <summary>
    /// Static and persisted through LocalSave under the key "IdentificationCode", so the value is
    /// shared by all callers and outlives the current session.
    /// </summary>
    public static string IdentificationCode
    {
        get
        {
            return LocalSave.GetString("IdentificationCode");
        }
        set
        {
            LocalSave.SetString("IdentificationCode", value);
        }
    }

    /// <summary>
    /// Builds the platform instance after the access type is set and publishes the type's enum name
    /// to VersionMgr, so later type checks and the version manager agree on the channel.
    /// </summary>
    public void Init()
    {
        this.thirdPlatformAccessType = ThirdPlatformAccessType.FacebookForAndroid;
        this.thridPlatform = this.CreatePlatformInstance();
        PluginSingleton<VersionMgr>.Instance.nameThirdPlatformAccessType = this.thirdPlatformAccessType.ToString();
    }

    /// <summary>
    /// The gate used here and by most later methods blocks only when both checks are false.
    /// Comparing the two lists, that happens only for Local and CNMJCrystalForWinStore. Every other
    /// type, including FacebookForAndroid from Init, reaches thridPlatform.
    /// </summary>
    public int processSDKVersionUpdate()
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return 0;
        }
        return this.thridPlatform.processSDKVersionUpdate();
    }

    /// <summary>
    /// Forces the flag to 0 whenever the access type is not a third platform, then returns the
    /// stored value.
    /// </summary>
    public int getSDKInitFlag()
    {
        if (!this.IsThirdPlatform())
        {
            this.initSDKFlag = 0;
        }
        return this.initSDKFlag;
    }

    public void processSDKLogout()
    {
        if (!this.IsThirdPlatform())
        {
            return;
        }
    }

    /// <summary>
    /// Gated only by IsThirdPlatform, so the RU and CNMJ types that pass the shared gate return
    /// here without logging in.
    /// </summary>
    public void processSDKLogin()
    {
        if (!this.IsThirdPlatform())
        {
            return;
        }
        Debug.LogWarning("SDK_processSDKLogin");
        // The stored platform is the CrystalForAndroid component that CreatePlatformInstance also
        // handed to FacebookHandle and QuickDelegate as a TThirdPlatform.
        TThirdPlatform tThirdPlatform = this.thridPlatform as TThirdPlatform;
        Debug.Log(" tthridPlatform.IsSwitchAcc == " + tThirdPlatform.IsSwitchAcc);
        // After an account switch, the platform already holds a token, user id and channel id. The
        // flag is cleared first so the next login goes to Facebook again, and then the stored
        // values are reported as a fresh login.
        if (tThirdPlatform.IsSwitchAcc)
        {
            tThirdPlatform.IsSwitchAcc = false;
            this.OnLoginCallBack(tThirdPlatform.Token, tThirdPlatform.UserID, tThirdPlatform.ChannelID);
        }
        else
        {
            FacebookHandle.getInstance().login();
        }
    }

    /// <summary>
    /// Like processSDKLogin, this checks only IsThirdPlatform, not the shared gate.
    /// </summary>
    public void processSDKReLogin(int isSwitchAccount)
    {
        if (!this.IsThirdPlatform())
        {
            return;
        }
        Debug.LogWarning("SDK_processSDKReLogin:" + isSwitchAccount);
        this.thridPlatform.processSDKReLogin(isSwitchAccount);
    }

    public void processGameRetureLoginScreen()
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.processGameRetureLoginScreen();
    }

    public void processEnterCreationRole()
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.processEnterCreationRole();
    }

    public void processEnterGame(string accountMSG)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.processEnterGame(accountMSG);
    }

    public void processUserLevelUp(int level)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.processUserLevelUp(level);
    }

    public int getSDKUserCenterAmount()
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return 0;
        }
        return this.thridPlatform.getSDKUserCenterAmount();
    }

    public string getSDKUserCenterCententForIndex(int index)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return string.Empty;
        }
        return this.thridPlatform.getSDKUserCenterCententForIndex(index);
    }

    public void processSDKUserCenterForIndex(int index)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.processSDKUserCenterForIndex(index);
    }

    public int getIsOpenPlatformScreen(string payMSG)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return 0;
        }
        return this.thridPlatform.getIsOpenPlatformScreen(payMSG);
    }

    public void setPlatformPayOrderID(string orderID)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.setPlatformPayOrderID(orderID);
    }

    /// <summary>
    /// When addErrorStepLog is set, the server receives a step log tagged with the player id before
    /// the pay message goes to the SDK. The log goes out even if the SDK call then fails.
    /// </summary>
    public void processPlatformPay(string payMSG)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        if (PluginSingleton<VersionMgr>.Instance.addErrorStepLog)
        {
            Session.session.Send(make_C3000_ClientOptStep.Make(PluginSingleton<PlayerInforMgr>.Instance.playerInfo.id + "_04SendSDK---payMsg:" + payMSG));
        }
        Debug.LogWarning("SDK_processPlatformPay:" + payMSG);
        this.thridPlatform.processPlatformPay(payMSG);
    }

    public void processPlatformPayEx(int serverID, string serverName, string goodsID, string goodsName, int amount, string cpOrderID)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        PluginSingleton<ThirdPlatformMgr>.Instance.createUpdateRoleData(UpdateRoleType.CreateRole, serverID, serverName);
    }

    /// <summary>
    /// Types blocked by the gate quit the application at once. Every other type starts a Facebook
    /// logout instead of quitting.
    /// </summary>
    public void processExitGame()
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            Application.Quit();
            return;
        }
        FacebookHandle.getInstance().logout();
    }

    public void statisticalInterface(string statisticalMSG)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        thridPlatform.statisticalInterface(statisticalMSG);
    }

    public string getSDKConfig(string content)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return string.Empty;
        }
        return this.thridPlatform.getSDKConfig(content);
    }

    public void pushLocalNotification(string content)
    {
        if (!this.IsHaveThirdPlatformInterface() && !this.IsThirdPlatform())
        {
            return;
        }
        this.thridPlatform.pushLocalNotification(content);
    }

    /// <summary>
    /// Types 1 and 3 need WeRec to be initialised. On the first call they start the InitWeRec
    /// coroutine and re-enter with the same type once it has set hasInitWeRec, so the repeat call
    /// takes the initialised branch.
    /// </summary>
    public void WeRecSDKInterface(int type)
    {
        switch (type)
        {
            case 0:
                return;
            case 1:
                if (!this.hasInitWeRec)
                {
                    // Several calls made before the wait ends each start their own coroutine, and
                    // each one re-enters this method when it finishes.
                    CoDelegator.Coroutine(this.InitWeRec(delegate()
                    {
                        this.WeRecSDKInterface(1);
                    }));
                    return;
                }
                return;
            case 2:
                if (!this.hasInitWeRec)
                {
                    return;
                }
                return;
            case 3:
                if (!this.hasInitWeRec)
                {
                    CoDelegator.Coroutine(this.InitWeRec(delegate()
                    {
                        this.WeRecSDKInterface(3);
                    }));
                    return;
                }
                return;
            case 4:
                if (!this.hasInitWeRec)
                {
                    return;
                }
                return;
            case 5:
                if (this.hasInitWeRec)
                {
                    return;
                }
                return;
        }
    }

    /// <summary>
    /// Calls type 5 first, then waits InitWeRecTime seconds and marks WeRec initialised before
    /// running the callback.
    /// </summary>
    private IEnumerator InitWeRec(Action callBack)
    {
        this.WeRecSDKInterface(5);
        yield return new WaitForSeconds(PluginSingleton<GeneralDefine>.Instance.InitWeRecTime);
        this.hasInitWeRec = true;
        callBack();
    }

    /// <summary>
    /// True for every access type except Local and the seven listed RU, CNMJ and MJPHL types.
    /// </summary>
    public bool IsThirdPlatform()
    {
        return this.thirdPlatformAccessType != ThirdPlatformAccessType.Local && this.thirdPlatformAccessType != ThirdPlatformAccessType.RUAppStoreForIOS && this.thirdPlatformAccessType != ThirdPlatformAccessType.RUGoogleForAndroid && this.thirdPlatformAccessType != ThirdPlatformAccessType.RUGoogleBBSForAndroid && this.thirdPlatformAccessType != ThirdPlatformAccessType.CNMJCrystalForIOS && this.thirdPlatformAccessType != ThirdPlatformAccessType.CNMJCrystalForAOS && this.thirdPlatformAccessType != ThirdPlatformAccessType.CNMJCrystalForWinStore && this.thirdPlatformAccessType != ThirdPlatformAccessType.MJPHLForAndorid;
    }

    /// <summary>
    /// True for six types. These are the IsThirdPlatform exclusions without Local and
    /// CNMJCrystalForWinStore, which is why the shared gate blocks only those two.
    /// </summary>
    public bool IsHaveThirdPlatformInterface()
    {
        return this.thirdPlatformAccessType == ThirdPlatformAccessType.RUAppStoreForIOS || this.thirdPlatformAccessType == ThirdPlatformAccessType.RUGoogleForAndroid || this.thirdPlatformAccessType == ThirdPlatformAccessType.RUGoogleBBSForAndroid || this.thirdPlatformAccessType == ThirdPlatformAccessType.CNMJCrystalForIOS || this.thirdPlatformAccessType == ThirdPlatformAccessType.CNMJCrystalForAOS || this.thirdPlatformAccessType == ThirdPlatformAccessType.MJPHLForAndorid;
    }

    public string GetDeviceUniqueIdentifier()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public ThirdPlatformAccessType GetCurThirdPlatformType()
    {
        return this.thirdPlatformAccessType;
    }

    /// <summary>
    /// Returns a fixed name and does not depend on thirdPlatformAccessType.
    /// </summary>
    public string GetCurThirdPlatformName()
    {
        return "facebook";
    }

    /// <summary>
    /// Uses the enum name, so after Init this returns "FacebookForAndroid"; Local maps to an empty
    /// string.
    /// </summary>
    public string GetCurThirdPlatformChargeName()
    {
        string result = this.thirdPlatformAccessType.ToString();
        if (this.thirdPlatformAccessType == ThirdPlatformAccessType.Local)
        {
            result = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// Subscribers run before the log line, so an exception thrown by a subscriber skips the log.
    /// </summary>
    public void OnLoginCallBack(string _strTokenKey, string username = "", string channelID = "")
    {
        if (this.userLoginCallBack != null)
        {
            this.userLoginCallBack(_strTokenKey, username, channelID);
        }
        Debug.LogWarning("SDK_OnLoginCallBack:" + _strTokenKey);
    }

    /// <summary>
    /// Subscribers are notified first, then the window system receives LogoutCallBack.
    /// </summary>
    public void OnLogoutCallBack()
    {
        if (this.userLogoutCallBack != null)
        {
            this.userLogoutCallBack();
        }
        Debug.LogWarning("SDK_OnLogoutCallBack");
        WinMsg.SendMsg(WinMsgType.LogoutCallBack);
    }

    public void SetUserCenterCentent(string msg)
    {
        this._iosUserCenterContentList = msg;
    }

    /// <summary>
    /// All components go on one GameObject marked DontDestroyOnLoad, so the platform, payment and
    /// Facebook handlers survive scene changes.
    /// </summary>
    private IThirdPlatform CreatePlatformInstance()
    {
        IThirdPlatform result = null;
        GameObject gameObject = new GameObject();
        gameObject.name = "ThirdPlatformAccess";
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        gameObject.AddMissingComponent<Aries_PayManager>();
        gameObject.AddMissingComponent<Aries_GameDataStatisticalAnalysis>();
        // The same component is returned as the IThirdPlatform and passed to both FacebookHandle
        // and QuickDelegate, so all three share its token and switch-account state.
        result = gameObject.AddMissingComponent<CrystalForAndroid>();
        FacebookHandle fb=gameObject.AddMissingComponent<FacebookHandle>();
        fb.setThirdPlatForm(result as TThirdPlatform);
        QuickDelegate quick=gameObject.AddMissingComponent<QuickDelegate>();
        quick.setThirdPlatForm(result as TThirdPlatform);

        return result;
    }

    /// <summary>
    /// Region markers are compared by their underlying enum values. For a marker with value n, the
    /// result is true only for access types n+1 through n+998; the marker itself and n+999 give
    /// false.
    /// </summary>
    public bool IsCurrentRegion(ThirdPlatformAccessType type)
    {
        if (type < this.thirdPlatformAccessType && type + 999 > this.thirdPlatformAccessType)
        {
            return true;
        }
        return false;
    }

    public void SendFaceBookSelectInfo(string _info, int type)
    {
    }

    /// <summary>
    /// Device id and charge name are filled only in the ru_RU region and stay empty elsewhere. For
    /// example, status 2 outside that region sends "15;;;2".
    /// </summary>
    public void LoginInfoStatistics(int status)
    {
        string deviceId = string.Empty;
        string chargeName = string.Empty;
        if (PluginSingleton<ThirdPlatformMgr>.Instance.IsCurrentRegion(ThirdPlatformAccessType.ru_RU_REGION))
        {
            deviceId = this.GetDeviceUniqueIdentifier();
            chargeName = this.GetCurThirdPlatformChargeName();
        }
        // The same values go to the SDK as one semicolon-joined string and to the statistics
        // component as separate arguments.
        this.statisticalInterface("15;" + deviceId + ";" + chargeName + ";" + status.ToString());
        Aries_GameDataStatisticalAnalysis.getInstance().LoginInfo(deviceId, chargeName, status);
    }

    /// <summary>
    /// Unlike the overload above, this always includes the device id and charge name, and the
    /// caller-supplied order replaces the fixed "15" prefix.
    /// </summary>
    public void LoginInfoStatistics(int status, string order)
    {
        string deviceId = this.GetDeviceUniqueIdentifier();
        string chargeName = this.GetCurThirdPlatformChargeName();
        this.statisticalInterface(order + ";" + deviceId + ";" + chargeName + ";" + status.ToString());
        Aries_GameDataStatisticalAnalysis.getInstance().LoginInfo(deviceId, chargeName, status);
    }

    /// <summary>
    /// Goes through getSDKConfig, so a gate-blocked access type gets an empty string.
    /// </summary>
    public string GetDeviceName()
    {
        return PluginSingleton<ThirdPlatformMgr>.Instance.getSDKConfig("35");
    }

    public string getIPv6(string mHost, string mPort)
    {
        return string.Empty;
    }

    /// <summary>
    /// Always four entries: the literal "ANDROID", then the SDK config values for keys 12, 57 and
    /// 59 in that order. Any of the last three is empty on gate-blocked types.
    /// </summary>
    public List<string> GetCollectDeviceInfo()
    {
        List<string> list = new List<string>();
        list.Add("ANDROID");
        list.Add(PluginSingleton<ThirdPlatformMgr>.Instance.getSDKConfig("12"));
        list.Add(PluginSingleton<ThirdPlatformMgr>.Instance.getSDKConfig("57"));
        list.Add(PluginSingleton<ThirdPlatformMgr>.Instance.getSDKConfig("59"));
        return list;
    }

    /// <summary>
    /// Collects the role snapshot from PlayerInforMgr and GuildMgr, so both must already hold data;
    /// numeric fields are converted to strings.
    /// </summary>
    public UpdateRoleData createUpdateRoleData(UpdateRoleType type, int serverID, string serverName)
    {
        UpdateRoleData updateRoleData = new UpdateRoleData();
        updateRoleData.gameRoleBalance = PluginSingleton<PlayerInforMgr>.Instance.playerInfo.crystal.ToString();
        updateRoleData.gameRoleID = PluginSingleton<PlayerInforMgr>.Instance.playerInfo.id.ToString();
        updateRoleData.gameRoleLevel = PluginSingleton<PlayerInforMgr>.Instance.playerInfo.teamLevel.ToString();
        updateRoleData.gameRoleName = PluginSingleton<PlayerInforMgr>.Instance.playerInfo.name;
        updateRoleData.partyName = PluginSingleton<GuildMgr>.Instance.guildInfo.name;
        updateRoleData.serverID = serverID.ToString();
        updateRoleData.serverName = serverName;
        updateRoleData.vipLevel = PluginSingleton<PlayerInforMgr>.Instance.playerInfo.vipLevel.VIPLevel.ToString();
        // Integer division by 1000L truncates the remainder; for example, a createTime of 1234567
        // becomes "1234".
        updateRoleData.roleCreateTime = (PluginSingleton<PlayerInforMgr>.Instance.playerInfo.createTime / 1000L).ToString();
        updateRoleData.updateType = type;
        return updateRoleData;
    }

    public void UploadRoleInfo(UpdateRoleType type, int serverID, string serverName)
    {
        PluginSingleton<ThirdPlatformMgr>.Instance.createUpdateRoleData(type, serverID, serverName);
    }

    public bool channelHasExitDialog()
    {
        return false;
    }
}
