/*
 * Passes QuickSDK callbacks on to a TThirdPlatform object. setThirdPlatForm stores the platform
 * and registers this instance as the SDK listener, so it must run before any callback can reach
 * the platform. Login and account-switch results hand the token, uid and channel type to the
 * platform. A failed login starts another login, and a successful exit ends the game.
 */
using UnityEngine;
using quicksdk;

public class QuickDelegate : QuickSDKListener
{

    private TThirdPlatform thirdPlatform;
    public QuickDelegate () {
    }

    public void setThirdPlatForm(TThirdPlatform platForm)
    {
        thirdPlatform = platForm;
        // The platform field is set before registering, so callbacks that arrive after
        // registration can use it.
        QuickSDK.getInstance().setListener(this);
    }

    void Start()
    {

    }


    /**
     * 初始回调
     */
	public override void onInitSuccess()
	{


	}
	public override void onInitFailed(ErrorMsg errMsg)
	{
	}


    /**
     * 登录回调
     */
	public override void onLoginSuccess(UserInfo userInfo)
	{
	    Debug.Log(GetType() + "/onLoginSuccess()");
        thirdPlatform.OnLoginCallBack(userInfo.token, userInfo.uid, QuickSDK.getInstance().channelType().ToString());
    }

	public override void onLoginFailed(ErrorMsg errMsg)
	{
        Debug.Log(GetType() + "/onLoginFailed()");
        // The error is not passed on; login is simply requested again.
        QuickSDK.getInstance().login();
    }


    /**
     * 切换账号回调
     */
    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        thirdPlatform.IsSwitchAcc = true;
        thirdPlatform.Token = userInfo.token;
        thirdPlatform.ChannelID = QuickSDK.getInstance().channelType().ToString();
        thirdPlatform.UserID = userInfo.uid;
        // The switched account's fields are set before the logout callback runs, so that callback
        // can read the new token, uid and channel.
        thirdPlatform.OnLogoutCallBack();
    }

    /**
     * 退出回调
     * 这个退出监听独立的，有别于退出游戏的回调，需要远程渠道支持退出功能
     */
    public override void onLogoutSuccess()
    {
        thirdPlatform.OnLogoutCallBack();
    }



    /**
     * 支付回调
     */
    public override void onPaySuccess(PayResult payResult)
	{
		
	}
	
	public override void onPayCancel(PayResult payResult)
	{

	}
	
	public override void onPayFailed(PayResult payResult)
	{

	}


    /**
     * 退出游戏回调
     */
    public override void onExitSuccess()
	{
		// The game is closed only after the SDK reports that exit succeeded.
		QuickSDK.getInstance ().exitGame ();
	}
}
