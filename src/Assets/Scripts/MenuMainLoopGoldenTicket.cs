/*
 * Starts an in-app purchase of the golden ticket by choosing a product ID from the build's store,
 * device, edition and game flags. On Amazon builds the ID is assembled from a prefix for the
 * Kindle/free combination plus a game-specific stem, and it is passed to
 * AmazonIAPEventListenerObj.PurchaseNow. Every other build initialises shop billing and then asks
 * the Prime31 Google In-App Billing plugin for one fixed product. The GoldenBoneBuy field is set
 * before either path runs.
 */
using UnityEngine;

public partial class MenuMainLoop : MonoBehaviour {

	/// <summary>
	/// Returns as soon as a purchase has been requested; nothing here waits for or handles the
	/// purchase result.
	/// </summary>
	public void BuyGoldenTicket ()
	{
		// Set first and unconditionally, so it stays true even if no game flag matches and no
		// purchase is requested.
		GoldenBoneBuy = true;
		// Amazon builds fall into one of four ID families: Kindle free uses the bare stem, Kindle
		// pro prefixes "pro.", non-Kindle free prefixes "am.", and non-Kindle pro prefixes
		// "am.pro.". For example, a non-Kindle pro Dino2Game build requests
		// "am.pro.dino.golden.ticket".
		if (AmazonVersion)
		{
			if (KindleVersion)
			{
				// The free and paid editions use separate product IDs, so the FreeVersion test
				// decides whether the "pro." part is added.
				if (FreeVersion)
				{
					// Each game flag below is tested with its own if rather than an else-if chain.
					// If several flags are true, each one requests a purchase; if none is true,
					// nothing is bought.
					if (ZombieFortress)
					{
						AmazonIAPEventListenerObj.PurchaseNow("zombie.golden.ticket");
					}
					if (ZombieDinoGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("zombiedino.golden.ticket");
					}
					if (ZombieIceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("zombieice.golden.ticket");
					}
					if (ZombieSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("zombiesafari.golden.ticket");
					}
					if (ZombieTrophyGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("zombietrophy.golden.ticket");
					}
					if (AssassinGame)
					{
						// AssassinGame is the only game whose stem has no game-specific part,
						// giving the bare "golden.ticket".
						AmazonIAPEventListenerObj.PurchaseNow("golden.ticket");
					}
					if (IceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("ice.golden.ticket");
					}
					if (Safari2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("safari.golden.ticket");
					}
					if (Dino2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("dino.golden.ticket");
					}
					if (TrophyHuntGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("trophy.golden.ticket");
					}
					if (DinoSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("dinosafari.golden.ticket");
					}
					if (Safari4x4Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("safari4x4.golden.ticket");
					}
				}
				else
				{
					if (ZombieFortress)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.zombie.golden.ticket");
					}
					if (ZombieDinoGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.zombiedino.golden.ticket");
					}
					if (ZombieIceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.zombieice.golden.ticket");
					}
					if (ZombieSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.zombiesafari.golden.ticket");
					}
					if (ZombieTrophyGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.zombietrophy.golden.ticket");
					}
					if (AssassinGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.golden.ticket");
					}
					if (IceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.ice.golden.ticket");
					}
					if (Safari2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.safari.golden.ticket");
					}
					if (Dino2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.dino.golden.ticket");
					}
					if (TrophyHuntGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.trophy.golden.ticket");
					}
					if (DinoSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.dinosafari.golden.ticket");
					}
					if (Safari4x4Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("pro.safari4x4.golden.ticket");
					}
				}
			}
			else
			{
				// Amazon builds that are not Kindle use the same per-game stems, with "am." added
				// in front.
				if (FreeVersion)
				{
					if (ZombieFortress)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.zombie.golden.ticket");
					}
					if (ZombieDinoGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.zombiedino.golden.ticket");
					}
					if (ZombieIceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.zombieice.golden.ticket");
					}
					if (ZombieSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.zombiesafari.golden.ticket");
					}
					if (ZombieTrophyGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.zombietrophy.golden.ticket");
					}
					if (AssassinGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.golden.ticket");
					}
					if (IceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.ice.golden.ticket");
					}
					if (Safari2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.safari.golden.ticket");
					}
					if (Dino2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.dino.golden.ticket");
					}
					if (TrophyHuntGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.trophy.golden.ticket");
					}
					if (DinoSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.dinosafari.golden.ticket");
					}
					if (Safari4x4Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.safari4x4.golden.ticket");
					}
				}
				else
				{
					// Adds both prefixes, e.g. ZombieFortress becomes
					// "am.pro.zombie.golden.ticket".
					if (ZombieFortress)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.zombie.golden.ticket");
					}
					if (ZombieDinoGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.zombiedino.golden.ticket");
					}
					if (ZombieIceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.zombieice.golden.ticket");
					}
					if (ZombieSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.zombiesafari.golden.ticket");
					}
					if (ZombieTrophyGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.zombietrophy.golden.ticket");
					}
					if (AssassinGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.golden.ticket");
					}
					if (IceAgeGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.ice.golden.ticket");
					}
					if (Safari2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.safari.golden.ticket");
					}
					if (Dino2Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.dino.golden.ticket");
					}
					if (TrophyHuntGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.trophy.golden.ticket");
					}
					if (DinoSafariGame)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.dinosafari.golden.ticket");
					}
					if (Safari4x4Game)
					{
						AmazonIAPEventListenerObj.PurchaseNow("am.pro.safari4x4.golden.ticket");
					}
				}
			}
		}
		else
		{
			// Called before every Google purchase so that billing setup comes first each time.
			ShopBillingInit();
			// One fixed product ID is used here, so this request does not change with the game or
			// free/pro flags.
			Prime31.GoogleIAB.purchaseProduct("golden.ticket");
		}
	}
}
