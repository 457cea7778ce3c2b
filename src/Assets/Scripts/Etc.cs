/*
 * Picks the store identifier for the running build and opens a native rate-us dialog, then stores
 * the player's answer in PlayerPrefs. It also shows native message dialogs for purchase outcomes.
 * DoRateMe reads build flags (TV, free, unlocked, store, device) and game flags from the
 * MenuMainLoop reference. It looks up the matching string among the serialized ID fields, copies
 * or appends it into AppleID or AndroidID, and hands those to MobileNativeRateUs. When the dialog
 * closes, OnRatePopUpClose writes the HasRated or RateMePlayCount key. AppleID and AndroidID are
 * public, and DoRateMe may overwrite them, so inspector values survive only when no matching flag
 * is set.
 */
using UnityEngine;

public class Etc : MonoBehaviour {

	int PrefAm;
	/// <summary>
	/// After DoRateMe this holds a bare store id copied from one of the ItunesID fields, or
	/// string.Empty in the unlocked branch; it is passed to SetAppleId.
	/// </summary>
	public string AppleID; // Rate Me
	/// <summary>
	/// After DoRateMe this holds a complete store URL (prefix plus package name), not only an id,
	/// and is passed to SetAndroidAppUrl.
	/// </summary>
	public string AndroidID; // Rate Me
	/// <summary>
	/// Every branch of DoRateMe reads its flags through this reference, so it must be assigned
	/// before DoRateMe runs.
	/// </summary>
	public MenuMainLoop MenuMainLoop;

	/// <summary>
	/// These fields are public and serialized, so values saved on the component in a scene or
	/// prefab take precedence over the initializers written here.
	/// </summary>
	[Header("Rate Me ID's - Apple")]
	[Header("Zombie Versions")]
	public string ZombieFortressFreeItunesID = "ITUNES_ID_ZOMBIE_FORTRESS_FREE";
	public string ZombieFortressProItunesID = "ITUNES_ID_ZOMBIE_FORTRESS_PRO";
	
	public string ZombieDinoFreeItunesID = "ITUNES_ID_ZOMBIE_DINO_FREE";
	public string ZombieDinoProItunesID = "ITUNES_ID_ZOMBIE_DINO_PRO";
	
	public string ZombieIceAgeFreeItunesID = "ITUNES_ID_ZOMBIE_ICE_AGE_FREE";
	public string ZombieIceAgeProItunesID = "ITUNES_ID_ZOMBIE_ICE_AGE_PRO";
	
	public string ZombieSafariFreeItunesID = "ITUNES_ID_ZOMBIE_SAFARI_FREE";
	public string ZombieSafariProItunesID = "ITUNES_ID_ZOMBIE_SAFARI_PRO";
	
	public string ZombieTrophyFreeItunesID = "ITUNES_ID_ZOMBIE_TROPHY_FREE";
	public string ZombieTrophyProItunesID = "ITUNES_ID_ZOMBIE_TROPHY_PRO";
	
	/// <summary>
	/// DoRateMe uses the HD fields for iPad builds and the others for iPhone builds; IceAge,
	/// Safari2 and Dino2 as well as TrophyHunt are also read in the universal branch.
	/// </summary>
	[Header("Hunter Versions")]

	public string AssassinFreeItunesID = "ITUNES_ID_ASSASSIN_FREE";
	public string AssassinProItunesID = "ITUNES_ID_ASSASSIN_PRO";
	public string AssassinHDProItunesID = "ITUNES_ID_ASSASSIN_HD_PRO";
	public string AssassinHDFreeItunesID = "ITUNES_ID_ASSASSIN_HD_FREE";
	public string DinoSafariProItunesID = "ITUNES_ID_DINO_SAFARI_PRO";
	public string DinoSafariFreeItunesID = "ITUNES_ID_DINO_SAFARI_FREE";

	public string DinoSafariHDProItunesID = "ITUNES_ID_DINO_SAFARI_HD_PRO";
	public string DinoSafariHDFreeItunesID = "ITUNES_ID_DINO_SAFARI_HD_FREE";
	
