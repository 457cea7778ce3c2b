/*
 * Runs the in-game side of a round: starting and restarting it, saved XP and kill counts, damage
 * to the Ranger, the pause-screen options, the die ad, the golden ticket result and the return to
 * the menu. VarInit is the shared start path; it is reached from GameControlScripts,
 * FindTutorialTrees and TutorialEnd. It takes unlocks and the tutorial choice from MenuMainLoop,
 * resets the Ranger and the pause flags, restarts the animals, then fades into either the tutorial
 * or a new quest. GameToMenu undoes this and finishes with MenuMainLoop.MenuInit. XP builds up in
 * AwardCalc and AwardMinusCalc until it is written to XPBarNoAmount.
 */
using UnityEngine;

public class MainLoop : MonoBehaviour
{
	[Header("Version")]
	public bool			FreeVersion;
	public bool			AllUnlockedVersion;
	public bool			TVVersion;
	public bool			AndroidVersion;
	public bool			KindleVersion;
	public bool			AmazonVersion;
	public bool			AmazonUnderVersion;
	public bool			IosVersion;
	public bool			IpadVersion;

	[Header("Game")]
	public bool			ZombieFortress;
	public bool			ZombieDinoGame;
	public bool			ZombieIceAgeGame;
	public bool			ZombieSafariGame;
	public bool			ZombieTrophyGame;
	public bool			AssassinGame;
	public bool			IceAgeGame;
	public bool			Safari2Game;
	public bool			Dino2Game;
	public bool			TrophyHuntGame;
	public bool			DinoSafariGame;
	public bool			Safari4x4Game;

	[Header("Round")]
	public bool			Tutorial;
	public bool			GyroOn;
	public bool			BulletHitSomething;
	public bool			MapFoundTutorialTrees;
	public GameObject	TutorialTreesObj;
	public GameObject	TutorialObj;
	public GameObject	GameGUIObj;
	public GameObject	TrackerObj;

	[Header("Animals")]
	public bool[]		AnimalsUnlocked = new bool[72];
	public bool[]		DunkleIsTooFar = new bool[5];
	public bool			PlesIsTooFar;
	public float		FarClipPlaneMax = 70f;

	[Header("XP")]
	public float		AwardCalc;
	public int			AwardMinusCalc;
	public GameObject	AwayTweenGUIObj;

	[Header("Tweet")]
	public string		TweetMessageString;

	[Header("Outside Scripts")]
	public MenuMainLoop					MenuMainLoop;
	public Quest						OurQuest;
	public Fade							FadeScript;
	public AndroidFacebookHost			OurAndroidFacebookHost;
	public SceneController				OurSceneController;
	public ShooterGameCamera			OurShooterGameCamera;
	public NGUIMessages					OurNGUIMessages;
	public TVControlsGame				TVControlsGame;
	public AIHumanCharacterController	OurAIHumanCharController;

	// XP ===============================================================
	public void ShotSomething ()
	{
		// The cast truncates. An AwardCalc of 7.9 adds 7, and the 0.9 is lost when AwardCalc is
		// zeroed. A missing key reads as 0.
		PlayerPrefs.SetInt ("XPBarNoAmount", PlayerPrefs.GetInt ("XPBarNoAmount") + (int) AwardCalc);
		PlayerPrefs.Save ();
		AwardCalc = 0f;
	}

	public void AwayTweenerBegin ()
	{
		// The result is not clamped, so a saved 5 minus 8 leaves -3.
		PlayerPrefs.SetInt ("XPBarNoAmount", PlayerPrefs.GetInt ("XPBarNoAmount") - AwardMinusCalc);
		PlayerPrefs.Save ();
		AwardMinusCalc = 0;

		// Turning the object off and then on makes its components go through disable and enable
		// again, even if it was already showing.
		AwayTweenGUIObj.SetActive (false);
		AwayTweenGUIObj.SetActive (true);
	}

