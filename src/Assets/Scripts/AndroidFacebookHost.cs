/*
 * Builds and sends social share posts for whichever game build is active, reading product, store
 * and pricing flags from the MainLoop component. Start runs once and picks the display name, share
 * image, Twitter initialisation and tweet link. PostOurMessage picks the store page for a Facebook
 * share on each call and rotates through PostMessagesString, saving the rotation index in
 * PlayerPrefs so Awake can restore it on the next launch. Tweets go through TwitterCombo, and
 * TwitterManager events, subscribed in OnEnable and removed in OnDisable, repost after a login and
 * report finished requests to AIHumanCharacterController. Every choice is a run of independent if
 * statements, so when several flags are true the last matching assignment wins.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


/// <summary>
/// Needs MainLoop, OurQuest and AIHumanCharacterController assigned in the inspector. Start reads
/// MainLoop at once, so a missing MainLoop reference throws NullReferenceException on the first
/// frame, before any name or link is set.
/// </summary>
public class AndroidFacebookHost : MonoBehaviour 
{
	public int PrefAm;
	/// <summary>
	/// Index into PostMessagesString for the next Facebook post. Awake replaces this 0 initializer
	/// with the saved value, and PostOurMessage advances it after each post, wrapping from 14 back
	/// to 0.
	/// </summary>
	public int FBMessageNo  = 0;

	/// <summary>
	/// Header only adds a label above the following fields in the inspector; it has no effect at
	/// runtime.
	/// </summary>
	[Header ("Tweet")]

	public string[] PostMessagesString;
	/// <summary>
	/// Store link appended to every tweet, chosen in Start from the store and pricing flags. It
	/// keeps its inspector value when no branch matches the current product.
	/// </summary>
	public string TweetLinkString;
	/// <summary>
	/// Product display name set in Start. It also seeds FBAppNameString before the Pro and iPad
	/// suffixes are added, so the tweet always carries the bare name.
	/// </summary>
	public string TweetAppNameString;
	/// <summary>
	/// Index of the tweet text in PostMessagesString. No method in this class changes it, so every
	/// tweet uses the same entry unless something outside sets it.
	/// </summary>
	public int TweetMessageNo;

	/// <summary>
	/// Title for both share dialogs. For a product named N it becomes "N Pro" for a paid build and
	/// "N Pro for iPad" for a paid iPad build.
	/// </summary>
	public string FBAppNameString;
	/// <summary>
	/// Store page for the Facebook post. PostOurMessage reassigns it on every call, but it keeps
	/// its last value when neither AmazonVersion nor AndroidVersion is set.
	/// </summary>
	public string FBAppLinkString;
	/// <summary>
	/// Chosen per product in Start and sent as imageURL by PostOurMessage. MenuFacebookShare
	/// ignores it and sends its own fixed image.
	/// </summary>
	public string FBAppImageString;
	/// <summary>
	/// Copy of the rotating message, taken just before the rotation index advances.
	/// </summary>
	public string FBAppMessageString;
	/// <summary>
	/// Receives FacebookError or FacebookShared from completionHandler, depending on whether an
	/// error came back.
	/// </summary>
	public Quest OurQuest;
	/// <summary>
	/// Source of every product, store and pricing flag this component branches on.
	/// </summary>
	public MainLoop MainLoop;
	/// <summary>
	/// Notified through TwiiterCompleteTask each time a Twitter request finishes.
	/// </summary>
	public AIHumanCharacterController AIHumanCharacterController;

	void Awake ()
	{
		// Runs before OnEnable and Start. PlayerPrefs.GetInt returns 0 when the key has never been
		// saved, so a first launch starts at the first message.
		FBMessageNo  = PlayerPrefs.GetInt ("FBMessageNo");
	}

	/// <summary>
	/// Runs once before the first frame, so a tweet or menu share sent before it would see unset
	/// names and links. It works in stages: the name and image for the product, the title suffixes,
	/// then Twitter initialisation and the tweet link for the store variant.
	/// </summary>
	void Start () 
	{
		// Each product flag is tested on its own and nothing stops after a match. If several are
		// true, the last matching block in this run sets both the name and the image.
		if (MainLoop.ZombieFortress)
		{
			TweetAppNameString = "Zombie Fortress";
			FBAppImageString = "http://studio.example/wp-content/uploads/2015/11/ZombieFortressFBPost.jpg";
		}

		if (MainLoop.ZombieDinoGame)
		{
			TweetAppNameString = "Zombie Fortress : Dino";
			FBAppImageString = "http://studio.example/wp-content/uploads/2015/02/ZombieFortressFBPost.jpg";
		}

		if (MainLoop.ZombieIceAgeGame)
		{
			TweetAppNameString = "Zombie Fortress : Ice Age";
			FBAppImageString = "http://studio.example/wp-content/uploads/2015/11/ZombieFortressIceAgeFBPost.jpg";
		}

		if (MainLoop.ZombieTrophyGame)
		{
			TweetAppNameString = "Zombie Fortress : Trophy";
			FBAppImageString = "http://studio.example/wp-content/uploads/2015/11/ZombieFortressTrophyFBPost.jpg";
		}

		if (MainLoop.ZombieSafariGame)
		{
			TweetAppNameString = "Zombie Fortress : Safari";
			FBAppImageString = "http://studio.example/wp-content/uploads/2015/11/ZombieFortressSafariFBPost.jpg";
		}

		if (MainLoop.IceAgeGame) 
		{
			TweetAppNameString = "Ice Age Hunter";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/IceAgeHunterFBPost.jpg";
		}

		if (MainLoop.Dino2Game) 
		{
			TweetAppNameString = "Dino Safari 2";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/DinoSafari2FBPost.jpg";
		}

		if (MainLoop.TrophyHuntGame) 
		{
			TweetAppNameString = "Trophy Hunt";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/TrophyHuntFBPost.jpg";
		}

		if (MainLoop.AssassinGame) 
		{
			TweetAppNameString = "Dinosaur Assassin";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/DinoAssassinFBPost.jpg";
		}

		if (MainLoop.DinoSafariGame) 
		{
			TweetAppNameString = "Dinosaur Safari";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/DinoSafariFBPost.jpg";
		}

		if (MainLoop.Safari4x4Game) 
		{
			TweetAppNameString = "4x4 Safari";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/4x4SafariFBPost.jpg";
		}

		if (MainLoop.Safari2Game) 
		{
			TweetAppNameString = "4x4 Safari 2";
			FBAppImageString = "http://studio.example/wp-content/uploads/2013/12/Safari2FBPost.jpg";
		}

		// The Facebook title starts as a copy of the tweet name. If no product flag matched, that
		// is whatever the inspector held.
		FBAppNameString = TweetAppNameString;

		// The order matters here. Pro is appended before "for iPad", so a paid iPad build reads "N
		// Pro for iPad", while a free non-iPad build keeps the bare name.
		if (!MainLoop.FreeVersion) 
		{
			FBAppNameString = FBAppNameString + " Pro";
		}

		if (MainLoop.IpadVersion) 
		{
			FBAppNameString = FBAppNameString + " for iPad";
		}

		// All-unlocked builds initialise Twitter and take their tweet link in this block. It is
		// not exclusive with the AmazonUnderVersion block below, so with both flags set, init runs
		// twice and the second block's link overwrites this one.
		if (MainLoop.AllUnlockedVersion) 
		{

			if (MainLoop.ZombieFortress)
			{
				// Twitter is initialised here in Start, before TweetMessageClicked can call
				// isLoggedIn or postStatusUpdate. Each product branch below makes the same kind of
				// call for its own product.
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieDinoGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieSafariGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.IceAgeGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Dino2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.AssassinGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.DinoSafariGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari4x4Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			// A second pass over the same product flags picks the tweet link. Because it is
			// separate from the init pass, a product handled there but missing here would tweet
			// with the inspector's link.
			if (MainLoop.ZombieFortress)
			{
				TweetLinkString = "http://amzn.to/1YJzMPL";
			}

			if (MainLoop.ZombieDinoGame)
			{
				TweetLinkString = "http://amzn.to/21wYS6R";
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TweetLinkString = "http://amzn.to/1XAFiHb";
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TweetLinkString = "http://amzn.to/1RozwUf";
			}

			if (MainLoop.ZombieSafariGame)
			{
				TweetLinkString = "http://amzn.to/1QggVsF";
			}

			if (MainLoop.IceAgeGame) 
			{
				TweetLinkString = "http://amzn.to/1LQ0D3d";
			}

			if (MainLoop.Dino2Game) 
			{
				TweetLinkString = "http://amzn.to/1PxZXax";
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TweetLinkString = "http://amzn.to/1QVDh4a";
			}

			if (MainLoop.AssassinGame) 
			{
				TweetLinkString = "http://amzn.to/21wWzAz";
			}

			if (MainLoop.Safari2Game) 
			{
				TweetLinkString = "http://amzn.to/1SyfdSv";
			}

			if (MainLoop.DinoSafariGame) 
			{
				TweetLinkString = "http://amzn.to/1QgeS7U";
			}

			if (MainLoop.Safari4x4Game) 
			{
				TweetLinkString = "http://amzn.to/1NqtTPp";
			}
		}

		// The same two passes for the AmazonUnderVersion build, with its own links. It runs after
		// the all-unlocked block, so its link is the one kept when both flags are set.
		if (MainLoop.AmazonUnderVersion) 
		{

			if (MainLoop.ZombieFortress)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieDinoGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieSafariGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.IceAgeGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Dino2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.AssassinGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.DinoSafariGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari4x4Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieFortress)
			{
				TweetLinkString = "http://amzn.to/1lxpRhJ";
			}

			if (MainLoop.ZombieDinoGame)
			{
				TweetLinkString = "http://amzn.to/1OHvP9s";
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TweetLinkString = "http://amzn.to/1TxLcmJ";
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TweetLinkString = "http://amzn.to/1OHvROH";
			}

			if (MainLoop.ZombieSafariGame)
			{
				TweetLinkString = "http://amzn.to/1XAEuSE";
			}

			if (MainLoop.IceAgeGame) 
			{
				TweetLinkString = "http://amzn.to/1NIJWhG";
			}

			if (MainLoop.Dino2Game) 
			{
				TweetLinkString = "http://amzn.to/1N4OwRP";
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TweetLinkString = "http://amzn.to/1jzXmym";
			}

			if (MainLoop.AssassinGame) 
			{
				TweetLinkString = "http://amzn.to/1Oz0l7a";
			}

			if (MainLoop.Safari2Game) 
			{
				TweetLinkString = "http://amzn.to/1la7dga";
			}

			if (MainLoop.DinoSafariGame) 
			{
				TweetLinkString = "http://amzn.to/1Nquhxg";
			}

			if (MainLoop.Safari4x4Game) 
			{
				TweetLinkString = "http://amzn.to/1Qgf5b0";
			}
		}

		// The empty branch makes the Amazon, free and paid cases below skip entirely for
		// all-unlocked or AmazonUnder builds. That leaves the initialisation and links chosen
		// above in place.
		if (MainLoop.AllUnlockedVersion || MainLoop.AmazonUnderVersion) 
		{
			
		} else if (MainLoop.AmazonVersion) 
		{

			// Reached only for Amazon builds that are neither all-unlocked nor AmazonUnder. Free
			// and paid builds get different store links.
			if (MainLoop.FreeVersion) 
			{
				// The zombie products initialise Twitter and set their link in one block. The
				// older products below do it in two passes, init first and the link afterwards.
				if (MainLoop.ZombieFortress)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressamazon";
				}

				if (MainLoop.ZombieDinoGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressdinoamazon";
				}

				if (MainLoop.ZombieIceAgeGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressIceamazon";
				}

				if (MainLoop.ZombieTrophyGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresstrophyamazon";
				}

				if (MainLoop.ZombieSafariGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresssafariamazon";
				}

				if (MainLoop.AssassinGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.Safari2Game) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.DinoSafariGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.Safari4x4Game) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.IceAgeGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.Dino2Game) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.TrophyHuntGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				// Link pass for the older products in the free Amazon build. The zombie products
				// have already set theirs in the blocks above.
				if (MainLoop.AssassinGame) 
				{
					TweetLinkString = "http://amzn.to/JFSiaD";
				}

				if (MainLoop.Safari2Game) 
				{
					TweetLinkString = "http://amzn.to/1lNfP5e";
				}

				if (MainLoop.IceAgeGame) 
				{
					TweetLinkString = "http://amzn.to/1htqYuq";
				}

				if (MainLoop.Dino2Game) 
				{
					TweetLinkString = "http://amzn.to/JFSTJd";
				}

				if (MainLoop.TrophyHuntGame) 
				{
					TweetLinkString = "http://amzn.to/19Z8ptk";
				}

				if (MainLoop.DinoSafariGame) 
				{
					TweetLinkString = "http://amzn.to/1fbcdfu";
				}

				if (MainLoop.Safari4x4Game) 
				{
					TweetLinkString = "http://amzn.to/K2x2vd";
				}
			} else 
			{
				// Paid Amazon build. It has the same layout as the free branch but uses the pro
				// store links.
				if (MainLoop.ZombieFortress)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressproamazon";
				}

				if (MainLoop.ZombieDinoGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressdinoproamazon";
				}

				if (MainLoop.ZombieIceAgeGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressIceproamazon";
				}

				if (MainLoop.ZombieTrophyGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresstrophyproamazon";
				}

				if (MainLoop.ZombieSafariGame)
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
					TweetLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresssafariproamazon";
				}

				if (MainLoop.AssassinGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.Safari2Game) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.DinoSafariGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.Safari4x4Game) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.IceAgeGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.Dino2Game) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				if (MainLoop.TrophyHuntGame) 
				{
					TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
				}

				// Link pass for the older products in the paid Amazon build.
				if (MainLoop.AssassinGame) 
				{
					TweetLinkString = "http://amzn.to/1dOBSYg";
				}

				if (MainLoop.Safari2Game) 
				{
					TweetLinkString = "http://amzn.to/1fbciA5";
				}

				if (MainLoop.IceAgeGame) 
				{
					TweetLinkString = "http://amzn.to/1bO9EIu";
				}

				if (MainLoop.Dino2Game) 
				{
					TweetLinkString = "http://amzn.to/K2xQjH";
				}

				if (MainLoop.TrophyHuntGame) 
				{
					TweetLinkString = "http://amzn.to/1bO9jWc";
				}

				if (MainLoop.DinoSafariGame) 
				{
					TweetLinkString = "http://amzn.to/1bO95hZ";
				}

				if (MainLoop.Safari4x4Game) 
				{
					TweetLinkString = "http://amzn.to/KAzQAY";
				}
			}
		} else if (MainLoop.FreeVersion) 
		{
			// Free build that is not all-unlocked, AmazonUnder or Amazon. It shares short links
			// instead of Amazon store pages.
			if (MainLoop.ZombieFortress)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieDinoGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieSafariGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.AssassinGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.DinoSafariGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari4x4Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.IceAgeGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Dino2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			// Link pass for the free non-Amazon build. The product order differs from the init
			// pass, but only a clash between true flags would make that matter.
			if (MainLoop.ZombieFortress)
			{
				TweetLinkString = "http://bit.ly/1MFkQvq";
			}

			if (MainLoop.ZombieDinoGame)
			{
				TweetLinkString = "http://bit.ly/1D1dEag";
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TweetLinkString = "http://bit.ly/1MGD2oi";
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TweetLinkString = "http://bit.ly/1RMBlfF";
			}

			if (MainLoop.ZombieSafariGame)
			{
				TweetLinkString = "http://bit.ly/1fjjoDJ";
			}

			if (MainLoop.AssassinGame) 
			{
				TweetLinkString = "http://bit.ly/1bOcZXS";
			}

			if (MainLoop.Safari2Game) 
			{
				TweetLinkString = "http://bit.ly/1fbfbkj";
			}

			if (MainLoop.IceAgeGame) 
			{
				TweetLinkString = "http://bit.ly/1eF1LIP";
			}

			if (MainLoop.Dino2Game) 
			{
				TweetLinkString = "http://bit.ly/KAES05";
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TweetLinkString = "http://bit.ly/K2C3ns";
			}

			if (MainLoop.DinoSafariGame) 
			{
				TweetLinkString = "http://bit.ly/KAEFtZ";
			}

			if (MainLoop.Safari4x4Game) 
			{
				TweetLinkString = "http://bit.ly/1dOJ5I3";
			}
		} else 
		{
			// Fallback for a paid non-Amazon build, reached only when every earlier condition in
			// this chain is false.
			if (MainLoop.ZombieFortress)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieDinoGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.ZombieSafariGame)
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.AssassinGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.DinoSafariGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Safari4x4Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.IceAgeGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.Dino2Game) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TwitterCombo.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
			}

			// Link pass for the paid non-Amazon build.
			if (MainLoop.ZombieFortress)
			{
				TweetLinkString = "http://bit.ly/1Oh8487";
			}

			if (MainLoop.ZombieDinoGame)
			{
				TweetLinkString = "http://bit.ly/1yZ1vw8";
			}

			if (MainLoop.ZombieIceAgeGame)
			{
				TweetLinkString = "http://bit.ly/1NFfQpz";
			}

			if (MainLoop.ZombieTrophyGame)
			{
				TweetLinkString = "http://bit.ly/1MDV2yQ";
			}

			if (MainLoop.ZombieSafariGame)
			{
				TweetLinkString = "http://bit.ly/1Lofu4S";
			}

			if (MainLoop.AssassinGame) 
			{
				TweetLinkString = "http://bit.ly/19Zbd9O";
			}

			if (MainLoop.Safari2Game) 
			{
				TweetLinkString = "http://bit.ly/1htttNt";
			}

			if (MainLoop.IceAgeGame) 
			{
				TweetLinkString = "http://bit.ly/1ge61Qu";
			}

			if (MainLoop.Dino2Game) 
			{
				TweetLinkString = "http://bit.ly/1lNiSdJ";
			}

			if (MainLoop.TrophyHuntGame) 
			{
				TweetLinkString = "http://bit.ly/KAEYox";
			}

			if (MainLoop.DinoSafariGame) 
			{
				TweetLinkString = "http://bit.ly/1iPJ7mI";
			}

			if (MainLoop.Safari4x4Game) 
			{
				TweetLinkString = "http://bit.ly/K2BGJq";
			}
		}
	}

	/// <summary>
	/// Called from the UI. When the user is not logged in, it only opens the login dialog and
	/// returns. loginSucceededEvent then calls this method again, so the tweet is posted after a
	/// successful login without a second tap.
	/// </summary>
	public void TweetMessageClicked () 
	{
		if( !TwitterCombo.isLoggedIn() )
		{
			TwitterCombo.showLoginDialog();
			return;
		}
		// The text is the message, one space, the product name, two spaces, the link and a fixed
		// handle tag. For example, message M, name N and link L give "M N  L" followed by the tag.
		// TweetMessageNo must be a valid index into PostMessagesString.
		TwitterCombo.postStatusUpdate( PostMessagesString[TweetMessageNo] + " " + TweetAppNameString + "  " + TweetLinkString + " @ExampleStudio_Games");
	}
	
	/// <summary>
	/// Each enable adds one handler to each static TwitterManager event, and OnDisable removes it.
	/// Without that pairing, repeated enables would stack duplicate handlers and post or notify
	/// several times per event.
	/// </summary>
	void OnEnable()
	{
		TwitterManager.requestDidFinishEvent += requestDidFinishEvent;
		TwitterManager.loginSucceededEvent += loginSucceededEvent;
	}
	
	
	/// <summary>
	/// Mirrors OnEnable and removes the same delegates, so the static events stop calling into a
	/// disabled or destroyed component.
	/// </summary>
	void OnDisable()
	{
		TwitterManager.requestDidFinishEvent -= requestDidFinishEvent;
		TwitterManager.loginSucceededEvent -= loginSucceededEvent;
	}

	
	/// <summary>
	/// Fires for any finished Twitter request. The result object is ignored, and
	/// AIHumanCharacterController is told the Twitter task is complete.
	/// </summary>
	void requestDidFinishEvent( object result )
	{
		AIHumanCharacterController.TwiiterCompleteTask();
	}

	/// <summary>
	/// Completes the login detour by retrying the tweet with the newly logged-in account.
	/// </summary>
	void loginSucceededEvent( string username )
	{
		TweetMessageClicked();
	}
		

	public void FacebookBegan ()
	{
		
	}

	/// <summary>
	/// Opens a generic share dialog with a fixed site link, image and description. Only the title
	/// varies, taken from FBAppNameString as Start left it.
	/// </summary>
	public void MenuFacebookShare () 
	{
		// FacebookCombo.init is called at the start of each share entry point rather than once at
		// startup, so the dialog call always follows an init.
		FacebookCombo.init();

		var parms = new Dictionary<string,object>()
		{
			{"contentURL","http://studio.example"},
			{"title",FBAppNameString},
			{"imageURL","http://studio.example/wp-content/uploads/2015/11/FacebookAdvert1.jpg"},
			{"description","I'm enjoying playing Example Studio Games, come and join me!"}
			
		};
		FacebookCombo.showFacebookShareDialog( parms );
	}

	/// <summary>
	/// Entry point for a confirmed share prompt. It initialises Facebook, then builds and shows the
	/// post for the current product.
	/// </summary>
	public void FacebookYesClicked () 
	{
		FacebookCombo.init();
		PostOurMessage();	
	}

	/// <summary>
	/// Maps a share result to a quest outcome. A non-null error goes to FacebookError, and only a
	/// null error counts as a successful share.
	/// </summary>
	void completionHandler( string error, object result )
	{
		if( error != null )
		{
			OurQuest.FacebookError ();
		} else
		{
			OurQuest.FacebookShared ();
		}
	}

	/// <summary>
	/// Picks the store page for the current build, takes the next rotating message, advances and
	/// saves the rotation, then shows the share dialog. The link is chosen on every call rather
	/// than once in Start.
	/// </summary>
	public void PostOurMessage () 
	{	
		// Amazon takes precedence over Android, so a build with both flags set gets an Amazon
		// link.
		if (MainLoop.AmazonVersion) 
		{
			// Kindle is checked first, so a Kindle build gets a Kindle link even when
			// AllUnlockedVersion or AmazonUnderVersion is also set.
			if (MainLoop.KindleVersion) 
			{
				if (MainLoop.FreeVersion) 
				{
					if (MainLoop.ZombieFortress)
					{
						// Free Kindle links per product. Each true flag overwrites the previous
						// assignment, so only the last matching product counts.
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresskindle";
					}

					if (MainLoop.ZombieDinoGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressdinokindle";
					}

					if (MainLoop.ZombieIceAgeGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressIcekindle";
					}

					if (MainLoop.ZombieSafariGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresssafarikindle";
					}

					if (MainLoop.ZombieTrophyGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresstrophykindle";
					}

					if (MainLoop.AssassinGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosaurassassinfreekindle";
					}

					if (MainLoop.DinoSafariGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaursafarikindle";
					}

					if (MainLoop.Safari4x4Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.safari4x4kindle";
					}

					if (MainLoop.Safari2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.safari2kindle";
					}

					if (MainLoop.Dino2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosafari2kindle";
					}

					if (MainLoop.IceAgeGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.iceagehunterkindle";
					}

					if (MainLoop.TrophyHuntGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.trophyhuntkindle";
					}
				} else 
				{
					// Paid Kindle links, in the same product order as the free branch.
					if (MainLoop.ZombieFortress)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressprokindle";
					}

					if (MainLoop.ZombieDinoGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressdinoprokindle";
					}

					if (MainLoop.ZombieIceAgeGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressIceprokindle";
					}

					if (MainLoop.ZombieSafariGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresssafariprokindle";
					}

					if (MainLoop.ZombieTrophyGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresstrophyprokindle";
					}

					if (MainLoop.AssassinGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosaurassassinprokindle";
					}

					if (MainLoop.DinoSafariGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaursafariprokindle";
					}

					if (MainLoop.Safari4x4Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.safari4x4prokindle";
					}

					if (MainLoop.Safari2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.safari2prokindle";
					}

					if (MainLoop.Dino2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosafari2prokindle";
					}

					if (MainLoop.IceAgeGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.iceagehunterprokindle";
					}

					if (MainLoop.TrophyHuntGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.trophyhuntprokindle";
					}
				}
			} else if (MainLoop.AllUnlockedVersion || MainLoop.AmazonUnderVersion) 
			{
				// Both inner blocks run when both flags are set. The all-unlocked block comes
				// second, so its link wins.
				if (MainLoop.AmazonUnderVersion) 
				{

					if (MainLoop.ZombieFortress)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressproamazon.underground";
					}

					if (MainLoop.ZombieDinoGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiedinoproamazon.underground";
					}

					if (MainLoop.ZombieIceAgeGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombieiceagiproamazon.underground";
					}

					if (MainLoop.ZombieSafariGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiesafariproamazon.underground";
					}

					if (MainLoop.ZombieTrophyGame)
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombietrophyproamazon.underground";
					}

					if (MainLoop.AssassinGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaurassassinprokindle.underground";
					}

					if (MainLoop.DinoSafariGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaursafariprokindle.underground";
					}

					if (MainLoop.Safari4x4Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.safari4x4prokindle.underground";
					}

					if (MainLoop.Safari2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.safari2prokindle.underground";
					}

					if (MainLoop.Dino2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosafari2proamazon.underground";
					}

					if (MainLoop.IceAgeGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.iceagehunterprokindle.underground";
					}

					if (MainLoop.TrophyHuntGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.trophyhuntprokindle.underground";
					}
				}

				// All-unlocked Amazon links per product. They are applied after the AmazonUnder
				// ones above.
				if (MainLoop.AllUnlockedVersion) 
				{

					if (MainLoop.ZombieFortress) {
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressprokindle.unlocked";
					}

					if (MainLoop.ZombieDinoGame) {
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiedinoprokindle.unlocked";
					}

					if (MainLoop.ZombieIceAgeGame) {
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombieiceageprokindle.unlocked";
					}

					if (MainLoop.ZombieSafariGame) {
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiesafariprokindle.unlocked";
					}

					if (MainLoop.ZombieTrophyGame) {
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombietrophyprokindle.unlocked";
					}

					if (MainLoop.AssassinGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaurassassinprokindle.unlocked";
					}

					if (MainLoop.DinoSafariGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaursafariprokindleunlocked";
					}

					if (MainLoop.Safari4x4Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.safari4x4prokindle.unlocked";
					}

					if (MainLoop.Safari2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.safari2prokindle.unlocked";
					}

					if (MainLoop.Dino2Game) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosafari2proamazon.unlocked";
					}

					if (MainLoop.IceAgeGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.iceagehunterprokindle.unlocked";
					}

					if (MainLoop.TrophyHuntGame) 
					{
						FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.trophyhuntprokindle.unlocked";
					}
				}
			} else if (MainLoop.FreeVersion) 
			{
				// Plain free Amazon build, reached only when the build is not Kindle, all-unlocked
				// or AmazonUnder.
				if (MainLoop.ZombieFortress)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressamazon";
				}

				if (MainLoop.ZombieDinoGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressdinoamazon";
				}

				if (MainLoop.ZombieIceAgeGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressIceamazon";
				}

				if (MainLoop.ZombieSafariGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresssafariamazon";
				}

				if (MainLoop.ZombieTrophyGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresstrophyamazon";
				}

				if (MainLoop.AssassinGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.examplestudio.dinosaurassassinfree";
				}

				if (MainLoop.DinoSafariGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaursafari";
				}

				if (MainLoop.Safari4x4Game) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.safari4x4";
				}

				if (MainLoop.Safari2Game) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.safari2amazon";
				}

				if (MainLoop.Dino2Game) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosafari2amazon";
				}

				if (MainLoop.IceAgeGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.iceagehunteramazon";
				}

				if (MainLoop.TrophyHuntGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.trophyhuntamazon";
				}
			} else 
			{
				// Plain paid Amazon build, the last fallback inside the Amazon branch.
				if (MainLoop.ZombieFortress)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressproamazon";
				}

				if (MainLoop.ZombieDinoGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressdinoproamazon";
				}

				if (MainLoop.ZombieIceAgeGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressIceproamazon";
				}

				if (MainLoop.ZombieSafariGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresssafariproamazon";
				}

				if (MainLoop.ZombieTrophyGame)
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortresstrophyproamazon";
				}

				if (MainLoop.AssassinGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.examplestudio.dinosaurassassinhd";
				}

				if (MainLoop.DinoSafariGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.dinosaursafaripro";
				}

				if (MainLoop.Safari4x4Game) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.safari4x4pro";
				}

				if (MainLoop.Safari2Game) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.safari2proamazon";
				}

				if (MainLoop.Dino2Game) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.dinosafari2proamazon";
				}

				if (MainLoop.IceAgeGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.iceagehunterproamazon";
				}

				if (MainLoop.TrophyHuntGame) 
				{
					FBAppLinkString = "http://www.amazon.com/gp/mas/dl/android?p=com.am.trophyhuntproamazon";
				}
			}
		} else if (MainLoop.AndroidVersion) 
		{
			// Android store links, split by FreeVersion like the Amazon ones.
			if (MainLoop.FreeVersion) 
			{
				if (MainLoop.ZombieFortress)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombiefortressfree";
				}

				if (MainLoop.ZombieDinoGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.zombiefortressdinofree";
				}

				if (MainLoop.ZombieIceAgeGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombieiceagefree";
				}

				if (MainLoop.ZombieSafariGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombiesafarifree";
				}

				if (MainLoop.ZombieTrophyGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombietrophyfree";
				}

				if (MainLoop.AssassinGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.dinosaurassassinfree";
				}

				if (MainLoop.DinoSafariGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.dinosaursafarifree";
				}

				if (MainLoop.Safari4x4Game) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.jeepsafarifree";
				}

				if (MainLoop.Safari2Game) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.safari2androidfree";
				}

				if (MainLoop.Dino2Game) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.dinosafari2";
				}

				if (MainLoop.IceAgeGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.iceagehunter";
				}

				if (MainLoop.TrophyHuntGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.trophyhunt";
				}
			} else 
			{
				// Paid Android store links, in the same product order as the free branch.
				if (MainLoop.ZombieFortress)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombiefortresspro";
				}

				if (MainLoop.ZombieDinoGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.zombiefortressdinopro";
				}

				if (MainLoop.ZombieIceAgeGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombieiceagepro";
				}

				if (MainLoop.ZombieSafariGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombiesafaripro";
				}

				if (MainLoop.ZombieTrophyGame)
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.andoridzombietrophypro";
				}

				if (MainLoop.AssassinGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.dinosaurassassinhd";
				}

				if (MainLoop.DinoSafariGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.dinosaursafari";
				}

				if (MainLoop.Safari4x4Game) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.jeepsafari";
				}

				if (MainLoop.Safari2Game) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplepublisher.safari2";
				}

				if (MainLoop.Dino2Game) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.dinosafari2pro";
				}

				if (MainLoop.IceAgeGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.examplestudio.iceagehunterpro";
				}

				if (MainLoop.TrophyHuntGame) 
				{
					FBAppLinkString = "http://play.google.com/store/apps/details?id=com.trophyhuntpro";
				}
			}
		}

		// The message is read before the index advances. The current post uses entry FBMessageNo,
		// and the saved value points at the next entry.
		FBAppMessageString = PostMessagesString [FBMessageNo];

		// contentURL, title, imageURL and description are the share fields passed to
		// showFacebookShareDialog. They are filled from the link, name, image and message chosen
		// above.
		var parms = new Dictionary<string,object>()
		{
			{"contentURL",FBAppLinkString},
			{"title",FBAppNameString},
			{"imageURL",FBAppImageString},
			{"description",FBAppMessageString}

		};

		// Wraps after index 14. From 14 the increment gives 15, which exceeds 14 and resets to 0,
		// so posts cycle through 15 messages.
		FBMessageNo++;

		if (FBMessageNo > 14) 
		{
			FBMessageNo = 0;
		}

		// Saved and flushed before the dialog opens, so the rotation advances even if the user
		// cancels or the share fails, and Awake restores it on the next launch.
		PlayerPrefs.SetInt ("FBMessageNo", FBMessageNo);
		PlayerPrefs.Save ();

		// The dialog is shown last, after every field is fixed. Nothing here waits for or checks
		// the share result.
		FacebookCombo.showFacebookShareDialog( parms );
	}
}