	public string Safari4x4ProItunesID = "ITUNES_ID_SAFARI_4X4_PRO";
	public string Safari4x4nFreeItunesID = "ITUNES_ID_SAFARI_4X4_FREE";
	
	public string Safari4x4HDProItunesID = "ITUNES_ID_SAFARI_4X4_HD_PRO";
	public string Safari4x4HDFreeItunesID = "ITUNES_ID_SAFARI_4X4_HD_FREE";
	
	public string IceAgeProItunesID = "ITUNES_ID_ICE_AGE_PRO";
	public string IceAgeFreeItunesID = "ITUNES_ID_ICE_AGE_FREE";	
	
	public string Safari2ProItunesID = "ITUNES_ID_SAFARI_2_PRO";
	public string Safari2FreeItunesID = "ITUNES_ID_SAFARI_2_FREE";
	
	public string Safari2HDProItunesID = "ITUNES_ID_SAFARI_2_HD_PRO";
	public string Safari2HDFreeItunesID = "ITUNES_ID_SAFARI_2_HD_FREE";
	
	public string Dino2ProItunesID = "ITUNES_ID_DINO_2_PRO";
	public string Dino2FreeItunesID = "ITUNES_ID_DINO_2_FREE";
	
	public string TrophyHuntProItunesID = "ITUNES_ID_TROPHY_HUNT_PRO";
	public string TrophyHuntFreeItunesID = "ITUNES_ID_TROPHY_HUNT_FREE";
	
	/// <summary>
	/// These package names are appended after the market details prefix in the free and pro Android
	/// branches of DoRateMe.
	/// </summary>
	[Header("Rate Me ID's - Android")]
	[Header("Zombie Versions")]
	public string ZombieFortressFreeAndroidID = "com.example.zombiefortressfree";
	public string ZombieFortressProAndroidID = "com.example.zombiefortresspro";
	
	public string ZombieDinoFreeAndroidID = "com.example.zombiefortressdinofree";
	public string ZombieDinoProAndroidID = "com.example.zombiefortressdinopro";
	
	public string ZombieIceAgeFreeAndroidID = "com.example.zombiefortressiceagefree";
	public string ZombieIceAgeProAndroidID = "com.example.zombiefortressiceagepro";
	
	public string ZombieSafariFreeAndroidID = "com.example.zombiefortresssafarifree";
	public string ZombieSafariProAndroidID = "com.example.zombiefortresssafaripro";
	
	public string ZombieTrophyFreeAndroidID = "com.example.zombiefortresstrophyfree";
	public string ZombieTrophyProAndroidID = "com.example.zombiefortresstrophypro";
	
	[Header("Hunter Versions")]
	
	public string AssassinProAndroidID = "com.example.dinosaurassassinhd";
	public string AssassinFreeAndroidID = "com.example.dinosaurassassinfree";
	
	public string IceAgeProAndroidID = "com.example.iceagehunterpro";
	public string IceAgeFreeAndroidID = "com.example.iceagehunter";

	public string Safari2ProAndroidID = "com.example.safari2";
	public string Safari2FreeAndroidID = "com.example.safari2androidfree";
	
	public string Dino2ProAndroidID = "com.example.dinosafari2pro";
	public string Dino2FreeAndroidID = "com.example.dinosafari2";
	
	public string TrophyHuntProAndroidID = "com.example.trophyhuntpro";
	public string TrophyHuntFreeAndroidID = "com.example.trophyhunt";
	
	public string DinoSafariProAndroidID = "com.example.dinosaursafari";
	public string DinoSafariFreeAndroidID = "com.example.dinosaursafarifree";
	
	public string Safari4x4ProAndroidID = "com.example.jeepsafari";
	public string Safari4x4nFreeAndroidID = "com.example.jeepsafarifree";

	/// <summary>
	/// These are read only when AllUnlockedVersion is set and FreeVersion is not, and only on
	/// AndroidVersion builds.
	/// </summary>
	[Header("Unlocked Zombie Versions")]

