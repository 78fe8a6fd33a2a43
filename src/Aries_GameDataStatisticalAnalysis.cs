/*
 * A Unity component that serves as one access point for recording game analytics events. Awake
 * publishes the component through a static field, and Init creates the concrete
 * IGameDataStatisticalAnalysis backend and initializes it. Every public event method follows the
 * same path: it logs a tag (the two charge methods skip this), checks that the backend exists, and
 * forwards its arguments unchanged. getInstance returns null until some instance's Awake has run.
 * If several instances exist, the last one to wake replaces the reference.
 */
using UnityEngine;

public class Aries_GameDataStatisticalAnalysis : MonoBehaviour {
    /// <summary>
    /// Set by the most recent Awake and never cleared, so callers of getInstance must allow for
    /// null before any instance is awake.
    /// </summary>
    private static Aries_GameDataStatisticalAnalysis _instance;
    /// <summary>
    /// This is the backend that every event method forwards to. Init is its only writer, and it
    /// stays null until Init runs.
    /// </summary>
    private IGameDataStatisticalAnalysis _statistical;

    public static Aries_GameDataStatisticalAnalysis getInstance() {
        return _instance;
    }

    /// <summary>
    /// The instance is published before Init, so the static reference is already set while the
    /// backend is being created.
    /// </summary>
    private void Awake() {
        _instance = this;
        Init();
    }

    /// <summary>
    /// Calling Init again replaces the current backend with a fresh, newly initialized one.
    /// </summary>
    protected void Init() {
        // The field is assigned before the backend's own Init call, so CheckNull reports false
        // from this point on.
        _statistical = new TalkingDataStatisticalAnalysis();
        _statistical.Init();
    }

    /// <summary>
    /// The runtime type name is prefixed to the text, for example
    /// "Aries_GameDataStatisticalAnalysis/开始资源下载".
    /// </summary>
    private void Log(string str) {
        Debug.Log(GetType() + "/" + str);
    }

    /// <summary>
    /// GameDataStatisticalAnalysis.cs 统计游戏数据
    /// </summary>
    
    //=======================
    //进入游戏开始资源下载
    public void EnterGameWindow_StartDownload(string account, string channelName) {
        Log("开始资源下载");
        // When the backend is missing, the event is dropped with a log line instead of throwing.
        // All the other event methods use this same guard.
        if (CheckNull()) {
            Debug.Log(GetType() + "/EnterGameWindow_StartDownload()/_statistical is null");
            return;
        }
        _statistical.EnterGameWindow_StartDownload(account, channelName);
    }

    //=======================
    //进入游戏结束资源下载
    public void EnterGameWindow_FinishDownload(string account, string channelName) {
        Log("完成资源下载");
        if (CheckNull()) {
            Debug.Log(GetType() + "/EnterGameWindow_FinishDownload()/_statistical is null");
            return;
        }
        _statistical.EnterGameWindow_FinishDownload(account, channelName);
    }

    //=======================
    //登入游戏
    public void ProcessSDKLogin() {
        Log("第三方登入");
        if (CheckNull()) {
            Debug.Log(GetType() + "/EnterGameWindow_FinishDownload()/_statistical is null");
            return;
        }
        _statistical.ProcessSDKLogin();
    }

    //=======================
    //返回登入界面
    public void ProcessGameRetureLoginScreen() {
        Log("返回登入界面");
        if (CheckNull()) {
            Debug.Log(GetType() + "/ProcessGameRetureLoginScreen()/_statistical is null");
            return;
        }
        _statistical.ProcessGameRetureLoginScreen();
    }

    //=======================
    //确认登入服务器
    public void ConfirmLoginSever(long userID, long playerID, int serverID, string serverName) {
        Log("确认选择服务器");
        if (CheckNull()) {
            Debug.Log(GetType() + "/ConfirmLoginSever()/_statistical is null");
            return;
        }
        _statistical.ConfirmLoginSever(userID, playerID, serverID, serverName);
    }

    //=======================
    //打开创角界面窗口
    public void OpenCreateRoleWindow() {
        Log("打开创建角色界面");
        if (CheckNull()) {
            Debug.Log(GetType() + "/OpenCreateRoleWindow()/_statistical is null");
            return;
        }
        _statistical.OpenCreateRoleWindow();
    }

    //=======================
    //创建角色成功
    public void CreateRoleSucess(long userID, int selectServer, string serverName) {
        Log("创建角色成功");
        if (CheckNull()) {
            Debug.Log(GetType() + "/CreateRoleSucess()/_statistical is null");
            return;
        }
        _statistical.CreateRoleSucess(userID, selectServer, serverName);
    }
    
