// Stand-in for Prime31's Twitter plugin (TwitterCombo + TwitterManager): prints the login and the post and answers
// the post through TwitterManager.requestDidFinishEvent on the next frame.
using System;
using UnityEngine;

namespace Prime31
{
	public static class TwitterCombo
	{
		static bool loggedIn;

		public static void init(string consumerKey, string consumerSecret) => EngineHost.Print("TwitterCombo.init");

		public static bool isLoggedIn() => loggedIn;

		public static void showLoginDialog()
		{
			EngineHost.Print("Twitter login");
			loggedIn = true;
		}

		public static void postStatusUpdate(string status)
		{
			EngineHost.Print("Twitter post: " + status);
			EngineHost.NextFrame(() => TwitterManager.RaiseRequestDidFinish(null));
		}
	}

	public static class TwitterManager
	{
		public static event Action<object> requestDidFinishEvent;

		internal static void RaiseRequestDidFinish(object result) => requestDidFinishEvent?.Invoke(result);
	}
}
