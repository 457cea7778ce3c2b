using System.Collections.Generic;
using UnityEngine;

public partial class MenuMainLoop : MonoBehaviour
{
	void Start ()
	{
		if (PlayerPrefs.GetInt ("HavePlayedBefore") == 0)
		{
			PlayerPrefs.SetInt ("HavePlayedBefore", 1);
			PlayerPrefs.SetInt ("MusicOn", 1);
			PlayerPrefs.SetFloat ("ControlsSlider", 0.5f);
			PlayerPrefs.Save ();
		}

		SungaAmount = PlayerPrefs.GetInt ("SungaAmount");
		for (iLoop = 0; iLoop < ShopMaxItems; iLoop++)
		{
			ShopSQBought [iLoop] = PlayerPrefs.GetInt ("ShopSQBought" + iLoop.ToString ()) > 0;
		}
		TryMeNo = PlayerPrefs.GetInt ("TryMeNo");
		MusicOn = PlayerPrefs.GetInt ("MusicOn") > 0;
		InvertYOn = PlayerPrefs.GetInt ("InvertY") > 0;
		TVExpertControls = PlayerPrefs.GetInt ("TVControlsExpert") > 0;
		SensitivityNo = PlayerPrefs.GetFloat ("ControlsSlider");
		SensitivitySliderUI.value = SensitivityNo;
		TVControls.MenuLangaugeDropdown.value = PlayerPrefs.GetInt ("LanguageNo");

		MusicTheme.volume = 0f;
		if (MusicOn)
		{
			MusicTheme.Play ();
		}

		MenuInit ();
	}

	// The options' slider (touch or TV) sets the sensitivity MoreClosed saves
	void LateUpdate ()
	{
		if (GUIMoreViewObj.activeSelf)
		{
			SensitivityNo = SensitivitySliderUI.value;
		}
	}

	#if UNITY_ANDROID
	void OnEnable ()
	{
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		AmazonIAPEventListener.purchaseFailedEvent += amazonPurchaseFailedEvent;
	}

	void OnDisable ()
	{
		Prime31.GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		Prime31.GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		AmazonIAPEventListener.purchaseFailedEvent -= amazonPurchaseFailedEvent;
	}

	void purchaseFailedEvent (string error)
	{
		FailedToBuy ();
	}

	void amazonPurchaseFailedEvent (string error)
	{
		FailedToBuy ();
	}

	void queryInventorySucceededEvent (List<string> skus)
	{
		if (skus.Contains ("golden.ticket"))
		{
			OurEtc.PurchaseGoldenSuccessful ();
		}
		else
		{
			OurEtc.NothingToRestore ();
		}
	}
	#endif

	public void MenuInit ()
	{
		MenuScreen = true;
		SungaShopScene = false;
		GameScript.InMenu = true;

		MenuCamerasObj.SetActive (true);
		MenuSceneItemsObj.SetActive (true);
		if (MenuRangerObj != null)
		{
			MenuRangerObj.SetActive (true);
		}
		LoadingBurnObj.SetActive (false);
		LoadingWordObj.SetActive (false);

		MenuViewObj.SetActive (true);
		GUIMenuViewObj.SetActive (true);
		MenuButtonsViewObj.SetActive (true);
		GUIMoreViewObj.SetActive (false);
		GUIUpgradesViewObj.SetActive (false);
		GUIShopViewObj.SetActive (false);
		TweetMessagObj.SetActive (false);
		UpgradeButtonObj.SetActive (true);
		MoreButtonObj.SetActive (true);

		if (MacVersion || Win10Version)
		{
			TryMeObj.SetActive (false);
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
		}
		else
		{
			TryMeObj.SetActive (true);
			TryMeSprite.sprite = TryMeReplaceSprite [TryMeNo];
		}

		ShowAds ();

		LoadScreenUpdate = false;
		ScrollClose = false;
		ScrollOpen = false;
		ScrollIntoMenu = true;
		MenuScreenUpdate = true;
		ScrollMenuAnimation.Play ("ScrollOpen");

		TVControls.MenuPlayButtonActivate ();
	}

	public void ShopInit ()
	{
		HideAds ();
		SungaShopScene = false;

		MenuButtonsViewObj.SetActive (false);
		UpgradeButtonObj.SetActive (false);
		MoreButtonObj.SetActive (false);
		TweetMessagObj.SetActive (false);
		TryMeObj.SetActive (false);
		GUIShopViewObj.SetActive (false);
		GUIUpgradesViewObj.SetActive (true);
		SungaShopButtonObj.SetActive (true);

		// items priced, bright when affordable, dark when not
		ClickedBuyNoButton ();
	}

