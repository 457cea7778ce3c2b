// Stand-in for the Amazon mobile ads: keeps and prints which banner shows, and plays a video ad that prints its start
// and, after three seconds of frames, its end.
using System;
using System.Collections;
using UnityEngine;

public class AmazonAds : MonoBehaviour
{
	public string Banner = "hidden";   // "top", "bottom" or "hidden"

	public void HideBanners() => Show("hidden");
	public void ShowTopBanner() => Show("top");
	public void ShowBottomBanner() => Show("bottom");

	// Calls adEnded once the ad has played to its end.
	public void PlayVideoAd(Action adEnded) => StartCoroutine(VideoAd(adEnded));

	void Show(string banner)
	{
		Banner = banner;
		EngineHost.Print("Banner: " + banner);
	}

	IEnumerator VideoAd(Action adEnded)
	{
		EngineHost.Print("Video ad plays");
		yield return new WaitForSeconds(3f);
		EngineHost.Print("Video ad ended");
		adEnded();
	}
}
