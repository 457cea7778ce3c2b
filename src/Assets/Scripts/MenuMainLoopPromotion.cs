/*
 * Runs the main menu's cross-promotion button, share buttons, banner ads and screen fades. TryMe
 * opens the store page for the entry indexed by TryMeNo, choosing the store format from the
 * platform flags, and then always calls TryMeNext. TryMeNext advances TryMeNo past the running
 * game's own entry and past entries the current store lacks, wraps it, saves it to PlayerPrefs and
 * swaps the button sprite to match. The share, ad and fade methods mostly forward to
 * OurDinoMainLoop, OurAmazonAds or FadeScript, with the TV, free and ad-removal flags deciding
 * whether banners are touched at all.
 */
using UnityEngine;
using UnityEngine.UI;

using Rewired;

public partial class MenuMainLoop : MonoBehaviour
{
    /// <summary>
    /// Finds the entry from fixed number checks rather than a table. If no check matches TryMeNo on
    /// the current platform, nothing opens, but the button still moves on to the next entry.
    /// </summary>
    public void TryMe()
    {

        // On iOS, entries 0, 2, 7, 10, 12 and 13 have separate iPad and phone pages. The remaining
        // numbers share one page for both device types.
        if (IosVersion)
        {
            if(IpadVersion)
            {
                if (TryMeNo == 0) {   Application.OpenURL("https://itunes.apple.com/app/safari-slider-for-ipad-free/id616838707?mt=8"); } 
                if (TryMeNo == 2) {   Application.OpenURL("https://itunes.apple.com/app/dinosaur-assassin-for-ipad/id665733862?mt=8");} 
                if (TryMeNo == 7) {   Application.OpenURL("https://itunes.apple.com/app/4x4-safari-2-for-ipad-free/id552798332?mt=8");}
                if (TryMeNo == 10) {  Application.OpenURL("https://itunes.apple.com/app/dinosaur-safari-for-ipad-free/id467607764?mt=8");}
                if (TryMeNo == 12) {  Application.OpenURL("https://itunes.apple.com/app/4x4-safari-for-ipad/id498796455?mt=8");   } 
                if (TryMeNo == 13) {  Application.OpenURL("https://itunes.apple.com/app/dinosaur-slider-for-ipad-free/id616885975?mt=8");   } 
            }
            else
            {
                if (TryMeNo == 0) {   Application.OpenURL("https://itunes.apple.com/app/safari-slider-free/id458801724?mt=8"); } 
                if (TryMeNo == 2) {   Application.OpenURL("https://itunes.apple.com/app/dinosaur-assassin/id665733177?mt=8");} 
                if (TryMeNo == 7) {   Application.OpenURL("https://itunes.apple.com/app/4x4-safari-2-free/id552798188?mt=8");}
                if (TryMeNo == 10) {  Application.OpenURL("https://itunes.apple.com/app/dinosaur-safari-free/id458239646?mt=8");}
                if (TryMeNo == 12) {  Application.OpenURL("https://itunes.apple.com/app/4x4-safari/id398259537?mt=8");   } 
                if (TryMeNo == 13) {  Application.OpenURL("https://itunes.apple.com/app/dinosaur-slider/id455969908?mt=8");   } 
            }
			if (TryMeNo == 1) {   Application.OpenURL("https://itunes.apple.com/app/jurassic-free-fall/id924169929?mt=8"); } 
			if (TryMeNo == 3) {   Application.OpenURL("https://itunes.apple.com/app/zombie-fortress/id950709484?mt=8"); } 
			if (TryMeNo == 4) {   Application.OpenURL("https://itunes.apple.com/app/ice-age-hunter/id765749606?mt=8");} 
			if (TryMeNo == 5) {   Application.OpenURL("https://itunes.apple.com/app/zombe-fortress-dino/id950709912?mt=8");}
			if (TryMeNo == 6) {   Application.OpenURL("https://itunes.apple.com/app/dino-safari-2/id765834179?mt=8");   } 
			if (TryMeNo == 8) {   Application.OpenURL("https://itunes.apple.com/app/zombie-fortress-ice-age/id950715245?mt=8");   } 
			if (TryMeNo == 9) {   Application.OpenURL("https://itunes.apple.com/app/trophy-hunt-free/id765813973?mt=8"); } 
			if (TryMeNo == 11) {   Application.OpenURL("https://itunes.apple.com/app/zombie-fortress-safari/id950715482?mt=8"); } 
			if (TryMeNo == 14) {   Application.OpenURL("https://itunes.apple.com/app/zombie-fortress-trophy/id950715570?mt=8"); } 
            if (TryMeNo == 15) { Application.OpenURL("https://itunes.apple.com/app/wizard-vs-zombie-free-fall/id1042608911?mt=8"); }
            if (TryMeNo == 16) { Application.OpenURL("https://itunes.apple.com/app/assassin-vs-mummies-free-fall/id1054136192?mt=8"); }


        }

        // This block is tested separately from IosVersion, not as an else, so each flag is checked
        // on its own.
        if (AndroidVersion)
        {
            // Amazon builds have three lists: AmazonUnderVersion first, then KindleVersion, then
            // plain Amazon. None of them has an entry for 0, 1, 13, 15 or 16.
            if (AmazonVersion)
            {
                if(AmazonUnderVersion)
                {
					if (TryMeNo == 2) {  Application.OpenURL ("amzn://apps/android?p=com.fenvavel.dinosaurassassinprokindle.underground");}
					if (TryMeNo == 3) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortressproamazon.underground"); }
					if (TryMeNo == 4) {   Application.OpenURL("amzn://apps/android?p=com.am.iceagehunterprokindle.underground");}
					if (TryMeNo == 5) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiedinoproamazon.underground");}
					if (TryMeNo == 6) {   Application.OpenURL("amzn://apps/android?p=com.am.dinosafari2proamazon.underground");   }
					if (TryMeNo == 7) {   Application.OpenURL("amzn://apps/android?p=com.am.safari2prokindle.underground"); }
					if (TryMeNo == 8) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombieiceagiproamazon.underground");}
					if (TryMeNo == 9) {   Application.OpenURL("amzn://apps/android?p=com.am.trophyhuntprokindle.underground");}
					if (TryMeNo == 10) {  Application.OpenURL("amzn://apps/android?p=com.fenvavel.dinosaursafariprokindle.underground");   }
					if (TryMeNo == 11) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiesafariproamazon.underground");   }
					if (TryMeNo == 12) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.safari4x4prokindle.underground");}
					if (TryMeNo == 14) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombietrophyproamazon.underground"); }
                }
                else
                {
				if(KindleVersion)
				{

				if (TryMeNo == 2) {   Application.OpenURL("amzn://apps/android?p=com.am.dinosaurassassinfreekindle");  } 
				if (TryMeNo == 3) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortresskindle");    } 
				if (TryMeNo == 4) {   Application.OpenURL("amzn://apps/android?p=com.am.iceagehunterkindle") ;  } 
				if (TryMeNo == 5) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortressdinokindle"); } 
				if (TryMeNo == 6) {   Application.OpenURL("amzn://apps/android?p=com.am.dinosafari2amazon");   } 
				if (TryMeNo == 7) {   Application.OpenURL("amzn://apps/android?p=com.am.safari2kindle");  } 
				if (TryMeNo == 8) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortressIcekindle");  } 
				if (TryMeNo == 9) {   Application.OpenURL("amzn://apps/android?p=com.am.trophyhuntkindle");  } 
				if (TryMeNo == 10) {  Application.OpenURL("amzn://apps/android?p=com.fenvavel.dinosaursafarikindle");    } 
				if (TryMeNo == 11) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortresssafarikindle");    } 
				if (TryMeNo == 12) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.safari4x4kindle");   } 
				if (TryMeNo == 14) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortresstrophykindle");    } 
			
				}
				else{
				
					if (TryMeNo == 2) {   Application.OpenURL("amzn://apps/android?p=com.am.fenvavel.dinosaurassassinfree");    } 
					if (TryMeNo == 3) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortressamazon"); } 
					if (TryMeNo == 4) {   Application.OpenURL("amzn://apps/android?p=com.am.iceagehunteramazon");  } 
					if (TryMeNo == 5) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortressdinoamazon");    } 
					if (TryMeNo == 6) {   Application.OpenURL("amzn://apps/android?p=com.am.dinosafari2");  } 
					if (TryMeNo == 7) {   Application.OpenURL("amzn://apps/android?p=com.am.safari2amazon");   } 
					if (TryMeNo == 8) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortressIceamazon");  } 
					if (TryMeNo == 9) {   Application.OpenURL("amzn://apps/android?p=com.am.trophyhuntamazon");    } 
					if (TryMeNo == 10) {  Application.OpenURL("amzn://apps/android?p=com.fenvavel.dinosaursafari");  } 
					if (TryMeNo == 11) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortresssafariamazon");    } 
					if (TryMeNo == 12) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.safari4x4");    } 
					if (TryMeNo == 14) {   Application.OpenURL("amzn://apps/android?p=com.fenvavel.zombiefortresstrophyamazon");    } 
				}

                }

            }
            else
            {
			// Android builds outside Amazon have an entry for every number from 0 to 16.
			if (TryMeNo == 0) {   Application.OpenURL("market://details?id=com.bravetia.androidsafarisliderfree");} 
			if (TryMeNo == 1) {   Application.OpenURL("market://details?id=com.hunt2kgames.jurassicfreefall"); } 
			if (TryMeNo == 2) {   Application.OpenURL("market://details?id=com.bravetia.dinosaurassassinfree");} 
			if (TryMeNo == 3) {   Application.OpenURL("market://details?id=com.fenvavel.andoridzombiefortressfree");} 
			if (TryMeNo == 4) {   Application.OpenURL("market://details?id=com.fenvavel.iceagehunter");} 
			if (TryMeNo == 5) {   Application.OpenURL("market://details?id=com.fenvavel.zombiefortressdinofree");} 
			if (TryMeNo == 6) {   Application.OpenURL("market://details?id=com.fenvavel.dinosafari2");} 
			if (TryMeNo == 7) {   Application.OpenURL("market://details?id=com.bravetia.safari2androidfree");} 
			if (TryMeNo == 8) {   Application.OpenURL("market://details?id=com.fenvavel.andoridzombieiceagefree");} 
			if (TryMeNo == 9) {   Application.OpenURL("market://details?id=com.trophyhunt");} 
			if (TryMeNo == 10) {  Application.OpenURL("market://details?id=com.bravetia.dinosaursafarifree");} 
			if (TryMeNo == 11) {  Application.OpenURL("market://details?id=com.fenvavel.andoridzombiesafarifree");} 
			if (TryMeNo == 12) {  Application.OpenURL("market://details?id=com.bravetia.jeepsafarifree");} 
            if (TryMeNo == 13) { Application.OpenURL("market://details?id=com.bravetia.dinosliderandroidfree"); }
			if (TryMeNo == 14) {  Application.OpenURL("market://details?id=com.fenvavel.andoridzombietrophyfree");} 
            if (TryMeNo == 15) { Application.OpenURL("market://details?id=com.prinorex.wizardzombiefreefall"); }
            if (TryMeNo == 16) { Application.OpenURL("market://details?id=com.prinorex.AssvMumfreefall"); }
            }


        }


        TryMeNext();
    }
    /// <summary>
    /// Also used to set up the button: on Mac or Windows 10 it only hides the button and leaves
    /// TryMeNo and the saved value unchanged.
    /// </summary>
    public void TryMeNext()
    {

		if (MacVersion || Win10Version) {
            TryMeObj.SetActive(false);

		} else {
			TryMeObj.SetActive (true);
			// The skip checks below run in ascending order and each can move TryMeNo by one. Skips
			// therefore chain: with AssassinGame and ZombieFortress both set, 1 becomes 2, then 3,
			// then 4.
			TryMeNo++;
			if (AssassinGame) {
				if (TryMeNo == 2) {
					TryMeNo++;
				}
			}
			if (ZombieFortress) {
				if (TryMeNo == 3) {
					TryMeNo++;
				}
			}
			if (IceAgeGame) {
				if (TryMeNo == 4) {
					TryMeNo++;
				}
			}
			if (ZombieDinoGame) {
				if (TryMeNo == 5) {
					TryMeNo++;
				}
			}
			if (Dino2Game) {
				if (TryMeNo == 6) {
					TryMeNo++;
				}
			}
			if (Safari2Game) {
				if (TryMeNo == 7) {
					TryMeNo++;
				}
			}
			if (ZombieIceAgeGame) {
				if (TryMeNo == 8) {
					TryMeNo++;
				}
			}
			if (TrophyHuntGame) {
				if (TryMeNo == 9) {
					TryMeNo++;
				}
			}
			if (DinoSafariGame) {
				if (TryMeNo == 10) {
					TryMeNo++;
				}
			}

			if (ZombieSafariGame) {
				if (TryMeNo == 11) {
					TryMeNo++;
				}
			}

			if (Safari4x4Game) {
				if (TryMeNo == 12) {
					TryMeNo++;
				}
			}
			if (ZombieTrophyGame) {
				if (TryMeNo == 14) {
					TryMeNo++;
				}
			}

            // Store-specific skipping runs after the own-game skips. Its wraps can land back on a
            // low number without those skips running again.
            if (AmazonUnderVersion || AmazonVersion)
            {
				// Kindle skips 13, which has no Amazon entry, and wraps anything above 14 to 2, or
				// to 3 when AssassinGame is set.
				if(KindleVersion)
				{

					if (TryMeNo == 13) {
						TryMeNo++;
					}
					if (TryMeNo > 14) {
						TryMeNo = 2;
						if (AssassinGame) {
							TryMeNo++;
						}					
					}


				}
				else {

					// Only these seven game flags clear their entry in AmazonTryMe here. The other
					// own-game cases rely on the skips above.
					if (AssassinGame) {   AmazonTryMe [2] = false;} 
					if (IceAgeGame) {   AmazonTryMe [4] = false;} 
					if (Dino2Game) {   AmazonTryMe [6] = false;} 
					if (Safari2Game) {   AmazonTryMe [7] = false;} 
					if (TrophyHuntGame) {   AmazonTryMe [9] = false;} 
					if (DinoSafariGame) {   AmazonTryMe [10] = false;} 
					if (Safari4x4Game) {   AmazonTryMe [12] = false;} 


					// PrefAmount is reused as a loop counter, so the walk stops after at most 13
					// extra steps even if every flag is false.
					PrefAmount = 0;
					while (!AmazonTryMe[TryMeNo]) {
						TryMeNo++;
						PrefAmount++;
						if (PrefAmount > 12) {
							break;
						}
					}
					// For example, with AmazonTryMe[12] false, 12 steps to 13 and then wraps to 2,
					// or to 4 when AssassinGame is set.
					if (TryMeNo > 12) {
						TryMeNo = 2;
						if (AssassinGame) {
							TryMeNo = 4;
						}
					}
				}




            }

	
			// A final wrap for every platform: anything past TryMeMax starts again at 0.
			if (TryMeNo > TryMeMax) {
				TryMeNo = 0;
			}

			// Saving here lets the next entry to show carry over to a later session under the
			// "TryMeNo" key.
			PlayerPrefs.SetInt ("TryMeNo", TryMeNo);
			PlayerPrefs.Save ();

			// TryMeReplaceSprite must have a sprite at every index TryMeNo can reach, from 0 to
			// TryMeMax.
			TryMeSprite.sprite = TryMeReplaceSprite [TryMeNo];

		}
    }

