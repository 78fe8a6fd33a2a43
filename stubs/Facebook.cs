// Stand-in for the Facebook SDK (a sign-in service): nobody can sign in to Facebook here, so Login
// cancels unless a test has named the account that signs in with FB.StandInAccount.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isGameShown);

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Text { get; private set; }
		public string Error { get; private set; }

		public FBResult(string text, string error) {
			Text = text;
			Error = error;
		}
	}

	public static class FB
	{
		public static bool IsInitialized;
		public static bool IsLoggedIn;

		private static HideUnityDelegate onHideUnity;
		private static string standInUserId;
		private static string standInAccessToken;

		// Test-only: names the account that the next logins sign in as (null userId = nobody).
		public static void StandInAccount(string userId, string accessToken) {
			standInUserId = userId;
			standInAccessToken = accessToken;
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			UnityEngine.Debug.Log("FB/Init");
			IsInitialized = true;
			FB.onHideUnity = onHideUnity;
			if (onInitComplete != null) {
				onInitComplete();
			}
		}

		public static void ActivateApp() {
			UnityEngine.Debug.Log("FB/ActivateApp");
		}

		public static void Login(string scope, FacebookDelegate callback) {
			UnityEngine.Debug.Log("FB/Login scope=" + scope + " account=" + (standInUserId ?? "none"));
			// The login dialog covers the game, then gives it back.
			if (onHideUnity != null) {
				onHideUnity(false);
				onHideUnity(true);
			}
			FBResult result;
			if (standInUserId == null) {
				IsLoggedIn = false;
				result = new FBResult("{\"cancelled\":true}", null);
			} else {
				IsLoggedIn = true;
				Dictionary<string, string> data = new Dictionary<string, string>();
				data["user_id"] = standInUserId;
				data["access_token"] = standInAccessToken;
				result = new FBResult(JsonSerializer.Serialize(data), null);
			}
			if (callback != null) {
				callback(result);
			}
		}

		public static void Logout() {
			UnityEngine.Debug.Log("FB/Logout");
			IsLoggedIn = false;
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) {
			return P31RestKit.JsonReader.Parse(json);
		}
	}
}