	// Sent by the animals ==============================================
	public void HealthMinus (int Damage)
	{
		OurAIHumanCharController.Health -= Damage;
		// OnDie ignores repeat calls once RangerDead is set, so further hits below zero do nothing
		// more.
		if (OurAIHumanCharController.Health <= 0)
		{
			OurAIHumanCharController.OnDie ();
		}
	}

	// One more kill of this animal in the saved stats
	public void StatsSetUp (int AnimalNo)
	{
		// Each animal has its own key, so AnimalNo 12 counts under "AnimalKills12".
		string KillsKey = "AnimalKills" + AnimalNo.ToString ();
		PlayerPrefs.SetInt (KillsKey, PlayerPrefs.GetInt (KillsKey) + 1);
		PlayerPrefs.Save ();
	}

	// The round ========================================================
	public void FindTutorialTrees ()
	{
		// The lookup happens once only. Once MapFoundTutorialTrees is set, later rounds go
		// straight to VarInit.
		TutorialTreesObj = GameObject.FindWithTag ("TutorialTrees");
		MapFoundTutorialTrees = true;
		VarInit ();
	}

	public void VarInit ()
	{
		MenuMainLoop.MenuToGame ();
		Tutorial = MenuMainLoop.TutorialSelected;

		// Unlocks are only ever set to true here, never cleared. ShopMaxItems must not exceed 72,
		// the size of AnimalsUnlocked and ShopSQBought.
		for (int ShopNo = 0; ShopNo < MenuMainLoop.ShopMaxItems; ShopNo++)
		{
			if (AllUnlockedVersion || MenuMainLoop.ShopSQBought [ShopNo])
			{
				AnimalsUnlocked [ShopNo] = true;
			}
		}

		OurAIHumanCharController.RangerDead = false;
		OurAIHumanCharController.Health = OurAIHumanCharController.HealthMax;
		OurAIHumanCharController.DieScreenObj.SetActive (false);
		OurAIHumanCharController.GoldenBoneScreenObj.SetActive (false);

		OurSceneController.GamePaused = false;
		OurShooterGameCamera.GamePaused = false;
		OurNGUIMessages.PauseScreenObj.SetActive (false);
		GameGUIObj.SetActive (true);

		// Every animal under AnimalsObj gets UpdateOn, then Restart, then UnPause, in that order.
		// Receivers without these methods ignore them.
		OurSceneController.AnimalsObj.BroadcastMessage ("UpdateOn", SendMessageOptions.DontRequireReceiver);
		OurSceneController.AnimalsObj.BroadcastMessage ("Restart", SendMessageOptions.DontRequireReceiver);
		OurSceneController.AnimalsObj.BroadcastMessage ("UnPause", SendMessageOptions.DontRequireReceiver);

		// TutorialTreesObj must already be found or assigned before this line runs.
		TutorialTreesObj.SetActive (Tutorial);
		TutorialObj.SetActive (Tutorial);
		FadeScript.CanvasObj.SetActive (true);
		if (Tutorial)
		{
			FadeScript.FadeClearTutorialBegin ();
		}
		else
		{
			// Only a real round clears GameOver and draws a quest. The tutorial leaves the quest
			// state as it was.
			OurQuest.GameOver = false;
			OurQuest.NewQuest ();
			FadeScript.FadeClearGameBegin ();
		}

		// The menu's TV controls are switched off before game focus moves to the bow button.
		MenuMainLoop.TVControls.AllOff ();
		TVControlsGame.CompoundBowButtonActivate ();
	}

	// The tutorial's end button (pause screen): saved as done, the real round begins
	public void TutorialEnd ()
	{
		// TutorialSelected is cleared before VarInit, so the restart takes the real-round branch.
		PlayerPrefs.SetInt ("TutorialNo", 1);
		PlayerPrefs.Save ();
		MenuMainLoop.TutorialSelected = false;
		VarInit ();
	}

	public void GameFadeOut ()
	{
		FadeScript.CanvasObj.SetActive (true);
		// This only starts the fade out. The teardown itself is done in GameToMenu.
		FadeScript.FadeOutToMenu ();
	}