    /// <summary>
    /// Acts only while the popup is hidden, so repeat clicks do not rebuild the message.
    /// GetMenuTweet has to run first because it fills TweetMessageString before the label copies
    /// it.
    /// </summary>
    public void TweetIconClicked()
    {
        if (!TweetMessagObj.activeSelf)
        {
            OurDinoMainLoop.GetMenuTweet();
            TweetMessageLabel.text = OurDinoMainLoop.TweetMessageString;
            TweetMessagObj.SetActive(true);


        }
    }




    /// <summary>
    /// Hides the popup before handing off to MenuTweetMessage, which sends the message.
    /// </summary>
    public void TweetYesClicked()
    {
        TweetMessagObj.SetActive(false);
        OurDinoMainLoop.MenuTweetMessage();

    }
    /// <summary>
    /// Closes the popup without sending anything. The next icon click builds the message again.
    /// </summary>
    public void TweetNoClicked()
    {
        TweetMessagObj.SetActive(false);
    }

    public void FBIconClicked()
    {
        OurDinoMainLoop.MenuFBMessage();



    }


    /// <summary>
    /// This parameterless method and OnApplicationQuit have empty bodies, so nothing runs on pause
    /// or quit.
    /// </summary>
    public void OnApplicationPause()
    {
    }
    public void OnApplicationQuit()
    {
        
    }



	
    /// <summary>
    /// Unlike the show methods, hiding ignores AdRemove, so banners can still be hidden after ads
    /// were removed. On TV builds and non-free builds it does nothing.
    /// </summary>
    public void HideAds()
	{
        if(!AndroidTVVersion && !AmazonTVVersion && !IOSTVVersion )
        {
		if(FreeVersion)
		OurAmazonAds.HideBanners ();
        }
	}


