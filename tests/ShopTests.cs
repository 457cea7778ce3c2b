/*
 * Drives the main menu shop, the store purchases, the cross-promotion, link, popup and ad code
 * through a scripted Host, then checks the screen objects, saved PlayerPrefs values and printed
 * output lines that result. Each test builds a fresh Host, sometimes with a list of build flags.
 * It issues Run commands such as set, click, answer and frames, and reads state back with Get and
 * Shown. A second Host(false) is used where a later start must see what the first one saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Flag set for the tests that need the Kindle store branch; it carries both FreeVersion and
	/// AmazonVersion, which separates it from the set used later with AmazonVersion but no
	/// FreeVersion.
	/// </summary>
	static readonly string[] Kindle = { "Safari2Game", "AndroidVersion", "FreeVersion", "AmazonVersion", "KindleVersion" };

	[Fact]
	public void UpgradesShopBuysAnItem()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		// With 120 sungas, buying item 1 opens the confirm dialog; the later expectation of 20
		// left means item 1 is priced at 100 (120 - 100 = 20).
		host.Run("set MenuMainLoop.SungaAmount 120", "click MenuMainLoop.UpgradeItemsClicked", "click MenuMainLoop.ShopBuyItemClicked 1");
		Assert.True(menu.UpgradesConfirmObj.activeSelf);
		host.Run("click MenuMainLoop.ClickedBuyYesButton");
		// The balance and the bought flag are checked both in memory and in PlayerPrefs, so the
		// purchase has to be saved as soon as it is confirmed.
		Assert.Equal(20, menu.SungaAmount);
		Assert.True(menu.ShopSQBought[1]);
		Assert.Equal(20, PlayerPrefs.GetInt("SungaAmount"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShopSQBought1"));
		host.Run("click MenuMainLoop.ClickedBackButton");
		Assert.False(menu.GUIUpgradesViewObj.activeSelf);
		Assert.True(menu.MenuButtonsViewObj.activeSelf);
	}

	[Fact]
	public void UpgradesBrightWhenAffordableAndBoughtKeptAtNextStart()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		// With exactly 100 sungas, item 1 (price 100) is bright and item 2 is dark, so the
		// affordability check is inclusive and item 2 costs more than 100.
		host.Run("set MenuMainLoop.SungaAmount 100", "click MenuMainLoop.UpgradeItemsClicked");
		Assert.True(menu.ShopSQImageObj[1].activeSelf);
		Assert.False(menu.ShopSQDarkImageObj[1].activeSelf);
		Assert.True(menu.ShopSQDarkImageObj[2].activeSelf);
		Assert.False(menu.ShopSQImageObj[2].activeSelf);
		// Confirming an item the player cannot afford leaves the balance and the bought flag
		// unchanged; the balance does not go negative.
		host.Run("click MenuMainLoop.ShopBuyItemClicked 2", "click MenuMainLoop.ClickedBuyYesButton");
		Assert.Equal(100, menu.SungaAmount);
		Assert.False(menu.ShopSQBought[2]);
		// Item 0 costs 50, since 100 - 50 = 50 is read back later; that balance falls below item
		// 1's price of 100 and darkens it at once.
		host.Run("click MenuMainLoop.ShopBuyItemClicked 0", "click MenuMainLoop.ClickedBuyYesButton");
		Assert.True(menu.ShopSQDarkImageObj[1].activeSelf);
		Assert.True(menu.ShopSQImageObj[0].activeSelf);
		// A second host built with false must read back bought item 0, unbought item 2 and the 50
		// balance, so the purchase outlives the first host.
		var next = new Host(false).Get<MenuMainLoop>();
		Assert.True(next.ShopSQBought[0]);
		Assert.False(next.ShopSQBought[2]);
		Assert.Equal(50, next.SungaAmount);
	}

	[Fact]
	public void SungaShopAsksTheStoreAndFailsUnpaid()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		// The chest item shows choice slot 3 and hides slot 2; the cart item, clicked later, shows
		// slot 4.
		host.Run("click MenuMainLoop.UpgradeItemsClicked", "click MenuMainLoop.ClickedSungaShopButton", "click MenuMainLoop.ShopChestItemClicked");
		Assert.True(menu.ShopConfirmObj.activeSelf);
		Assert.True(menu.SungaShopBuyChoiceObj[3].activeSelf);
		Assert.False(menu.SungaShopBuyChoiceObj[2].activeSelf);
		// Yes asks the store for the chest product; because nothing is paid, the code must report
		// failure, clear ContactingStore, hide the wait panel and add no sungas.
		host.Run("click MenuMainLoop.ClickedBuyYesButton");
		Assert.True(host.Shown("GoogleIAB.purchaseProduct: sungas.chest"));
		Assert.True(host.Shown("Popup: Purchase Failed / Please try again."));
		Assert.False(menu.ContactingStore);
		Assert.False(menu.SungaShopPleaseWaitObj.activeSelf);
		Assert.Equal(0, menu.SungaAmount);
		host.Run("click MenuMainLoop.ShopCartItemClicked");
		Assert.True(menu.ShopConfirmObj.activeSelf);
		Assert.True(menu.SungaShopBuyChoiceObj[4].activeSelf);
	}

	[Fact]
	public void ContactingStoreWaitTimesOut()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		// The wait overlay is set up by hand as if a store request were in flight, with the back
		// button disabled.
		menu.SungaShopFadeObj.SetActive(true);
		menu.SungaShopPleaseWaitObj.SetActive(true);
		menu.BackButtonDisableObj.SetActive(false);
		// The timeout falls between 401 and 500 frames: the flag is still set after 400 frames and
		// cleared after 500, when the overlay closes and the back button works again.
		host.Run("set MenuMainLoop.ContactingStore true", "frames 400");
		Assert.True(menu.ContactingStore);
		host.Run("frames 100");
		Assert.False(menu.ContactingStore);
		Assert.False(menu.SungaShopFadeObj.activeSelf);
		Assert.False(menu.SungaShopPleaseWaitObj.activeSelf);
		Assert.True(menu.BackButtonDisableObj.activeSelf);
	}

	[Fact]
	public void GoldenTicketFailsUnpaidAndRestoreFindsNothing()
	{
		var host = new Host();
		var ranger = host.Get<AIHumanCharacterController>();
		ranger.GoldenBoneScreenObj.SetActive(false);
		// An unpaid golden ticket purchase initialises billing with the shared key, reopens the
		// golden bone screen and leaves GoldenBoneBuy false, but, unlike the sunga shop, it shows
		// no failure popup.
		host.Run("click MainLoop.GoBuyGoldenTicket");
		Assert.True(host.Shown("GoogleIAB.init: SHARED_LICENSE_KEY"));
		Assert.True(host.Shown("GoogleIAB.purchaseProduct: golden.ticket"));
		Assert.True(ranger.GoldenBoneScreenObj.activeSelf);
		Assert.False(host.Get<MenuMainLoop>().GoldenBoneBuy);
		Assert.False(host.Shown("Popup: Purchase Failed"));
		// Restore queries the same product id and, finding nothing owned, shows the
		// nothing-to-restore popup.
		host.Run("click MenuMainLoop.RestoreGoldenIAP");
		Assert.True(host.Shown("GoogleIAB.queryInventory: golden.ticket"));
		Assert.True(host.Shown("Popup: Purchased Items / There are no more items available to restore"));
	}

	[Fact]
	public void GoldenTicketIdForAmazonKindleAndPro()
	{
		// The product id and billing key depend on the build flags: Kindle flags use one id,
		// AmazonVersion without FreeVersion uses a pro id, and the free TV flags use their own
		// license key name.
		var host = new Host(Kindle);
		var ranger = host.Get<AIHumanCharacterController>();
		ranger.GoldenBoneScreenObj.SetActive(false);
		host.Run("click MenuMainLoop.BuyGoldenTicket");
		Assert.True(host.Shown("Amazon purchase: safari.golden.ticket"));
		Assert.True(ranger.GoldenBoneScreenObj.activeSelf);
		host = new Host("Safari2Game", "AndroidVersion", "AmazonVersion");
		host.Run("click MenuMainLoop.BuyGoldenTicket");
		Assert.True(host.Shown("Amazon purchase: am.pro.safari.golden.ticket"));
		host = new Host("Safari2Game", "AndroidVersion", "FreeVersion", "TVVersion", "AndroidTVVersion");
		host.Run("click MenuMainLoop.BuyGoldenTicket");
		Assert.True(host.Shown("GoogleIAB.init: SAFARI2_FREE_TV_LICENSE_KEY"));
	}

	[Fact]
	public void TryMeOpensStoreAndSkipsOwnGame()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		// From index 6, the store page for that entry opens and the index moves to 8, not 7, so
		// one entry is passed over; the new index is saved and its sprite is shown.
		host.Run("set MenuMainLoop.TryMeNo 6", "click MenuMainLoop.TryMe");
		Assert.True(host.Shown("OpenURL: market://details?id=com.fenvavel.dinosafari2"));
		Assert.Equal(8, menu.TryMeNo);
		Assert.Equal(8, PlayerPrefs.GetInt("TryMeNo"));
		Assert.NotNull(menu.TryMeSprite.sprite);
		Assert.Same(menu.TryMeReplaceSprite[8], menu.TryMeSprite.sprite);
	}

	[Fact]
	public void TryMeWrapsAndKindleBranch()
	{
		var host = new Host();
		// TryMeNext past index 16 wraps round to 0.
		host.Run("set MenuMainLoop.TryMeNo 16", "click MenuMainLoop.TryMeNext");
		Assert.Equal(0, host.Get<MenuMainLoop>().TryMeNo);
		host = new Host(Kindle);
		var menu = host.Get<MenuMainLoop>();
		// Kindle builds open their own store link form; index 12 advances to 14, and 14 wraps
		// round to 2 rather than 0.
		host.Run("set MenuMainLoop.TryMeNo 12", "click MenuMainLoop.TryMe");
		Assert.True(host.Shown("OpenURL: amzn://apps/android?p=com.fenvavel.safari4x4kindle"));
		Assert.Equal(14, menu.TryMeNo);
		host.Run("click MenuMainLoop.TryMe");
		Assert.True(host.Shown("OpenURL: amzn://apps/android?p=com.fenvavel.zombiefortresstrophykindle"));
		Assert.Equal(2, menu.TryMeNo);
	}

	[Fact]
	public void LinksOpenTheirUrls()
	{
		var host = new Host();
		// Eight named links plus Game0 to Game18 make 27 clicks, and the count check that follows
		// demands exactly one OpenURL line per click.
		var links = new[] { "TShirtsClicked", "GamesListClicked", "SocialFacebookClicked", "SocialTwitterClicked", "SocialYoutubeClicked",
			"SocialInstagramClicked", "SocialGoogleClicked", "SocialTumblrlicked" }.Concat(Enumerable.Range(0, 19).Select(i => "Game" + i)).ToArray();
		host.Run(links.Select(l => "click MenuMainLoop." + l).ToArray());
		Assert.Equal(links.Length, EngineHost.Printed.Count(l => l.StartsWith("OpenURL: ")));
		Assert.True(host.Shown("OpenURL: http://studio.example/?p=1374"));
		Assert.True(host.Shown("OpenURL: http://instagram.com/examplestudio"));
		Assert.True(host.Shown("OpenURL: http://studio.example/?p=1168"));
	}

	[Fact]
	public void RateMeAndMessagePopups()
	{
		var host = new Host();
		// Answering RATED stores HasRated as 1.
		host.Run("click Etc.DoRateMe", "answer RATED");
		Assert.True(host.Shown("Popup: Like this game? / Please rate to support future updates! (Android app: market://details?id=com.example.safari2androidfree)"));
		Assert.Equal(1, PlayerPrefs.GetInt("HasRated"));
		// Answering REMIND resets the saved play count, here from 3 back to 0.
		PlayerPrefs.SetInt("RateMePlayCount", 3);
		host.Run("click Etc.DoRateMe", "answer REMIND");
		Assert.Equal(0, PlayerPrefs.GetInt("RateMePlayCount"));
		// The amount passed to PurchaseSuccessful, 100, appears in its popup text.
		host.Run("click Etc.PurchaseSuccessful 100", "click Etc.PurchaseGoldenSuccessful", "click Etc.PurchaseFailed", "click Etc.NothingToRestore");
		Assert.True(host.Shown("Popup: Purchase Successful / Thanks for buying 100 Sungas."));
		Assert.True(host.Shown("Popup: Purchase Successful / Everthing is now Unlocked"));
		Assert.True(host.Shown("Popup: Purchase Failed / Please try again."));
		Assert.True(host.Shown("Popup: Purchased Items / There are no more items"));
	}

	[Fact]
	public void AdsShowHideAndPay()
	{
		var host = new Host();
		var ads = host.Get<MenuMainLoop>().OurAmazonAds;
		// The banner position follows the calls: bottom, then top, and hidden whenever the awards
		// or leaderboard screens open.
		host.Run("click MenuMainLoop.ShowAdsBottom");
		Assert.Equal("bottom", ads.Banner);
		host.Run("click MenuMainLoop.AwardsClicked");
		Assert.Equal("hidden", ads.Banner);
		host.Run("click MenuMainLoop.ShowAds");
		Assert.Equal("top", ads.Banner);
		host.Run("click MenuMainLoop.LeaderClicked");
		Assert.Equal("hidden", ads.Banner);
		// The upgrade video pays 10 sungas only once it has finished: nothing by frame 80, paid by
		// frame 100.
		host.Run("click MenuMainLoop.PlayUpgradeAd", "frames 80");
		Assert.True(host.Shown("Video ad plays"));
		Assert.Equal(0, PlayerPrefs.GetInt("SungaAmount"));
		host.Run("frames 20");
		Assert.Equal(10, PlayerPrefs.GetInt("SungaAmount"));
		var ranger = host.Get<AIHumanCharacterController>();
		// The death ad follows the same timing; after 100 frames the ranger is revived, health is
		// restored to HealthMax and the die screen is closed.
		host.Run("set AIHumanCharacterController.RangerDead true", "set AIHumanCharacterController.Health 0", "click MainLoop.PlayDieAd", "frames 80");
		Assert.True(ranger.RangerDead);
		host.Run("frames 20");
		Assert.False(ranger.RangerDead || ranger.DieScreenObj.activeSelf);
		Assert.Equal(ranger.HealthMax, ranger.Health);
	}

	[Fact]
	public void NoAdsForTvProOrAdRemove()
	{
		// Neither the TV flags nor the set without FreeVersion prints a banner, and a free build
		// with AdRemove set prints none either.
		foreach (var flags in new[] { new[] { "Safari2Game", "AndroidVersion", "FreeVersion", "TVVersion", "AndroidTVVersion" }, new[] { "Safari2Game", "AndroidVersion" } })
		{
			var host = new Host(flags);
			host.Run("click MenuMainLoop.ShowAds", "click MenuMainLoop.ShowAdsBottom");
			Assert.False(host.Shown("Banner:"));
		}
		var free = new Host();
		free.Run("set MenuMainLoop.AdRemove true", "click MenuMainLoop.ShowAds", "click MenuMainLoop.ShowAdsBottom");
		Assert.False(free.Shown("Banner:"));
	}
}