	public string ZombieFortressUnlockedAndroidID = "com.example.zombiefortressunlocked";
	public string ZombieDinoUnlockedAndroidID = "com.example.zombiefortressdinounlocked";
	public string ZombieIceAgeUnlockedAndroidID = "com.example.zombiefortressiceageunlocked";
	public string ZombieSafariUnlockedAndroidID = "com.example.zombiefortresssafariunlocked";
	public string ZombieTrophyUnlockedAndroidID = "com.example.zombiefortresstrophyunlocked";

	[Header("Unlocked Hunter Versions")]
	
	public string AssassinUnlockedAndroidID = "com.example.dinosassassinunlocked";
	public string IceAgeUnlockedAndroidID = "com.example.iceagehunterunlocked";
	public string Safari2UnlockedAndroidID = "com.example.safari2unlocked";
	public string Dino2UnlockedAndroidID = "com.example.dino2unlocked";
	public string TrophyUnlockedAndroidID = "com.example.trophyhuntunlocked";
	public string DinoSafariUnlockedAndroidID = "com.example.dinosaursafariunlocked";
	public string Safari4x4UnlockedAndroidID = "com.example.safari4x4unlocked";



	/// <summary>
	/// These are appended after the Amazon URL prefix in the free and pro branches; the zombie
	/// titles have no entries in this group.
	/// </summary>
	[Header("Rate Me ID's - Android Amazon")]
	[Header("Hunter Versions")]
	public string AssassinProAmazonAndroidID = "com.example.dinosaurassassinprokindle";
	public string AssassinFreeAmazonAndroidID = "com.example.dinosaurassassinfreekindle";
	
	public string IceAgeProAmazonAndroidID = "com.example.iceagehunterprokindle";
	public string IceAgeFreeAmazonAndroidID = "com.example.iceagehunterkindle";
	
	public string Safari2ProAmazonAndroidID = "com.example.safari2prokindle";
	public string Safari2FreeAmazonAndroidID = "com.example.safari2kindle";
	
	public string Dino2ProAmazonAndroidID = "com.example.dinosafari2prokindle";
	public string Dino2FreeAmazonAndroidID = "com.example.dinosafari2kindle";
	
	public string TrophyHuntProAmazonAndroidID = "com.example.trophyhuntprokindle";
	public string TrophyHuntFreeAmazonAndroidID = "com.example.trophyhuntkindle";
	
	public string DinoSafariProAmazonAndroidID = "com.example.dinosaursafariprokindle";
	public string DinoSafariFreeAmazonAndroidID = "com.example.dinosaursafarikindle";
	
	public string Safari4x4ProAmazonAndroidID = "com.example.safari4x4prokindle";
	public string Safari4x4nFreeAmazonAndroidID = "com.example.safari4x4kindle";

