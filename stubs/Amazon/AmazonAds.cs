// Stand-in for the Amazon mobile ads banners: keeps and prints which banner shows.
using UnityEngine;

public class AmazonAds : MonoBehaviour
{
	public string Banner = "hidden";   // "top", "bottom" or "hidden"

	public void HideBanners() => Show("hidden");
	public void ShowTopBanner() => Show("top");
	public void ShowBottomBanner() => Show("bottom");

	void Show(string banner)
	{
		Banner = banner;
		EngineHost.Print("Banner: " + banner);
	}
}
