/*
 * Runs the main menu for this MonoBehaviour by switching GUI GameObjects on and off for the
 * options, upgrade shop and currency shop screens, and by driving the scroll transition into
 * gameplay. PlayClicked clears MenuScreenUpdate and sets LoadScreenUpdate, ScrollClose and
 * MainAllLoaded, so Update calls ScrollLoadUpdate each frame. That method waits for the close clip
 * to end, plays the open clip, and once it finishes hands control to OurDinoMainLoop. The shared
 * field iLoop is reused as the counter by every loop here. ShopSungaItemNo and ShopItemNo must be
 * set before their click handlers read them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public partial class MenuMainLoop : MonoBehaviour
{
	/// <summary>
	/// Cancels a pending purchase confirmation and does nothing while ContactingStore is set. In
	/// the currency shop it hides the seven choice panels; otherwise it redraws every upgrade slot.
	/// </summary>
	public void ClickedBuyNoButton ()
	{	
		if (ContactingStore)
		{
			return;
		}

		GUIItemsShopViewObj.SetActive (true);
		GUISungaShopViewObj.SetActive (true);

		ShopConfirmObj.SetActive (false);
		UpgradesConfirmObj.SetActive (false);

		if (SungaShopScene)
		{	
			// iLoop is a class field, not a local, so it must be reset to 0 before each loop.
			iLoop = 0;
			while (iLoop < 7)
			{
				SungaShopBuyChoiceObj [iLoop].SetActive (false);
				iLoop = iLoop + 1;
			}

			return;
		}

		ShopBuyAmountObj.SetActive (false);
		iLoop = 0;
		while (iLoop < ShopMaxItems)
		{
			// Slots with no image are skipped, so the shop arrays may have empty entries below
			// ShopMaxItems.
			if (ShopSQImageObj [iLoop] != null)
			{
				ShopBuyChoiceObj [iLoop].SetActive (false);

				ShopSQImageObj [iLoop].SetActive (false);
				ShopSQDarkImageObj [iLoop].SetActive (false);

				// "f0" formats the cost with no decimals, so 150.0 shows as "150".
				ShopSQSungaPaidLabel [iLoop].text = (ShopSQSungaCost [iLoop]).ToString ("f0");

				// An affordable item shows its bright image and any other item its dark one. With
				// SungaAmount 100 and cost 150, the dark image is shown.
				if (SungaAmount >= ShopSQSungaCost [iLoop])
				{
					ShopSQImageObj [iLoop].SetActive (true);
				}
				else
				{
					ShopSQDarkImageObj [iLoop].SetActive (true);
				}

				// A bought item overrides affordability: it always shows the bright image and its
				// cost is hidden.
				if (ShopSQBought [iLoop])
				{	
					ShopSQSunga [iLoop].SetActive (false);
					ShopSQSungaCostObj [iLoop].SetActive (false);

					ShopSQImageObj [iLoop].SetActive (true);
					ShopSQDarkImageObj [iLoop].SetActive (false);
				}
			}

			iLoop = iLoop + 1;
		}
	}

	/// <summary>
	/// Opens the options view and loads the saved sensitivity into the slider. It reads the
	/// "ControlsSlider" key, which is 0 if it was never saved.
	/// </summary>
	public void MoreClicked ()
	{
		HideAds ();
		MenuButtonsViewObj.SetActive (false);
		if (TVVersion)
		{
			GUIControlsObj.SetActive (false);
		}

		MoreButtonObj.SetActive (false);
		UpgradeButtonObj.SetActive (false);
		TweetMessagObj.SetActive (false);

		SensitivityNo = PlayerPrefs.GetFloat ("ControlsSlider");
		SensitivitySliderUI.value = SensitivityNo;

		QualityRadioObj.SetActive (false);

		// The quality option is hidden first and shown again only on non-iOS builds.
		if (IosVersion == false)
		{
			QualityRadioObj.SetActive (true);
		}

		PlayTutorialButtonObj.SetActive (true);

		FadeIn ();

		GUIMoreViewObj.SetActive (true);

		// The gyro checkbox is shown only when the device reports a gyroscope.
		GyroAvailable = SystemInfo.supportsGyroscope;

		if (MacVersion || Win10Version)
		{
			KeysCheckboxObj.SetActive (true);
		}
		else
		{
			KeysCheckboxObj.SetActive (false);
		}

		if (GyroAvailable == false)
		{
			GyroCheckboxObj.SetActive (false);
		}
		else
		{
			GyroCheckboxObj.SetActive (true);
		}
	}

	/// <summary>
	/// Saves the sensitivity before leaving. From the menu screen it rebuilds the menu through
	/// MenuInit; in game it hides the views, turns off TV controls and tells OurDinoMainLoop the
	/// options are closed.
	/// </summary>
	public void MoreClosed ()
	{
		PlayerPrefs.SetFloat ("ControlsSlider", SensitivityNo);
		PlayerPrefs.Save ();

		FadeIn ();
		if (MenuScreen)
		{
			if (TVVersion)
			{
				GUIControlsObj.SetActive (true);
			}

			MenuInit ();
		}
		else
		{
			GUIMoreViewObj.SetActive (false);
			MenuViewObj.SetActive (false);

			this.TVControls.AllOff ();

			OurDinoMainLoop.OptionsClosed ();
		}
	}

	public void UpgradeItemsClicked ()
	{
		FadeIn ();
		ShopInit ();
	}

	public void AwardsClicked ()
	{
		HideAds ();
	}

	public void LeaderClicked ()
	{
		
		HideAds ();
	}

	public void DesktopQuitClicked ()
	{
		Application.Quit ();
	}
	/// <summary>
	/// Starts the move from menu to game: it hides all menu buttons and begins the scroll-close
	/// animation.
	/// </summary>
	public void PlayClicked ()
	{
		HideAds ();
		

		// The reload animation and sound play only when the menu ranger object exists.
		if (MenuRangerObj != null)
		{
			MenuRangerAnimation.CrossFade ("GunReload");
		}

		if (MenuRangerObj != null)
		{
			GunReloadSound.Play ();
		}

		MenuPlayButtonObj.SetActive (false);
		MenuPlayButtonOnlyObj.SetActive (false);
		IosPlayButtonObj.SetActive (false);
		MenuAwardsButtonObj.SetActive (false);
		MenuLeaderButtonObj.SetActive (false);
		DesktopPlayButtonObj.SetActive (false);
		DesktopQuitButtonObj.SetActive (false);
		UpgradeButtonObj.SetActive (false);
		MoreButtonObj.SetActive (false);
		TweetMessagObj.SetActive (false);
		TryMeObj.SetActive (false);

		// These flags move the frame-by-frame work from ScrollMenuUpdate to ScrollLoadUpdate,
		// which begins in its ScrollClose branch.
		ScrollClose = true;

		ScrollMenuAnimation.Play ("ScrollClose");
		MenuScreenUpdate = false;
		LoadScreenUpdate = true;
		MainAllLoaded = true;

		// Desktop builds hide and lock the cursor for gameplay.
		if (Win10Version || MacVersion)
		{
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
		}

		ScrollMenuSound.Play ();
	}

	public void TutorialPlayClicked ()
	{
		GUIMoreViewObj.SetActive (false);
		GUIMenuViewObj.SetActive (true);

		// Writing 0 here makes ScrollLoadUpdate set TutorialSelected, because it treats any
		// TutorialNo below 1 as a tutorial run.
		PlayerPrefs.SetInt ("TutorialNo", 0);

		PlayerPrefs.Save ();

		PlayClicked ();
	}

	/// <summary>
	/// Turns the menu cameras back on and resets the menu before starting play with SliderGame
	/// cleared.
	/// </summary>
	public void AnimalChosen ()
	{

		MenuCamerasObj.SetActive (true);

		MenuInit ();
		SliderGame = false;

		PlayClicked ();
	}
		
	/// <summary>
	/// Each frame moves the music volume 0.0125 toward its target, so a fade from 0 to 0.7 takes
	/// about 56 frames. Once the volume is no longer above 0, the music is stopped.
	/// </summary>
	public void Update ()
	{
			if (MusicOn)
			{
				if (MusicTheme.volume < 0.7f)
				{
					MusicTheme.volume = MusicTheme.volume + 0.0125f;
				}	
			}
			else
			{
				if (MusicTheme.volume > 0f)
				{
					MusicTheme.volume = MusicTheme.volume - 0.0125f;
				}
				else
				{
					MusicTheme.Stop ();
				}
			}

		// The music fade runs on every screen; everything below it runs only on the menu screen.
		if (MenuScreen == false)
		{
			return;
		}



		if (MenuScreenUpdate)
		{
			ScrollMenuUpdate ();
		}

		if (LoadScreenUpdate)
		{
			ScrollLoadUpdate ();
		}

		// The store wait times out by frame count. ContactingStoreWait counts 31 frames per tick,
		// so the count exceeds 15 after 16 ticks, about 496 frames. The wait overlays are then
		// hidden.
		if (ContactingStore)
		{
			ContactingStoreWait = ContactingStoreWait + 1;

			if (ContactingStoreWait > 30)
			{
				ContactingStoreWait = 0;
				ContactingStoreCount = ContactingStoreCount + 1;
			}

			if (ContactingStoreCount > 15)
			{
				ContactingStore = false;
				SungaShopFadeObj.SetActive (false);
				SungaShopPleaseWaitObj.SetActive (false);
				BackButtonDisableObj.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Runs the load transition as two phases. ScrollClose waits for the close clip and then starts
	/// the open clip. ScrollOpen shows the loading objects and, once that clip ends with
	/// MainAllLoaded set, starts the game.
	/// </summary>
	public void ScrollLoadUpdate ()
	{
		if (ScrollOpen)
		{
			if (LoadingBurnObj.activeSelf == false)
			{
				LoadingBurnObj.SetActive (true);
				LoadingWordObj.SetActive (true);
			}

			if (ScrollMenuAnimation.IsPlaying ("ScrollOpen") == false)
			{

				if (MainAllLoaded)
				{
					if (LoadingBurnObj.activeSelf)
					{
						FadeCanvasObj.SetActive (true);

						// The tutorial is selected when TutorialNo is below 1, which includes a
						// key that was reset or never saved.
						TmpLoadValue = PlayerPrefs.GetInt ("TutorialNo");
						if (TmpLoadValue < 1)
						{
							TutorialSelected = true;
						}
						else
						{
							TutorialSelected = false;
						}

						// Clearing these flags stops further load updates, so the game start below
						// runs only once.
						ScrollOpen = false;
						LoadScreenUpdate = false;	
						MainAllLoaded = false;

						GameScript.InMenu = false;
						// Outside the two safari modes, the first start searches for the tutorial
						// trees and later starts only reset variables.
						if (DinoSafariGame == false && Safari4x4Game == false)
						{
							if (OurDinoMainLoop.MapFoundTutorialTrees == false)
							{
								OurDinoMainLoop.FindTutorialTrees ();
							}
							else
							{
								OurDinoMainLoop.VarInit ();
							}
						}

						return;
					}
				}
			}
		}

		// When the close clip has finished, it plays the open clip and switches to the ScrollOpen
		// phase on the next frame.
		if (ScrollClose)
		{
			if (ScrollMenuAnimation.IsPlaying ("ScrollClose") == false)
			{
					this.ScrollMenuAnimation.Play ("ScrollOpen");
					this.ScrollMenuSound.Play ();
					this.ScrollClose = false;
					this.ScrollOpen = true;
			}
		}
	}

	/// <summary>
	/// Handles the scroll opening onto the menu. The buttons hidden at entry return only after the
	/// open clip passes 0.25 seconds, and the phase ends when the clip stops playing.
	/// </summary>
	public void ScrollMenuUpdate ()
	{
		if (ScrollIntoMenu)
		{
			MenuPlayButtonObj.SetActive (false);
			MenuPlayButtonOnlyObj.SetActive (false);
			IosPlayButtonObj.SetActive (false);
			MenuAwardsButtonObj.SetActive (false);
			MenuLeaderButtonObj.SetActive (false);
			DesktopPlayButtonObj.SetActive (false);
			DesktopQuitButtonObj.SetActive (false);

			ScrollIntoMenu = false;
			ScrollOpen = true;
			ScrollMenuSound.Play ();
		}

		if (ScrollOpen)
		{
			if (ScrollMenuAnimation ["ScrollOpen"].time > 0.25f)
			{
				// The play-only button shows on builds that are neither iOS nor TV, and on
				// universal all-unlocked builds. TV builds also show the quit button.
				if (IosVersion == false && TVVersion == false)
				{
					MenuPlayButtonOnlyObj.SetActive (true);
				}
				if (UniversalVersion && AllUnlockedVersion)
				{
					MenuPlayButtonOnlyObj.SetActive (true);
				}

				if (TVVersion)
				{
					MenuPlayButtonOnlyObj.SetActive (true);
					DesktopQuitButtonObj.SetActive (true);
				}
				else
				{
					DesktopPlayButtonObj.SetActive (false);
					DesktopQuitButtonObj.SetActive (false);
				}
			}

			if (ScrollMenuAnimation.IsPlaying ("ScrollOpen") == false)
			{
				ScrollOpen = false;
			}


		}
	}

	/// <summary>
	/// Hides the menu scene and loading words. Clearing MenuScreen makes Update skip all menu logic
	/// afterwards.
	/// </summary>
	public void MenuToGame ()
	{
		if (Win10Version || MacVersion)
		{
			Cursor.visible = false;
		}

		MenuSceneItemsObj.SetActive (false);
		if (MenuRangerObj != null)
		{
			MenuRangerObj.SetActive (false);
		}
		LoadingBurnObj.SetActive (false);
		LoadingWordObj.SetActive (false);
		MenuViewObj.SetActive (false);

		MenuScreen = false;
		MenuCamerasObj.SetActive (false);
	}
		

	/// <summary>
	/// Opens the confirmation for the currency pack in ShopSungaItemNo, which the seven wrappers
	/// below set to 0 through 6. Billing is set up first only on Android builds that are not Amazon
	/// builds.
	/// </summary>
	public void SungaShopItemClicked ()
	{
		if (AndroidVersion && AmazonVersion == false)
		{
			ShopBillingInit ();
		}

		GUISungaShopViewObj.SetActive (false);
		SungaShopBuyChoiceObj [ShopSungaItemNo].SetActive (true);
		ShopConfirmObj.SetActive (true);
	}




	/// <summary>
	/// Does nothing on the listed build variants. Setting SungaShopScene sends a later cancel down
	/// the currency-shop branch.
	/// </summary>
	public void ClickedSungaShopButton ()
	{
		if (AmazonUnderVersion || AllUnlockedVersion)
		{
			return;
		}

		SungaShopScene = true;

		ShopConfirmObj.SetActive (false);
		UpgradesConfirmObj.SetActive (false);

		ShopBuyAmountObj.SetActive (false);
		iLoop = 0;
		while (iLoop < ShopMaxItems)
		{
			// Checked for null because choice slots may be empty.
			if (ShopBuyChoiceObj [iLoop] != null)
			{
				ShopBuyChoiceObj [iLoop].SetActive (false);
			}

			iLoop = iLoop + 1;
		}

		GUIUpgradesViewObj.SetActive (false);
		SungaShopDisclosureObj.SetActive (true);
		// The disabled overlay is hidden only on non-iOS builds.
		if (IosVersion == false)
		{
			SungaShopDisabledObj.SetActive (false);
		}
		GUIShopViewObj.SetActive (true);

		SungaShopButtonObj.SetActive (false);
		FadeIn ();
	}

	public void ShopHandFullItemClicked ()
	{
		ShopSungaItemNo = 0;
		SungaShopItemClicked ();
	}

	public void ShopSatchelItemClicked ()
	{
		ShopSungaItemNo = 1;
		SungaShopItemClicked ();
	}

	public void ShopBackPackItemClicked ()
	{
		ShopSungaItemNo = 2;
		SungaShopItemClicked ();
	}

	public void ShopChestItemClicked ()
	{
		ShopSungaItemNo = 3;
		SungaShopItemClicked ();
	}

	public void ShopCartItemClicked ()
	{
		ShopSungaItemNo = 4;
		SungaShopItemClicked ();
	}

	public void ShopWagonItemClicked ()
	{
		ShopSungaItemNo = 5;
		SungaShopItemClicked ();
	}

	public void ShopShedItemClicked ()
	{
		ShopSungaItemNo = 6;
		SungaShopItemClicked ();
	}

	/// <summary>
	/// Stores the index passed by the UI event so ShopItemClicked can read it from ShopItemNo.
	/// </summary>
	public void ShopBuyItemClicked (int ClickedShopItemNo)
	{
		ShopItemNo = ClickedShopItemNo;
		ShopItemClicked ();
	}

	/// <summary>
	/// Each handler from here to the end opens one fixed external page in the system browser.
	/// </summary>
	public void TShirtsClicked ()
	{
		Application.OpenURL ("http://studio.example/?p=1374");
	}

	public void GamesListClicked ()
	{
		Application.OpenURL ("http://studio.example");
	}

	public void SocialFacebookClicked ()
	{
		Application.OpenURL ("http://facebook.com/examplestudio");
	}

	public void SocialTwitterClicked ()
	{
		Application.OpenURL ("http://twitter.com/examplestudio");
	}

	public void SocialYoutubeClicked ()
	{
		Application.OpenURL ("https://www.youtube.com/watch?v=VIDEO_ID&list=PLAYLIST_ID");
	}

	public void SocialInstagramClicked ()
	{
		Application.OpenURL ("http://instagram.com/examplestudio");
	}

	public void SocialGoogleClicked ()
	{
		Application.OpenURL ("http://plus.google.com/+examplestudio");
	}

	public void SocialTumblrlicked ()
	{
		Application.OpenURL ("http://examplestudio.tumblr.com");
	}

	public void Game0 ()
	{
		Application.OpenURL ("http://studio.example/?p=1064");
	}

	public void Game1 ()
	{
		Application.OpenURL ("http://studio.example/?p=919");
	}

	public void Game2 ()
	{
		Application.OpenURL ("http://studio.example/?p=1073");
	}

	public void Game3 ()
	{
		Application.OpenURL ("http://studio.example/?p=912");
	}

	public void Game4 ()
	{
		Application.OpenURL ("http://studio.example/?p=916");
	}

	public void Game5 ()
	{
		Application.OpenURL ("http://studio.example/?p=914");
	}

	public void Game6 ()
	{
		Application.OpenURL ("http://studio.example/?p=1091");
	}

	public void Game7 ()
	{
		Application.OpenURL ("http://studio.example/?p=921");
	}

	public void Game8 ()
	{
		Application.OpenURL ("http://studio.example/?p=845");
	}
	public void Game9 ()
	{
		Application.OpenURL ("http://studio.example/?p=1079");
	}
	public void Game10 ()
	{
		Application.OpenURL ("http://studio.example/?p=910");
	}
	public void Game11 ()
	{
		Application.OpenURL ("http://studio.example/?p=932");
	}
	public void Game12 ()
	{
		Application.OpenURL ("http://studio.example/?p=1083");
	}
	public void Game13 ()
	{
		Application.OpenURL ("http://studio.example/?p=935");
	}
	public void Game14 ()
	{
		Application.OpenURL ("http://studio.example/?p=942");
	}
	public void Game15 ()
	{
		Application.OpenURL ("http://studio.example/?p=1087");
	}
	public void Game16 ()
	{
		Application.OpenURL ("http://studio.example/?p=938");
	}
	public void Game17 ()
	{
		Application.OpenURL ("http://studio.example/?p=946");
	}
	public void Game18 ()
	{
		Application.OpenURL ("http://studio.example/?p=1168");
	}
}