	public void GameToMenu ()
	{
		OurSceneController.AnimalsObj.BroadcastMessage ("AnimalsOff", SendMessageOptions.DontRequireReceiver);
		OurSceneController.GamePaused = true;
		OurShooterGameCamera.GamePaused = true;

		OurQuest.GameOver = true;
		OurQuest.QuestObj.SetActive (false);
		OurQuest.CameraQuestObj.SetActive (false);

		Tutorial = false;
		TutorialObj.SetActive (false);
		GameGUIObj.SetActive (false);
		OurNGUIMessages.PauseScreenObj.SetActive (false);
		OurAIHumanCharController.DieScreenObj.SetActive (false);
		OurAIHumanCharController.GoldenBoneScreenObj.SetActive (false);
		TVControlsGame.AllScreensReset ();

		// MenuInit runs last, after every game screen has been hidden and the animals switched
		// off.
		MenuMainLoop.MenuInit ();
	}

	public void FadeIn ()
	{
		MenuMainLoop.FadeIn ();
	}

	// Pause screen =====================================================
	public void OptionsClicked ()
	{
		OurNGUIMessages.PauseScreenObj.SetActive (false);
		MenuMainLoop.MenuViewObj.SetActive (true);
		MenuMainLoop.MoreClicked ();
		// TV focus moves to the options button only on a TV build.
		if (TVVersion)
		{
			MenuMainLoop.TVControls.OptionsButtonActivate ();
		}
	}

	// MenuMainLoop.MoreClosed has closed the options: back to the pause screen
	public void OptionsClosed ()
	{
		OurNGUIMessages.PauseScreenObj.SetActive (true);
		TVControlsGame.PauseResumeButtonActivate ();
	}

	public void TrackerToggle ()
	{
		TrackerObj.SetActive (!TrackerObj.activeSelf);
	}

	// Die screen: the ad plays, then the Ranger gets up again
	public void PlayDieAd ()
	{
		// The Ranger stays dead until the ad calls back DieAdEnd.
		MenuMainLoop.OurAmazonAds.PlayVideoAd (DieAdEnd);
	}

	void DieAdEnd ()
	{
		// Clearing RangerDead lets OnDie run again on the next death. Unlike VarInit, the golden
		// bone screen is left alone.
		OurAIHumanCharController.RangerDead = false;
		OurAIHumanCharController.Health = OurAIHumanCharController.HealthMax;
		OurAIHumanCharController.DieScreenObj.SetActive (false);
		TVControlsGame.CompoundBowButtonActivate ();
	}

	// Golden bone screen ===============================================
	public void GoBuyGoldenTicket ()
	{
		MenuMainLoop.BuyGoldenTicket ();
	}

	// The store said no: the golden bone choice shows again
	public void GoldenTicketFailed ()
	{
		OurAIHumanCharController.BoneObj.SetActive (true);
		OurAIHumanCharController.GoldenBoneScreenObj.SetActive (true);
		TVControlsGame.GoldenBoneYesButtonActivate ();
	}

	// Tweet and Facebook from the menu =================================
	public void GetMenuTweet ()
	{
		// The integer Random.Range excludes its upper bound, so with 4 messages the index is 0 to
		// 3.
		OurAndroidFacebookHost.TweetMessageNo = Random.Range (0, OurAndroidFacebookHost.PostMessagesString.Length);
		// The text is built as message, one space, app name, two spaces, link.
		TweetMessageString = OurAndroidFacebookHost.PostMessagesString [OurAndroidFacebookHost.TweetMessageNo] + " " + OurAndroidFacebookHost.TweetAppNameString + "  " + OurAndroidFacebookHost.TweetLinkString;
	}

	public void MenuTweetMessage ()
	{
		OurAndroidFacebookHost.TweetMessageClicked ();
	}

	public void MenuFBMessage ()
	{
		OurAndroidFacebookHost.MenuFacebookShare ();
	}
}