	public void DoRateMe()
	{
		// Returning here skips creating the dialog, so TV builds never show a prompt or touch
		// PlayerPrefs.
		if(MenuMainLoop.TVVersion)
		{
			return;
		}else
		if(MenuMainLoop.FreeVersion)
		{
			// The prefix is assigned, not appended, before the game names are added, so calling
			// DoRateMe again does not stack URLs.
			if(MenuMainLoop.AndroidVersion)
			{
				///////////////////////// Google
				AndroidID = "market://details?id=";
				
				if(MenuMainLoop.ZombieFortress){AndroidID += ZombieFortressFreeAndroidID;}
				if(MenuMainLoop.ZombieDinoGame){AndroidID += ZombieDinoFreeAndroidID;}
				if(MenuMainLoop.ZombieIceAgeGame){AndroidID += ZombieIceAgeFreeAndroidID;}
				if(MenuMainLoop.ZombieSafariGame){AndroidID += ZombieSafariFreeAndroidID;}
				if(MenuMainLoop.ZombieTrophyGame){AndroidID += ZombieTrophyFreeAndroidID;}
				
				if(MenuMainLoop.AssassinGame){AndroidID += AssassinFreeAndroidID;}
				if(MenuMainLoop.IceAgeGame){AndroidID += IceAgeFreeAndroidID;}
				if(MenuMainLoop.Safari2Game){AndroidID += Safari2FreeAndroidID;}
				if(MenuMainLoop.Dino2Game){AndroidID += Dino2FreeAndroidID;}
				if(MenuMainLoop.TrophyHuntGame){AndroidID += TrophyHuntFreeAndroidID;}
				if(MenuMainLoop.DinoSafariGame){AndroidID += DinoSafariFreeAndroidID;}
				if(MenuMainLoop.Safari4x4Game){AndroidID += Safari4x4nFreeAndroidID;}
			}
			// The dialog receives AndroidID only when AndroidVersion is set; if both flags are
			// set, this block runs second and replaces the URL built above.
			if(MenuMainLoop.AmazonVersion)
			{
				AndroidID = "http://www.amazon.com/gp/mas/dl/android?p=";
				
				if(MenuMainLoop.ZombieFortress){AndroidID += "";}
				if(MenuMainLoop.ZombieDinoGame){AndroidID += "";}
				if(MenuMainLoop.ZombieIceAgeGame){AndroidID += "";}
				if(MenuMainLoop.ZombieSafariGame){AndroidID += "";}
				if(MenuMainLoop.ZombieTrophyGame){AndroidID += "";}
				
				if(MenuMainLoop.AssassinGame){AndroidID += AssassinFreeAmazonAndroidID;}
				if(MenuMainLoop.IceAgeGame){AndroidID += IceAgeFreeAmazonAndroidID;}
				if(MenuMainLoop.Safari2Game){AndroidID += Safari2FreeAmazonAndroidID;}
				if(MenuMainLoop.Dino2Game){AndroidID += Dino2FreeAmazonAndroidID;}
				if(MenuMainLoop.TrophyHuntGame){AndroidID += TrophyHuntFreeAmazonAndroidID;}
				if(MenuMainLoop.DinoSafariGame){AndroidID += DinoSafariFreeAmazonAndroidID;}
				if(MenuMainLoop.Safari4x4Game){AndroidID += Safari4x4nFreeAmazonAndroidID;}
			}
			
			
			// An AppleID chosen here reaches the dialog only when IphoneVersion or IpadVersion is
			// also set, because SetAppleId is guarded by those two flags alone.
			if(MenuMainLoop.UniversalVersion)
			{
				if(MenuMainLoop.ZombieFortress){AppleID = ZombieFortressFreeItunesID;}
				if(MenuMainLoop.ZombieDinoGame){AppleID = ZombieDinoFreeItunesID;	}
				if(MenuMainLoop.ZombieIceAgeGame){AppleID = ZombieIceAgeFreeItunesID;}
				if(MenuMainLoop.ZombieSafariGame){AppleID = ZombieSafariFreeItunesID;}
				if(MenuMainLoop.ZombieTrophyGame){AppleID = ZombieTrophyFreeItunesID;}
				
				if(MenuMainLoop.IceAgeGame){AppleID = IceAgeFreeItunesID;}
				if(MenuMainLoop.Dino2Game){AppleID = Dino2FreeItunesID;}
				if(MenuMainLoop.TrophyHuntGame){AppleID = TrophyHuntFreeItunesID;}
			}
			
			// AssassinGame, Safari2Game, DinoSafariGame and Safari4x4Game take their Apple IDs
			// from the device blocks, not from the universal block.
			if(MenuMainLoop.IphoneVersion)
			{
				if(MenuMainLoop.AssassinGame){AppleID = AssassinFreeItunesID;	}
				if(MenuMainLoop.Safari2Game){AppleID = Safari2FreeItunesID;	}
				if(MenuMainLoop.DinoSafariGame){AppleID = DinoSafariFreeItunesID;}
				if(MenuMainLoop.Safari4x4Game){AppleID = Safari4x4nFreeItunesID;}
			}
			
			// This runs after the iPhone block, so a build with both device flags ends up with the
			// HD id.
			if(MenuMainLoop.IpadVersion)
			{
				if(MenuMainLoop.AssassinGame){AppleID = AssassinHDFreeItunesID;	}
				if(MenuMainLoop.Safari2Game){AppleID = Safari2HDFreeItunesID;	}
				
				if(MenuMainLoop.DinoSafariGame){AppleID = DinoSafariHDFreeItunesID;}

				if(MenuMainLoop.Safari4x4Game){AppleID = Safari4x4HDFreeItunesID;}
				
			}	
			

		}else
		if(MenuMainLoop.AllUnlockedVersion)
		{
			// Unlocked Android builds use the Unlocked package names, one for each game flag.
			if(MenuMainLoop.AndroidVersion)
			{
				///////////////////////// Google
				AndroidID = "market://details?id=";
				
				if(MenuMainLoop.ZombieFortress){AndroidID += ZombieFortressUnlockedAndroidID;}
				if(MenuMainLoop.ZombieDinoGame){AndroidID += ZombieDinoUnlockedAndroidID;}
				if(MenuMainLoop.ZombieIceAgeGame){AndroidID += ZombieIceAgeUnlockedAndroidID;}
				if(MenuMainLoop.ZombieSafariGame){AndroidID += ZombieSafariUnlockedAndroidID;}
				if(MenuMainLoop.ZombieTrophyGame){AndroidID += ZombieTrophyUnlockedAndroidID;}
				
				if(MenuMainLoop.AssassinGame){AndroidID += AssassinUnlockedAndroidID;}
				if(MenuMainLoop.IceAgeGame){AndroidID += IceAgeUnlockedAndroidID;}
				if(MenuMainLoop.Safari2Game){AndroidID += Safari2UnlockedAndroidID;}
				if(MenuMainLoop.Dino2Game){AndroidID += Dino2UnlockedAndroidID;}
				if(MenuMainLoop.TrophyHuntGame){AndroidID += TrophyUnlockedAndroidID;}
				if(MenuMainLoop.DinoSafariGame){AndroidID += DinoSafariUnlockedAndroidID;}
				if(MenuMainLoop.Safari4x4Game){AndroidID += Safari4x4UnlockedAndroidID;}
			}
			
			if(MenuMainLoop.AmazonUnderVersion)
			{
			}
			
			// In this branch Apple IDs are cleared rather than looked up, so a value left from the
			// inspector or an earlier call does not carry through.
			if(MenuMainLoop.UniversalVersion)
			{
				if(MenuMainLoop.IceAgeGame){AppleID = string.Empty;	}
				if(MenuMainLoop.Dino2Game){AppleID = string.Empty;	}
				if(MenuMainLoop.TrophyHuntGame){AppleID = string.Empty;}
			}
			
			if(MenuMainLoop.IphoneVersion)
			{
				if(MenuMainLoop.AssassinGame){AppleID = string.Empty;	}
				if(MenuMainLoop.Safari2Game){AppleID = string.Empty;	}
				if(MenuMainLoop.DinoSafariGame){AppleID = string.Empty;}
				if(MenuMainLoop.Safari4x4Game){AppleID = string.Empty;}
			}
			
			if(MenuMainLoop.IpadVersion)
			{
				if(MenuMainLoop.AssassinGame){AppleID = string.Empty;	}
				if(MenuMainLoop.Safari2Game){AppleID = string.Empty;	}
				if(MenuMainLoop.DinoSafariGame){AppleID = string.Empty;}
				if(MenuMainLoop.Safari4x4Game){AppleID = string.Empty;}
			}	
			

		}else
		{		
			// Reached when neither FreeVersion nor AllUnlockedVersion is set; the pro identifiers
			// are used.
			if(MenuMainLoop.AndroidVersion)
			{
				///////////////////////// Google
				AndroidID = "market://details?id=";
				
				if(MenuMainLoop.ZombieFortress){AndroidID += ZombieFortressProAndroidID;}
				if(MenuMainLoop.ZombieDinoGame){AndroidID += ZombieDinoProAndroidID;}
				if(MenuMainLoop.ZombieIceAgeGame){AndroidID += ZombieIceAgeProAndroidID;}
				if(MenuMainLoop.ZombieSafariGame){AndroidID += ZombieSafariProAndroidID;}
				if(MenuMainLoop.ZombieTrophyGame){AndroidID += ZombieTrophyProAndroidID;}
				
				if(MenuMainLoop.AssassinGame){AndroidID += AssassinProAndroidID;}
				if(MenuMainLoop.IceAgeGame){AndroidID += IceAgeProAndroidID;}
				if(MenuMainLoop.Safari2Game){AndroidID += Safari2ProAndroidID;}
				if(MenuMainLoop.Dino2Game){AndroidID += Dino2ProAndroidID;}
				if(MenuMainLoop.TrophyHuntGame){AndroidID += TrophyHuntProAndroidID;}
				if(MenuMainLoop.DinoSafariGame){AndroidID += DinoSafariProAndroidID;}
				if(MenuMainLoop.Safari4x4Game){AndroidID += Safari4x4ProAndroidID;}
			}
			
			if(MenuMainLoop.AmazonVersion)
			{
				// This follows the free branch's rule: it replaces any URL built for
				// AndroidVersion, and zombie titles add no package name.
				AndroidID = "http://www.amazon.com/gp/mas/dl/android?p=";
				
				if(MenuMainLoop.ZombieFortress){AndroidID += "";}
				if(MenuMainLoop.ZombieDinoGame){AndroidID += "";}
				if(MenuMainLoop.ZombieIceAgeGame){AndroidID += "";}
				if(MenuMainLoop.ZombieSafariGame){AndroidID += "";}
				if(MenuMainLoop.ZombieTrophyGame){AndroidID += "";}
				
				if(MenuMainLoop.AssassinGame){AndroidID += AssassinProAmazonAndroidID;}
				if(MenuMainLoop.IceAgeGame){AndroidID += IceAgeProAmazonAndroidID;}
				if(MenuMainLoop.Safari2Game){AndroidID += Safari2ProAmazonAndroidID;}
				if(MenuMainLoop.Dino2Game){AndroidID += Dino2ProAmazonAndroidID;}
				if(MenuMainLoop.TrophyHuntGame){AndroidID += TrophyHuntProAmazonAndroidID;}
				if(MenuMainLoop.DinoSafariGame){AndroidID += DinoSafariProAmazonAndroidID;}
				if(MenuMainLoop.Safari4x4Game){AndroidID += Safari4x4ProAmazonAndroidID;}
			}
			
			
			// This block covers the same titles as the free universal block.
			if(MenuMainLoop.UniversalVersion)
			{
				if(MenuMainLoop.ZombieFortress){AppleID = ZombieFortressProItunesID; }
				if(MenuMainLoop.ZombieDinoGame){AppleID = ZombieDinoProItunesID;}
				if(MenuMainLoop.ZombieIceAgeGame){AppleID = ZombieIceAgeProItunesID;}
				if(MenuMainLoop.ZombieSafariGame){AppleID = ZombieSafariProItunesID;}
				if(MenuMainLoop.ZombieTrophyGame){AppleID = ZombieTrophyProItunesID;}
				
				if(MenuMainLoop.IceAgeGame){AppleID = IceAgeProItunesID;}
				if(MenuMainLoop.Dino2Game){AppleID = Dino2ProItunesID;}
				if(MenuMainLoop.TrophyHuntGame){AppleID = TrophyHuntProItunesID;}
			}
			
			if(MenuMainLoop.IphoneVersion)
			{
				if(MenuMainLoop.AssassinGame){AppleID = AssassinProItunesID;}
				if(MenuMainLoop.Safari2Game){AppleID = Safari2ProItunesID;}
				if(MenuMainLoop.DinoSafariGame){AppleID = DinoSafariProItunesID;}
				if(MenuMainLoop.Safari4x4Game){AppleID = Safari4x4ProItunesID;}
			}
			
			// This runs after the iPhone block, so the HD pro id wins if both device flags are
			// set.
			if(MenuMainLoop.IpadVersion)
			{
				if(MenuMainLoop.AssassinGame){AppleID = AssassinHDProItunesID;	}
				if(MenuMainLoop.Safari2Game){AppleID = Safari2HDProItunesID;	}
				
				if(MenuMainLoop.DinoSafariGame){AppleID = DinoSafariHDProItunesID;	}

				if(MenuMainLoop.Safari4x4Game){AppleID = Safari4x4HDProItunesID;}
				
			}	
		}
		
		// A new dialog object with fixed title and message text is created on each call; the store
		// ids are attached to it below.
		MobileNativeRateUs _rateUs = new MobileNativeRateUs ("Like this game?", "Please rate to support future updates!" );			
		
		// The device flags decide which id is handed over, not UniversalVersion; AppleID may still
		// hold its inspector value if no game flag matched.
		if(MenuMainLoop.IphoneVersion==true || MenuMainLoop.IpadVersion==true)
		{
			_rateUs.SetAppleId (AppleID);
		}
		
		if(MenuMainLoop.AndroidVersion==true)
		{
			_rateUs.SetAndroidAppUrl (AndroidID);
		}
		
		
		// The handler is attached before Start so that the close result is routed to
		// OnRatePopUpClose.
		_rateUs.OnComplete += OnRatePopUpClose;
		_rateUs.Start ();		
	}

