// Stand-in for Prime31's Twitter plugin (TwitterCombo + TwitterManager): prints the login and the post. The login
// completes on the next frame, is kept on the device (PlayerPrefs) and answers through TwitterManager.loginSucceededEvent;
// a post is refused until then, else answered through TwitterManager.requestDidFinishEvent on the next frame.
using System;
using UnityEngine;

namespace Prime31
{
	public static class TwitterCombo
	{
		/// <summary>
		/// Both keys are ignored in this stub; the real plugin uses them to authenticate.
		/// </summary>
		public static void init(string consumerKey, string consumerSecret) => EngineHost.Print("TwitterCombo.init");

		public static bool isLoggedIn() => PlayerPrefs.GetInt("TwitterLoggedIn") == 1;

		public static void showLoginDialog()
		{
			EngineHost.Print("Twitter login");
			EngineHost.NextFrame(() =>
			{
				PlayerPrefs.SetInt("TwitterLoggedIn", 1);
				TwitterManager.RaiseLoginSucceeded("player");
			});
		}

		public static void postStatusUpdate(string status)
		{
			if (!isLoggedIn())
			{
				EngineHost.Print("Twitter post refused, not logged in: " + status);
				return;
			}
			EngineHost.Print("Twitter post: " + status);
			EngineHost.NextFrame(() => TwitterManager.RaiseRequestDidFinish(null));
		}
	}

	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent;
		public static event Action<object> requestDidFinishEvent;

		internal static void RaiseLoginSucceeded(string username) => loginSucceededEvent?.Invoke(username);

		internal static void RaiseRequestDidFinish(object result) => requestDidFinishEvent?.Invoke(result);
	}
}