	public void ShopItemClicked ()
	{
		GUIItemsShopViewObj.SetActive (false);
		ShopBuyChoiceObj [ShopItemNo].SetActive (true);
		ShopBuyAmountObj.SetActive (true);
		UpgradesConfirmObj.SetActive (true);
		TVControls.UpgradesYesButtonActivate ();
	}

	public void ClickedBuyYesButton ()
	{
		if (ContactingStore)
		{
			return;
		}

		if (SungaShopScene)
		{
			ClickedBuyNoButton ();

			ContactingStore = true;
			ContactingStoreWait = 0;
			ContactingStoreCount = 0;
			SungaShopFadeObj.SetActive (true);
			SungaShopPleaseWaitObj.SetActive (true);
			BackButtonDisableObj.SetActive (false);

			if (AmazonVersion)
			{
				AmazonIAPEventListenerObj.PurchaseNow (SungaShopProductID [ShopSungaItemNo]);
			}
			else
			{
				Prime31.GoogleIAB.purchaseProduct (SungaShopProductID [ShopSungaItemNo]);
			}
			return;
		}

		if (ShopSQBought [ShopItemNo] == false && SungaAmount >= ShopSQSungaCost [ShopItemNo])
		{
			SungaAmount = SungaAmount - ShopSQSungaCost [ShopItemNo];
			ShopSQBought [ShopItemNo] = true;

			PlayerPrefs.SetInt ("SungaAmount", SungaAmount);
			PlayerPrefs.SetInt ("ShopSQBought" + ShopItemNo.ToString (), 1);
			PlayerPrefs.Save ();
		}

		ClickedBuyNoButton ();
	}

	public void ClickedBackButton ()
	{
		if (ContactingStore)
		{
			return;
		}

		ClickedBuyNoButton ();
		FadeIn ();
		if (SungaShopScene)
		{
			ShopInit ();
		}
		else
		{
			MenuInit ();
		}
	}

	public void PlayUpgradeAd ()
	{
		OurAmazonAds.PlayVideoAd (UpgradeAdEnded);
	}

	// The upgrade ad has played: its Sungas are given
	void UpgradeAdEnded ()
	{
		SungaAmount = SungaAmount + UpgradeAdSungas;
		PlayerPrefs.SetInt ("SungaAmount", SungaAmount);
		PlayerPrefs.Save ();

		ClickedBuyNoButton ();
	}

	public void RestoreGoldenIAP ()
	{
		if (AmazonVersion == false)
		{
			ShopBillingInit ();
			Prime31.GoogleIAB.queryInventory (new string[] { "golden.ticket" });
		}
	}

	public void TVChangeControlsEasy ()
	{
		TVExpertControls = false;
		PlayerPrefs.SetInt ("TVControlsExpert", 0);
		PlayerPrefs.Save ();
	}

	public void TVChangeControlsExpert ()
	{
		TVExpertControls = true;
		PlayerPrefs.SetInt ("TVControlsExpert", 1);
		PlayerPrefs.Save ();
	}

	public void MusicClicked ()
	{
		MusicOn = !MusicOn;
		PlayerPrefs.SetInt ("MusicOn", MusicOn ? 1 : 0);
		PlayerPrefs.Save ();

		if (MusicOn)
		{
			MusicTheme.Play ();
		}
	}

	public void InvertYClicked ()
	{
		InvertYOn = !InvertYOn;
		PlayerPrefs.SetInt ("InvertY", InvertYOn ? 1 : 0);
		PlayerPrefs.Save ();
	}

	// The language dropdown's On Value Changed: the texts that Quest and LanguageChange read
	public void LanguageChanged (int LanguageNo)
	{
		PlayerPrefs.SetInt ("LanguageNo", LanguageNo);
		PlayerPrefs.Save ();
	}

	public void QualityHighClicked ()
	{
		QualityChange (2);
	}

	public void QualityNormClicked ()
	{
		QualityChange (1);
	}

	public void QualityLowClicked ()
	{
		QualityChange (0);
	}

	// the level now and "AndroidQuality" that LoadMainLoop applies at the next start
	void QualityChange (int Level)
	{
		QualitySettings.SetQualityLevel (Level, true);
		PlayerPrefs.SetInt ("AndroidQuality", Level);
		PlayerPrefs.Save ();
	}
}