	/// <summary>
	/// "f0" formats the count with no decimal places, so No = 250 gives "Thanks for buying 250
	/// Sungas.". OnMessageClose does nothing, so closing the message changes no state.
	/// </summary>
	public void PurchaseSuccessful(int No) {
		MobileNativeMessage _message = new MobileNativeMessage("Purchase Successful", "Thanks for buying "+No.ToString("f0")+" Sungas.");
		_message.OnComplete += OnMessageClose;
	}
	
	/// <summary>
	/// This follows the PurchaseSuccessful pattern with fixed text and no state change on close.
	/// </summary>
	public void PurchaseGoldenSuccessful() {
		MobileNativeMessage _message = new MobileNativeMessage("Purchase Successful", "Everthing is now Unlocked, Restart game and Enjoy!.");
		_message.OnComplete += OnMessageClose;
	}

	/// <summary>
	/// Fixed failure text, wired to the same empty close handler.
	/// </summary>
	public void PurchaseFailed() {
		MobileNativeMessage _message = new MobileNativeMessage("Purchase Failed", "Please try again.  You was not charged.");
		_message.OnComplete += OnMessageClose;
	}	

	/// <summary>
	/// Fixed text shown for an empty restore, wired to the same empty close handler.
	/// </summary>
	public void NothingToRestore() {
		MobileNativeMessage _message = new MobileNativeMessage("Purchased Items", "There are no more items available to restore at this time");
		_message.OnComplete += OnMessageClose;
	}

	
	private void OnPreloaderTimeOut() {
		MNP.HidePreloader ();
	}
	
	/// <summary>
	/// RATED sets HasRated to 1, and REMIND and DECLINED both reset RateMePlayCount to 0. Any other
	/// result writes nothing, but Save still runs.
	/// </summary>
	private void OnRatePopUpClose(MNDialogResult result) {
		//parsing result
		switch(result) {
		case MNDialogResult.RATED:
			PlayerPrefs.SetInt("HasRated", 1);
			break;			
		case MNDialogResult.REMIND:
			PlayerPrefs.SetInt("RateMePlayCount", 0);
			break;			
		case MNDialogResult.DECLINED:
			PlayerPrefs.SetInt("RateMePlayCount", 0);
			break;			
		}
		
		// Flushes the key written above to storage so the choice persists if the app quits before
		// Unity saves on exit.
		PlayerPrefs.Save();		
	}
	
	private void OnDialogClose(MNDialogResult result) {

	}	
	
	/// <summary>
	/// This is the close target for every purchase message and leaves all state unchanged.
	/// </summary>
	private void OnMessageClose() {

	}


}
