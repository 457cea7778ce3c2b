using UnityEngine;





public partial class MenuMainLoop : MonoBehaviour
{
	#if UNITY_ANDROID
	
	
	
	// ========================================================
	public void ShopBillingInit()
	{
		if(AmazonVersion == false)
		{
			string		encodedPublicKey = "your public key from the Android developer portal here";
			
			if(FreeVersion)
			{
				if(ZombieFortress)
				{
					if(TVVersion)		encodedPublicKey = "";
					else 				encodedPublicKey = "ZOMBIE_FORTRESS_FREE_LICENSE_KEY";
			
				}
				if(ZombieDinoGame)
				{
					if(TVVersion)		encodedPublicKey = "";
					else 				encodedPublicKey = "ZOMBIE_DINO_FREE_LICENSE_KEY";
				}
				if(ZombieIceAgeGame)
				{
					if(TVVersion)		encodedPublicKey = "";
					else 				encodedPublicKey = "ZOMBIE_ICE_AGE_FREE_LICENSE_KEY";
				}
				if(ZombieSafariGame)
				{
					if(TVVersion)		encodedPublicKey = "";
					else 				encodedPublicKey = "ZOMBIE_SAFARI_FREE_LICENSE_KEY";
				}
				if(ZombieTrophyGame)
				{
					if(TVVersion)		encodedPublicKey = "";
					else 				encodedPublicKey = "ZOMBIE_TROPHY_FREE_LICENSE_KEY";
				}
				if(AssassinGame)
				{
					if(TVVersion)		encodedPublicKey = "ASSASSIN_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "ASSASSIN_FREE_LICENSE_KEY";
				}
				if(IceAgeGame)
				{
					if(TVVersion)		encodedPublicKey = "ICE_AGE_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "ICE_AGE_FREE_LICENSE_KEY";
				}
				if(Safari2Game)
				{
					if(TVVersion)		encodedPublicKey = "SAFARI2_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "SHARED_LICENSE_KEY";
				}
				if(Dino2Game)
				{
					if(TVVersion)		encodedPublicKey = "DINO2_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "DINO2_FREE_LICENSE_KEY";
				}
				if(TrophyHuntGame)
				{
					if(TVVersion)		encodedPublicKey = "TROPHY_HUNT_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "TROPHY_HUNT_FREE_LICENSE_KEY";
				}
				if(DinoSafariGame)
				{
					if(TVVersion)		encodedPublicKey = "DINO_SAFARI_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "SHARED_LICENSE_KEY";
				}
				if(Safari4x4Game)
				{
					if(TVVersion)		encodedPublicKey = "SAFARI_4X4_FREE_TV_LICENSE_KEY";
					else 				encodedPublicKey = "SHARED_LICENSE_KEY";
				}
			}
			else
			{
				if(ZombieFortress)
				{
					encodedPublicKey = "ZOMBIE_FORTRESS_LICENSE_KEY";
				}
				if(ZombieDinoGame)
				{
					encodedPublicKey = "ZOMBIE_DINO_LICENSE_KEY";
				}
				if(ZombieIceAgeGame)
				{
					encodedPublicKey = "ZOMBIE_ICE_AGE_LICENSE_KEY";
				}
				if(ZombieSafariGame)
				{
					encodedPublicKey = "ZOMBIE_SAFARI_LICENSE_KEY";
				}
				if(ZombieTrophyGame)
				{
					encodedPublicKey = "ZOMBIE_TROPHY_LICENSE_KEY";
				}
				if(AssassinGame)
				{
					encodedPublicKey = "SHARED_LICENSE_KEY";
				}
				if(IceAgeGame)
				{
					encodedPublicKey = "ICE_AGE_LICENSE_KEY";
				}
				if(Safari2Game)
				{
					encodedPublicKey = "SHARED_LICENSE_KEY";
				}
				if(Dino2Game)
				{
					encodedPublicKey = "DINO2_LICENSE_KEY";
				}
				if(TrophyHuntGame)
				{
					encodedPublicKey = "TROPHY_HUNT_LICENSE_KEY";
				}
				if(DinoSafariGame)
				{
					encodedPublicKey = "SHARED_LICENSE_KEY";
				}
				if(Safari4x4Game)
				{
					encodedPublicKey = "SHARED_LICENSE_KEY";
				}
			}
			
			Prime31.GoogleIAB.init( encodedPublicKey );
		}
	}
	
	
	// ========================================================
	public void FailedToBuy()
	{
		if(GoldenBoneBuy)
		{
			GoldenBoneBuy = false;
			OurDinoMainLoop.GoldenTicketFailed();
			return;
		}

		ContactingStore = false;
		TVControls.TVShopsScreen = true;
		SungaShopFadeObj.SetActive(false);
		SungaShopPleaseWaitObj.SetActive(false);
		if(MenuScreen)		BackButtonDisableObj.SetActive(true);
		
		if(AmazonVersion == false)
		{
			OurEtc.PurchaseFailed();
		}
	}

	#endif
	// ========================================================
	
	
}
