/*
 * Implements the TThirdPlatform hooks for Android, with one shape repeated in every override. Each
 * override looks up Unity's Java player class and its current activity, calls nothing on them, and
 * releases both when its using block ends. Parameters are never read. Methods that return a value
 * give fixed results: 0 for the version-update state, the user-center count and the pay-support
 * check, and string.Empty for the user-center entry and the config lookup. No state is kept
 * between calls, so the order in which callers invoke these methods does not change any result.
 */
using UnityEngine;
public class CrystalForAndroid : TThirdPlatform
{
	//平台初始化
	//返回值:1 初始化完成 0 正在处理初始化
	public override int processSDKVersionUpdate()
	{
		// The nested using blocks dispose the activity object first and then the class, which
		// releases their Java references in reverse order of creation. Only the lookup runs,
		// because the block body is empty.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
		// Always returns 0, which the comment above defines as initialization still in progress;
		// the completed value 1 is never returned here.
		return 0;
	}
	
	/////////////////////////////////////////
	//平台登陆
	/////////////////////////////////////////
	public override void processSDKLogin()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	//平台重登陆
	//isSwitchAccount 是否切换账号
	public override void processSDKReLogin(int  isSwitchAccount)
	{
		// isSwitchAccount is not read, so a relogin and an account switch behave the same.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
		
	}
	
	/////////////////////////////////////////
	//平台其它接口
	/////////////////////////////////////////
	//返回登录界面
	public override void processGameRetureLoginScreen()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	/**
     * 使用接口：进入创建角色界面
     * 
     * 作用：当角色创建界面出现时调用
     */
	public override  void processEnterCreationRole()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	/**
     * 使用接口：进入游戏
     * 
     * 作用：在游戏区服列表界面，玩家点击“进入游戏"按钮后调用
     */
	public override void processEnterGame(string accountMSG)
	{
		// accountMSG is not read, so the content of the entry message has no effect.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	/**
     * 使用接口：玩家等级提升
     * 
     * 作用：游戏角色等级提升接口调用
     * 描述：当角色等级发生变化或改变时触发
     */
	public override void processUserLevelUp(int  level)
	{
		// level is not read, so every level change behaves the same here.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	
	////用户中心
	public override int getSDKUserCenterAmount()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
		// Reports zero user-center entries, so a loop bounded by this count makes no calls to the
		// two index methods below.
		return 0;
	}
	public override string getSDKUserCenterCententForIndex(int index)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
		// index is not read, so every index, including a negative or out-of-range one, yields
		// string.Empty.
		return string.Empty;
	}
	public override void processSDKUserCenterForIndex(int  index)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	
	/*******************************
     * 平台充值接口之Class ==== Start 
     * 功能: 平台支持检测
     * *******************************/
	//-------------------------------------------------------------//
	//该版本是在平台支持情况下,开启平台's sdk支付方式
	//返回值:1 平台支持 0 平台不支持 
	//-------------------------------------------------------------//
	public override int getIsOpenPlatformScreen(string payMSG)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
		// Returns 0, which the comment above defines as platform payment unsupported, whatever
		// payMSG contains.
		return 0;
	}
	
	//-------------------------------------------------------------//
	//该版本是在平台支持情况下,设置平台订单ID 
	//-------------------------------------------------------------//
	public override void setPlatformPayOrderID(string orderID)
	{
		// orderID is not stored, so no later pay call can see it.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	
	//-------------------------------------------------------------//
	//该版本是在平台支持情况下,开启平台's sdk支付方式
	//---------------------------------------------------------------------
	public override void processPlatformPay(string payMSG)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	
	//退出游戏
	public override void processExitGame()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	
	//数据统计打点方法
	public override void statisticalInterface(string statisticalStr)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
	
	//获取第三方配置
	public override string getSDKConfig(string   configStr)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
		// configStr is not read, so every requested key yields string.Empty.
		return string.Empty; 
	}

   //prepare for local notification push
	public override void pushLocalNotification(string content)
	{
		// content is not read, so no notification is built from it.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
		}
	}
}
