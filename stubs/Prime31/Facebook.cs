// Stand-in for Prime31's Facebook plugin (FacebookCombo + FacebookManager): prints the share asked for and answers
// through the manager's events on the next frame: succeeded, or failed when the host sets FacebookCombo.ShareFails.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class FacebookCombo
	{
		// Host/test side: the person cancels or the share dialog fails.
		public static bool ShareFails;

		public static void init() => EngineHost.Print("FacebookCombo.init");

		public static void showFacebookShareDialog(Dictionary<string, object> parameters)
		{
			EngineHost.Print("Facebook share: " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
			bool fails = ShareFails;
			EngineHost.NextFrame(() =>
			{
				if (fails)
					FacebookManager.RaiseShareDialogFailed(new P31Error());
				else
					FacebookManager.RaiseShareDialogSucceeded(null);
			});
		}
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<P31Error> loginFailedEvent;
		public static event Action<P31Error> shareDialogFailedEvent;
		public static event Action<string> shareDialogSucceededEvent;

		internal static void RaiseShareDialogFailed(P31Error error) => shareDialogFailedEvent?.Invoke(error);
		internal static void RaiseShareDialogSucceeded(string result) => shareDialogSucceededEvent?.Invoke(result);
	}
}
