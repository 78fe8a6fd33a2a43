// Stand-in for the QuickSDK channel SDK (a channel sign-in SDK): nobody can sign in to a channel
// here, so login() only counts the request, and a test's own StandIn* calls drive the listener's
// callbacks.
namespace quicksdk
{
	public class UserInfo
	{
		public string uid;
		public string token;
	}

	public class ErrorMsg
	{
		public string errMsg;
	}

	public class PayResult
	{
		public string orderId;
	}

	public abstract class QuickSDKListener : UnityEngine.MonoBehaviour
	{
		public abstract void onInitSuccess();
		public abstract void onInitFailed(ErrorMsg errMsg);
		public abstract void onLoginSuccess(UserInfo userInfo);
		public abstract void onLoginFailed(ErrorMsg errMsg);
		public abstract void onSwitchAccountSuccess(UserInfo userInfo);
		public abstract void onLogoutSuccess();
		public abstract void onPaySuccess(PayResult payResult);
		public abstract void onPayCancel(PayResult payResult);
		public abstract void onPayFailed(PayResult payResult);
		public abstract void onExitSuccess();
	}

	public class QuickSDK
	{
		private static QuickSDK instance = new QuickSDK();

		// The channel number the package was built for; a test may set it.
		public int channel = 1;
		// How many times login() was asked.
		public int loginRequests;

		private QuickSDKListener listener;

		private QuickSDK() {
		}

		public static QuickSDK getInstance() {
			return instance;
		}

		public void setListener(QuickSDKListener listener) {
			UnityEngine.Debug.Log("QuickSDK/setListener");
			this.listener = listener;
		}

		public void login() {
			loginRequests++;
			UnityEngine.Debug.Log("QuickSDK/login requests=" + loginRequests);
		}

		public int channelType() {
			return channel;
		}

		public void exitGame() {
			UnityEngine.Debug.Log("QuickSDK/exitGame");
			UnityEngine.Application.Quit();
		}

		// Test-only: the channel signs the user in (onLoginSuccess).
		public void StandInLoginSuccess(string uid, string token) {
			UnityEngine.Debug.Log("QuickSDK/StandInLoginSuccess uid=" + uid);
			UserInfo userInfo = new UserInfo();
			userInfo.uid = uid;
			userInfo.token = token;
			listener.onLoginSuccess(userInfo);
		}

		// Test-only: the channel's login fails (onLoginFailed).
		public void StandInLoginFailed(string message) {
			UnityEngine.Debug.Log("QuickSDK/StandInLoginFailed message=" + message);
			ErrorMsg errMsg = new ErrorMsg();
			errMsg.errMsg = message;
			listener.onLoginFailed(errMsg);
		}

		// Test-only: the user switches to another account (onSwitchAccountSuccess).
		public void StandInSwitchAccount(string uid, string token) {
			UnityEngine.Debug.Log("QuickSDK/StandInSwitchAccount uid=" + uid);
			UserInfo userInfo = new UserInfo();
			userInfo.uid = uid;
			userInfo.token = token;
			listener.onSwitchAccountSuccess(userInfo);
		}

		// Test-only: the user logs out in the channel (onLogoutSuccess).
		public void StandInLogout() {
			UnityEngine.Debug.Log("QuickSDK/StandInLogout");
			listener.onLogoutSuccess();
		}
	}
}