    //=======================
    /*
     *第三方登入信息
     */
    public void LoginInfo(string account, string channelName, int status) {
        Log("登入信息");
        if (CheckNull()) {
            Debug.Log(GetType() + "/LoginInfo()/_statistical is null");
            return;
        }

        // A login record with an empty or null account or channel name is dropped silently,
        // without the log line written for a missing backend.
        if (string.IsNullOrEmpty(account) || (string.IsNullOrEmpty(channelName))) {
            return;
        }

        _statistical.LoginInfo(account, channelName, status);
    }
    
    //=======================
    //进入主城
    public void EnterCity(long userID, 
                        int selectServer, 
                        string serverName, 
                        long playerId, 
                        string name, 
                        int teamLevel, 
                        string guideName, 
                        int crystal, 
                        int vipLv) {
        Log("进入主城");
        if (CheckNull()) {
            Debug.Log(GetType() + "/EnterCity()/_statistical is null");
            return;
        }
        // The nine values are passed through in the same order as the parameters.
        _statistical.EnterCity(userID, selectServer, serverName, playerId, name, teamLevel, guideName, crystal, vipLv);
    }

    //=======================
    //创建教学关卡
    public void CreatTeach(long userID, int selectServer, string serverName) {
        Log("创建教学关卡");
        if (CheckNull()) {
            Debug.Log(GetType() + "/CreatTeach()/_statistical is null");
            return;
        }
        _statistical.CreatTeach(userID, selectServer, serverName);
    }

    //=======================
    //开始教学关卡
    public void StartTechDungeon(long userID, int selectServer, string serverName, long id, string creatName) {
        Log("开始一个教学关卡");
        if (CheckNull()) {
            Debug.Log(GetType() + "/StartTechDungeon()/_statistical is null");
            return;
        }
        _statistical.StartTechDungeon(userID, selectServer, serverName, id, creatName);
    }

    //=======================
    //完成教学关卡
    public void EndTechDungeon(long userID, int selectServer, string serverName, long id, string creatName) {
        Log("完成一个教学关卡");
        if (CheckNull()) {
            Debug.Log(GetType() + "/EndTechDungeon()/_statistical is null");
            return;
        }
        _statistical.EndTechDungeon(userID, selectServer, serverName, id, creatName);
    }

    //=======================
    //玩家等级提升
    public void ProcessUserLevelUp(long userID, int selectServer, string serverName, long id, string name, int lvl) {
        Log("玩家升级");
        if (CheckNull()) {
            Debug.Log(GetType() + "/ProcessUserLevelUp()/_statistical is null");
            return;
        }
        _statistical.ProcessUserLevelUp(userID, selectServer, serverName, id, name, lvl);
    }

    //=======================
    //领取7日签到奖励
    public void PickUpSevenLoginPrize() {
        Log("领取7日签到奖励");
        if (CheckNull()) {
            Debug.Log(GetType() + "/PickUpSevenLoginPrize()/_statistical is null");
            return;
        }
        _statistical.PickUpSevenLoginPrize();
    }

    //=======================
    //打开购买水晶界面
    public void OpenShopBuyCrystalWindow() {
        Log("打开购买水晶界面");
        if (CheckNull()) {
            Debug.Log(GetType() + "/OpenShopBuyCrystalWindow()/_statistical is null");
            return;
        }
        _statistical.OpenShopBuyCrystalWindow();
    }

    //=======================
    //请求充值
    //通过统计 SDK 的充值发起点，该次充值行为即被记入充值请求次数以及充值请求金额，
    //即便该次充值行为最后失败或者用户中断。
    //订单号用于关联充值请求和充值成功事件，不允许多个订单共用一个订单号。
    /* orderId 订单ID，不能为null。
     * iapId   充值项目ID，不能为null。
     * currencyAmount  currencyType 标示的货币数额，大于0。
     * currencyType    货币类型，不能为null。 符合 ISO 4217。(不符合的会加在 value 里上报)
     * virtualCurrencyAmount   玩家用于 iap 的虚拟币数量，如果没有则传0。
     * paymentType 充值渠道，如果没有传null。
     */
    public void OnChargeRequest(string orderId, string iapId,
        double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType) {
        // Unlike the other event methods, the charge events write no tag through Log before the
        // guard.
        if (CheckNull()) {
            Debug.Log(GetType() + "/OnChargeRequest()/_statistical is null");
            return;
        }

        // The argument constraints described above are not checked here. Values go to the backend
        // exactly as given.
        _statistical.OnChargeRequest(orderId, iapId, currencyAmount,
            currencyType, virtualCurrencyAmount, paymentType);
    }
    /*
     * 充值成功 事件
     * orderId 订单ID
     */
    public void OnChargeSuccess(string orderId) {
        if (CheckNull()) {
            Debug.Log(GetType() + "/OnChargeSuccess()/_statistical is null");
            return;
        }

        // The orderId is forwarded without any check or lookup against earlier requests.
        _statistical.OnChargeSuccess(orderId);
    }

    /// <summary>
    /// This is true only while Init has not assigned a backend.
    /// </summary>
    private bool CheckNull() {
        return _statistical == null;
    }
}
