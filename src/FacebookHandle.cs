/*
 * Connects the Facebook Unity SDK to a TThirdPlatform: setThirdPlatForm stores the platform and
 * then initialises or activates the SDK, login asks for profile, email and friends permissions,
 * and a successful login passes the access token and user id on to the platform. getInstance
 * returns whatever Awake last stored, so it is null before any instance wakes. Game time is paused
 * while the SDK hides the game.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook;
using Facebook.MiniJSON;

public class FacebookHandle : MonoBehaviour {
	private TThirdPlatform thirdPlatform;
	
	private static FacebookHandle _instance = null;
    public static FacebookHandle getInstance() {
        return _instance;
    }
	
	void Awake() {
		_instance = this;
   	}
	
	public void setThirdPlatForm(TThirdPlatform platForm) {
		thirdPlatform = platForm;
		Init();	
	}

#region 登入登入，登出
	public  void login() {
		Debug.Log("facebook 登入");
		// Any existing session is logged out before the new Login request is sent.
		if(FB.IsLoggedIn) {
			FB.Logout();
			Debug.Log(GetType() + "/facebook已经登入，登出");
		}
		
		FB.Login ("public_profile,email,user_friends",LoginCallback);
	}
	
	public void logout() {
		FB.Logout();	
	}
#endregion
	
	#region 初始化
		private void Init() {
			if(!FB.IsInitialized) {
				Debug.Log("facebook 开始初始化");
				FB.Init(InitCallback , OnHideUnity);
			}else {
				Debug.Log("facebook init ActivateApp");
				FB.ActivateApp();
			}
		}
		
		
	
		private void InitCallback () {
			if (FB.IsInitialized) {
				Debug.Log("facebook init callback ActivateApp");
				FB.ActivateApp();
			} else {
				Debug.Log("Failed to Initialize the Facebook SDK");
			}
		}
		
		private void OnHideUnity(bool isGameShown) {
			Debug.Log("facebook OnHideUnity isGameShown == " + isGameShown);
			if (!isGameShown) {
				Time.timeScale = 0;
			}else {
				Time.timeScale = 1;
			}
		}
		
		void LoginCallback(FBResult result)
		{
			if(result.Error != null){
				Debug.Log(GetType() + "/LoginCallback()/error :\n" + result.Error);
			}else if(!FB.IsLoggedIn){
				Debug.Log(GetType() + "/LoginCallback()/canel");
			}else{
                //ok
                Debug.Log(GetType() + "/LoginCallback()/sucess");

                // login 成功
                Dictionary<string, object> resDict = (Dictionary<string, object>)Json.Deserialize(result.Text);
                if (resDict.ContainsKey("user_id"))
                {
                    // Both values are read only when user_id is present; the access token goes in
                    // as the key and user_id as the id, with an empty third argument.
                    string open_id = (string)resDict["user_id"];
                    string open_key = (string)resDict["access_token"];

                    thirdPlatform.OnLoginCallBack(open_key, open_id, string.Empty);
                }
			}
		}
	#endregion
}