	/// <summary>
	/// Shows the top banner only on free, non-TV builds where AdRemove is false.
	/// </summary>
	public void ShowAds()
	{
		if(!AndroidTVVersion && !AmazonTVVersion && !IOSTVVersion && !AdRemove )
		{
			if(FreeVersion)
			OurAmazonAds.ShowTopBanner ();

		}
	}

	/// <summary>
	/// Uses the same gate as ShowAds but shows the bottom banner instead.
	/// </summary>
	public void ShowAdsBottom()
	{
		if(!AndroidTVVersion && !AmazonTVVersion && !IOSTVVersion && !AdRemove )
		{
		if(FreeVersion)
		OurAmazonAds.ShowBottomBanner ();
		}
	}


    /// <summary>
    /// Both score callbacks take a string named error and ignore it.
    /// </summary>
    public void reportScoreFailed(string error)
    {
    }

    public void reportScoreFinished(string error)
    {
    }

    #region Fade

    /// <summary>
    /// The fade canvas is turned on before the fade starts so that FadeScript is active when the
    /// fade begins. FadeIn starts FadeClearBegin.
    /// </summary>
    public void FadeIn()
    {
        FadeCanvasObj.SetActive(true);
        FadeScript.FadeClearBegin();

    }
    /// <summary>
    /// FadeOut starts FadeBlackBegin instead and leaves the canvas on.
    /// </summary>
    public void FadeOut()
    {
        FadeCanvasObj.SetActive(true);
        FadeScript.FadeBlackBegin();

    }
    #endregion
    /// <summary>
    /// Hands control back to OurDinoMainLoop through GameToMenu, with no fade of its own.
    /// </summary>
    public void FadeOutEndMenu()
    {
        OurDinoMainLoop.GameToMenu();
    }


}
