// Stand-in for the Mobile Native Popups plugin (MobileNativeRateUs, MobileNativeMessage, MNP, MNDialogResult):
// each popup prints "Popup: <title> / <text>" when shown; the host or a test answers it with MobileNativePopups.Answer.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum MNDialogResult { CLOSED, RATED, REMIND, DECLINED }

public class MobileNativeRateUs
{
	public event Action<MNDialogResult> OnComplete;

	readonly string title, message;
	string appleId, androidAppUrl;

	public MobileNativeRateUs(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public void SetAppleId(string id) => appleId = id;
	public void SetAndroidAppUrl(string url) => androidAppUrl = url;

	public void Start()
	{
		string target = androidAppUrl != null ? " (Android app: " + androidAppUrl + ")" : appleId != null ? " (Apple id: " + appleId + ")" : "";
		MobileNativePopups.Show(title, message + target, r => OnComplete?.Invoke(r));
	}
}

public class MobileNativeMessage
{
	public event Action OnComplete;

	public MobileNativeMessage(string title, string message)
	{
		MobileNativePopups.Show(title, message, r => OnComplete?.Invoke());
	}
}

public static class MNP
{
	public static void HidePreloader() => EngineHost.Print("Preloader: hidden");
}

public static class MobileNativePopups
{
	static readonly List<Action<MNDialogResult>> open = new List<Action<MNDialogResult>>();

	internal static void Show(string title, string text, Action<MNDialogResult> complete)
	{
		EngineHost.Print("Popup: " + title + " / " + text);
		open.Add(complete);
	}

	// Host/test side: the person answers the popup on top (a message popup closes whatever the result).
	public static void Answer(MNDialogResult result)
	{
		var complete = open[open.Count - 1];
		open.RemoveAt(open.Count - 1);
		complete(result);
	}
}
