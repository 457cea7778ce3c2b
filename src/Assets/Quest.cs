/*
 * Runs the in-game quest scroll: animal kill quests, timed building quests tied to spots in the
 * world, and an optional Facebook share bonus. Update moves the Ranger near build spots, opens and
 * closes the scroll by nudging its local Y each frame while the open or close animation plays, and
 * reads the build button. FixedUpdate checks one build slot per step against the start time kept
 * in PlayerPrefs and completes it when its duration has passed. Restart must run before any of
 * this, because it reloads each slot from PlayerPrefs and then sets QuestBuidBegin, which gates
 * both update loops.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using System;
using Prime31;

public class Quest : MonoBehaviour {

	public Player player; // The Rewired Player
	public int playerId = 0; // The Rewired player id of this character

	/// <summary>
	/// Set by other code; while true, Update does nothing.
	/// </summary>
	public bool 		 GameOver;
	public bool 		 GamePaused;
	/// <summary>
	/// Gate for both update loops. Restart clears it while it rebuilds slot state and sets it again
	/// at the end.
	/// </summary>
	public bool 		 QuestBuidBegin;

	/// <summary>
	/// Cached in Awake from the scene controller and used for the 5-unit distance check to each
	/// build spot.
	/// </summary>
	private Transform 	 Ranger;
	public float		 RangerDistance;

	[Header("Facebook Bonus")]
	public GameObject    FacebookBonusObj;
	public GameObject 	 FacebookDecideObj;
	public GameObject 	 FacebookWaitObj;
	public bool 		 isLoggedIn = false;
	public Text          BonusRewardLabel;
	/// <summary>
	/// Rolled in QuestCheck as 25 to 40 XP and added to the award only when the share succeeds.
	/// </summary>
	public int			 BonusRewardAmount;
	public GameObject    AllXpGUIObj;
	public GameObject    WeaponsGUIObj;
	public GameObject    JoystickGUIObj;
	public GameObject    JoystickRightGUIObj;

	[Header("Build Quest")]
	public bool 		 BuildItemsOn;
	/// <summary>
	/// While false, every chain object is shown and the opened build scroll offers the pickaxe shop
	/// instead of the build cost and button.
	/// </summary>
	public bool 		 BuildIBaughtPickAxe;
	/// <summary>
	/// Number of slots scanned in Update, FixedUpdate and Restart. It must not exceed the
	/// 70-element build arrays.
	/// </summary>
	public int 			 BuildMax;
	public int 			 BuildCheckCount;	
	public Transform[]	 BuildTransform = new Transform[70];
	public GameObject[]  BuildItemOn = new GameObject[70];
	public GameObject[]  BuildItemOff = new GameObject[70];
	/// <summary>
	/// Marks slots whose "off" object is switched on by Restart while they are unbuilt.
	/// </summary>
	public bool[] 		 BuildItemIsOff = new bool[70];
	public GameObject[]  BuildIPickAxeObj = new GameObject[70];
	public GameObject[]  BuildChainObj = new GameObject[70];

	[Header("GUI")]
	public GameObject BuildObj;
	public GameObject BuildNameBigObj;
	public GameObject BuildNameSmallObj;

	[Header("Animal")]
	public GameObject	 AnimalQuestObj;
	/// <summary>
	/// True from the end of the open animation until QuestClosingUpdate finishes the close.
	/// </summary>
	public bool 		 AnimalQuestShowing;
	/// <summary>
	/// Index of the animal the current kill quest targets. NewQuest picks it from 1 to 35.
	/// </summary>
	public int 			 AnimalQuestNo;
	/// <summary>
	/// Marks which animal indices NewQuest may choose.
	/// </summary>
	public bool[] 		 AnimalQuestOn = new bool[40];
	public string[] 	 Animal_Quest_Name_Str = new string[40];
	public int 			 AnimalQuestOnMin;
	public int 			 AnimalQuestOnMax;
	public bool 		 AnimalQuestDone;
	/// <summary>
	/// Kills needed, from 1 to 5. It also indexes the award range arrays below.
	/// </summary>
	public int 			 AnimalQuestKillNo;
	public int 			 AnimalQuestCurrentKillNo;
	public int 			 AnimalQuestAwardAmount;
	/// <summary>
	/// Indexed by kill count 1 to 5, so element 0 is not read by NewQuest.
	/// </summary>
	public int[] 		 AnimalQuestAwardMin = new int[6];
	public int[] 		 AnimalQuestAwardMAx = new int[6];
	public Text          AnimalQuestTitleLabel;
	public Text 		 AnimalNameLabel;
	public Text 		 AnimalQuestRewardLabel;
	/// <summary>
	/// Set by the caller before QuestCheck and compared with AnimalQuestNo.
	/// </summary>
	public int 			 AnimalKilledNo;

	[Header("Scroll")]
	public GameObject    CameraQuestObj;
	public GameObject    QuestObj;
	public Animation 	 QuestAnimation;
	public Transform 	 ScrollQuestTransform;
	/// <summary>
	/// True while a scroll is open or on its way open or closed. Update opens a build scroll only
	/// while it is false.
	/// </summary>
	public bool 		 QuestActive;
	/// <summary>
	/// Recomputed each frame while build items are on: true unless the Ranger is within range of
	/// some available, unbuilt slot.
	/// </summary>
	public bool 		 QuestNoneActive;
	public GameObject 	 QuestTouchObj; 
	public bool 		 QuestScrollOpening;
	public bool 		 QuestScrollClosing;

	[Header("Quest Scroll")]
	public bool 		 QuestOpening;
	public bool 		 QuestClosing;
	private int 		 rndIntNo;
	private int 		 iLoop;
	/// <summary>
	/// Frames the animal scroll has been open. On the TV version it closes the scroll at 180.
	/// </summary>
	public int 			 QuestOpenCountNo;

	public string 		 TmpString;
	public string 		 NewString;
	public string 		 AnotherString;
	public string 		 StoreString;
	public string 		 RetreiveString;
	public string[] 	 Quest_Build_Name_Str = new string[70];
	public string[] 	 Quest_Build_Time_Str = new string[70];
	public int[] 		 Quest_Build_Time_Int = new int[70];
	public int[] 		 Quest_Build_Cost_Int = new int[70];
	public bool[] 		 Quest_Build_Available = new bool[70];
	/// <summary>
	/// Mirrors PlayerPrefs key "Quest_Build_In_Porgress" + index. The stored value is 5 for in
	/// progress and 0 for not.
	/// </summary>
	public bool[] 		 Quest_Build_In_Porgress = new bool[70];
	/// <summary>
	/// Mirrors PlayerPrefs key "Quest_Build_Built" + index, written as 5 when a build completes.
	/// </summary>
	public bool[] 		 Quest_Build_Built = new bool[70];
	/// <summary>
	/// Picks whether the big or the small name label and object show this slot's name.
	/// </summary>
	public bool[] 		 Quest_Name_Big = new bool[70];
	/// <summary>
	/// Set when a build scroll must wait for the animal scroll to close. QuestClosingUpdate then
	/// opens the build scroll.
	/// </summary>
	public bool 		 QuesBuildAboutToShow;

	public GameObject 	 BuildShopDescriptionObj;
	public GameObject 	 BuildShopPickAxeObj;

	public Text 		 BuldNameBigLabel;
	public Text 		 BuldNameSmallLabel;
	public Text 		 BuldTimeLabel;
	public Text 		 BuldCostLabel;
	/// <summary>
	/// Build duration in seconds that FixedUpdate compares with the elapsed time. It is copied from
	/// Quest_Build_Time_Int when a build starts or reloads.
	/// </summary>
	public int[] 		 Quest_Total_Seconds = new int[70];
	/// <summary>
	/// Slot shown in the open build scroll. BuildItemClicked and QuestBuildNow act on this slot.
	/// </summary>
	public int 			 BuildItemNo;

	public GameObject    BuldClockObj;
	public GameObject 	 BuldTimeObj;
	public GameObject 	 BuldCostObj;
	public GameObject 	 BuldNowObj;
	public GameObject 	 BuldSungaObj;
	public GameObject 	 BuldProgressClockObj;
	public GameObject    BuldProgressTimeObj;
	public Text 		 BuldProgressTimeLabel;

	public int 			 XPBarNo;
	public int			 Count_No;
	/// <summary>
	/// Round-robin cursor for FixedUpdate. It wraps at BuildMax, so each slot is checked once every
	/// BuildMax physics steps.
	/// </summary>
	public int 			 Quest_Time_Wait;
	public long 		 Quest_Hours, Quest_Minutes, Quest_Seconds, Quest_Counter , TmpAm, TmpAm2, TmpLongDate, TmpLongDateNew,CalcDif;
	public int 			 TmpLoopCount;

	public AudioClip     BuildWorkClip;
	public AudioSource 	 ScrollSound;
	public AudioSource 	 ScrollFanFareSound;
	public AudioSource 	 ButtonSound;

	public GameObject    AnimalsObj;
	public MainLoop      OurDinoMainLoop;
	public CarMain       OurJeep;
	public BikeMain      OurBike;
	public AHorseCharacterController OurHorse;
	public ShooterGameCamera OurShooterGameCamera;
	public SceneController OurSceneController;
	public AIHumanCharacterController OurAIHumanCharacterController;
	public AndroidFacebookHost OurAndroidFacebookHost;

	public string[] permissions = new string[] {"publish_actions","publish_stream"};  
	public string[] ReadPermissions = new string[] {"email"};

	/// <summary>
	/// Needs OurSceneController assigned in the inspector, since Ranger and GamePaused are read
	/// from it here.
	/// </summary>
	void Awake()
	{		
		player = ReInput.players.GetPlayer(playerId);	
		Ranger = OurSceneController.RangerTransform;
		GamePaused = OurSceneController.GamePaused;
	}

	/// <summary>
	/// These subscriptions pair with the removals in OnDisable. A handler added without its removal
	/// would stay on the static events after this object is disabled.
	/// </summary>
	void OnEnable()
	{
		// listen for Facebook events
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
		FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;
	}


	void OnDisable()
	{
		// remove all the event handlers
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;	
		FacebookManager.shareDialogFailedEvent -= shareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededEvent;
	}

	void sessionOpenedEvent()
	{
	}

	/// <summary>
	/// A failed login puts the yes/no choice back and hides the wait panel. The game stays paused
	/// until the player decides again.
	/// </summary>
	void loginFailedEvent( P31Error error )
	{
		FacebookDecideObj.SetActive (true);
		FacebookWaitObj.SetActive (false);
	}

	void shareDialogFailedEvent( P31Error error )
	{
		FacebookDecideObj.SetActive (true);
		FacebookWaitObj.SetActive (false);
	}
		
	/// <summary>
	/// Only a successful share grants the bonus, through FacebookShared.
	/// </summary>
	void shareDialogSucceededEvent( string result )
	{
		FacebookShared ();
	}

	public void FacebookError()
	{
		FacebookDecideObj.SetActive (true);
		FacebookWaitObj.SetActive (false);
	}

	/// <summary>
	/// Starts the share flow. It hides the controls, pauses the animals, the scene and the camera,
	/// and shows the wait panel until a Facebook event answers.
	/// </summary>
	public void FacebookYesClickedUpdate()
	{		
		FacebookDecideObj.SetActive (false);
		WeaponsGUIObj.SetActive (false);
		JoystickGUIObj.SetActive (false);
		JoystickRightGUIObj.SetActive (false);

		// The argument 999 goes to every child's MakePause. Children without that method are
		// skipped because of DontRequireReceiver.
		AnimalsObj.BroadcastMessage ("MakePause", 999, SendMessageOptions.DontRequireReceiver);
		OurSceneController.GamePaused = true;
		OurShooterGameCamera.GamePaused = true;	

		FacebookWaitObj.SetActive (true);
		ButtonSound.Play ();
	}

	/// <summary>
	/// Closes the bonus offer without a reward and restores the HUD.
	/// </summary>
	public void FacebookNoClicked()
	{
		ButtonSound.Play ();
		FacebookBonusObj.SetActive (false);
		AllXpGUIObj.SetActive (true);
		JoystickGUIObj.SetActive (true);
		// The weapons and right joystick come back only on foot. The right joystick also stays
		// hidden while the gyro steers.
		if (!OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle && !OurBike.BikeRide && !OurHorse.HorseRide) {
			if (!OurDinoMainLoop.GyroOn) {
				JoystickRightGUIObj.SetActive (true);
			}
			WeaponsGUIObj.SetActive (true);
		}
		// Unpauses only if the game was paused, so declining while already unpaused does not
		// broadcast UnPause.
		if (OurSceneController.GamePaused) {
			AnimalsObj.BroadcastMessage ("UnPause", SendMessageOptions.DontRequireReceiver);
			OurSceneController.GamePaused = false;
			OurShooterGameCamera.GamePaused = false;
		}
		        
	}

	/// <summary>
	/// Restores the HUD like FacebookNoClicked, then adds BonusRewardAmount to the award and always
	/// unpauses.
	/// </summary>
	public void FacebookShared()
	{
		FacebookBonusObj.SetActive (false);
		AllXpGUIObj.SetActive (true);
		JoystickGUIObj.SetActive (true);
		if (!OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle && !OurBike.BikeRide && !OurHorse.HorseRide) {
			if (!OurDinoMainLoop.GyroOn) {
				JoystickRightGUIObj.SetActive (true);
			}
			WeaponsGUIObj.SetActive (true);
		}
		OurDinoMainLoop.AwardCalc += BonusRewardAmount;
		OurDinoMainLoop.ShotSomething ();
		AnimalsObj.BroadcastMessage ("UnPause", SendMessageOptions.DontRequireReceiver);
		OurSceneController.GamePaused = false;
		OurShooterGameCamera.GamePaused = false;
			 
	}

	// FIXED UPDATE ------------------------------
	void FixedUpdate(){

		// Builds are checked only after Restart has loaded the slot state.
		if (QuestBuidBegin) {
			Quest_Time_Wait++;
			if (Quest_Time_Wait >= BuildMax) {
				Quest_Time_Wait = 0;
			}
			Count_No = Quest_Time_Wait;

			// A slot is timed only while it is in progress, still available and not built.
			if (Quest_Build_In_Porgress [Count_No] == true && Quest_Build_Available [Count_No] == true && Quest_Build_Built [Count_No] == false) {
				// The timestamp as a 14-digit number. The raw difference of two such numbers is
				// not a count of seconds.
				TmpLongDateNew = long.Parse (DateTime.Now.ToString ("yyyyMMddHHmmss"));

				NewString = "Quest_Date_Time_" + Count_No.ToString ();
				TmpString = PlayerPrefs.GetString (NewString);
				// The key is written by BuildItemClicked. long.Parse throws if the stored string
				// is not a number.
				TmpLongDate = long.Parse (TmpString);

				CalcDif = TmpLongDateNew - TmpLongDate;
				DateTime startTime;
				// When the stored string parses as a date, CalcDif becomes the real elapsed
				// seconds and replaces the digit difference.
				if (DateTime.TryParseExact (TmpString, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out startTime)) {
					CalcDif = (long)(DateTime.Now - startTime).TotalSeconds;
				}
				// Completion switches the slot's model to its built form and saves both flags, so
				// Restart reloads it as built.
				if (CalcDif >= Quest_Total_Seconds [Count_No]) {
					AudioSource.PlayClipAtPoint (BuildWorkClip, BuildTransform [Count_No].transform.position);
					Quest_Build_Built [Count_No] = true;
					Quest_Build_In_Porgress [Count_No] = false;

					AnotherString = "Quest_Build_Built" + Count_No.ToString ();
					PlayerPrefs.SetInt (AnotherString, 5);

					NewString = "Quest_Build_In_Porgress" + Count_No.ToString ();
					PlayerPrefs.SetInt (NewString, 0);

					BuildItemOff [Count_No].SetActive (false);
					BuildItemOn [Count_No].SetActive (true);
					BuildIPickAxeObj [Count_No].SetActive (false);
				}

				// Only the slot shown in the scroll refreshes its countdown label. For example,
				// 3725 seconds left shows "1hr 2m 5secs".
				if (Count_No == BuildItemNo) {
					Quest_Counter = Quest_Total_Seconds [Count_No] - CalcDif;
					Quest_Hours = Quest_Counter / 3600;
					Quest_Minutes = (Quest_Counter % 3600) / 60;
					Quest_Seconds = (Quest_Counter % 3600) % 60;
					BuldProgressTimeLabel.text = Quest_Hours.ToString ("f0") + "hr " + Quest_Minutes.ToString ("f0") + "m " + Quest_Seconds.ToString ("f0") + "secs";
				}
			}
		} // if (QuestBuidBegin)
	} // FixedUpdate


	// UPDATE ------------------------------
	void  Update ()
	{
		// While the Ranger is dead, only the animal-scroll close runs. The build logic and input
		// are skipped.
		if (!GameOver) {
			if (OurAIHumanCharacterController.RangerDead) {
				if (QuestActive && AnimalQuestShowing && !QuestClosing) {
					QuestClose ();
				}
				QuestClosingUpdate ();
			} else {
				// The pause flag is read again every frame, because the scene controller owns it.
				if (QuestBuidBegin) {
					GamePaused = OurSceneController.GamePaused;
					if (!GamePaused) {						

						// Shutdown the scroll after a while
						if (AnimalQuestShowing && OurDinoMainLoop.TVVersion) {
							// This counts frames rather than seconds, so how long 180 frames lasts
							// depends on the frame rate.
							QuestOpenCountNo++;
							if (QuestOpenCountNo >= 180) {
								QuestOpenCountNo = 0;
								QuestClose ();
							}
						}

						// The proximity scan runs only when no animal scroll is open or opening.
						if (BuildItemsOn && !QuestOpening && !AnimalQuestShowing) {
							QuestNoneActive = true;
							// Being on any vehicle leaves QuestNoneActive true, which closes an
							// open build scroll below.
							if (!OurShooterGameCamera.CanJeepDrive && !OurShooterGameCamera.BikeRide && !OurShooterGameCamera.HorseRide && !OurShooterGameCamera.BoatRide) {						
								for (iLoop = 0; iLoop < BuildMax; iLoop++) {
									if (Quest_Build_Available [iLoop] && !Quest_Build_Built [iLoop]) {
										RangerDistance = Vector3.Distance (BuildTransform [iLoop].position, Ranger.position);
										// The first slot in index order within 5 units wins. Later
										// nearby slots only keep QuestNoneActive false.
										if (RangerDistance < 5) {
											QuestNoneActive = false;
											// The scroll contents are filled only once, on the
											// frame the Ranger first comes into range.
											if (!QuestActive) {
												QuestActive = true;
												BuildItemNo = iLoop;

												if (Quest_Name_Big [iLoop]) {
													BuldNameBigLabel.text = Quest_Build_Name_Str [iLoop];
												} else {
													BuldNameSmallLabel.text = Quest_Build_Name_Str [iLoop];
												}
											
												// An in-progress slot shows the countdown clock.
												// Otherwise the scroll shows the duration and the XP
												// cost for building now.
												if (Quest_Build_In_Porgress [iLoop]) {
													BuldClockObj.SetActive (false);
													BuldTimeObj.SetActive (false);
													BuldCostObj.SetActive (false);
													BuldNowObj.SetActive (false);
													BuldSungaObj.SetActive (false);
													BuldProgressClockObj.SetActive (true);
													BuldProgressTimeObj.SetActive (true);
												} else {
													BuldClockObj.SetActive (true);
													BuldTimeObj.SetActive (true);
													BuldCostObj.SetActive (true);
													BuldNowObj.SetActive (true);
													BuldSungaObj.SetActive (true);
													BuldProgressClockObj.SetActive (false);
													BuldProgressTimeObj.SetActive (false);

													BuldTimeLabel.text = Quest_Build_Time_Str [iLoop];
													BuldCostLabel.text = "-" + Quest_Build_Cost_Int [iLoop].ToString ("f0") + " XP";
												} // not in Progress


												if (AnimalQuestShowing) {
													QuestClose ();
													QuesBuildAboutToShow = true;
												} else {
													QuestBuildOpen ();
												}
											} // QuestActive == false
										}
									}
								} // for (iLoop = 0; iLoop < BuildMax; iLoop++)
							} // Not On Vehicle
						}
					
						// The build scroll closes only once any open or close motion has finished,
						// so the two motions never overlap.
						if (QuestNoneActive) {
							if (QuestActive) {
								if (!QuestScrollOpening &&  !QuestScrollClosing) {
									QuestBuildClose ();
								}
							}
						} else {
							// On non-mobile builds the "A" button builds the shown slot, unless it
							// is already building.
							if (!Quest_Build_In_Porgress [BuildItemNo]) {
								if (!OurSceneController.MobileVersion) {
									if (player.GetButtonDown ("A")) {
										QuestBuildNow ();
									}
								}
							}
						}
												
						// Scroll opening
						if (QuestScrollOpening) {					
							// The scroll rises 0.01 per frame from -0.225 until it reaches -0.115,
							// about 11 frames.
							if (ScrollQuestTransform.localPosition.y < -0.115f) {
								ScrollQuestTransform.localPosition = new Vector3 (ScrollQuestTransform.localPosition.x, ScrollQuestTransform.localPosition.y + 0.01f, ScrollQuestTransform.localPosition.z);
							} else {
								// Contents appear only after the open animation ends, even if the
								// scroll has already reached its top.
								if (!QuestAnimation.IsPlaying ("ScrollQuestOpen")) {
									if (BuildItemsOn) {
										BuildObj.SetActive (true);
									}
									// Without the pickaxe, the shop panel shows in place of the
									// time, cost and build-now controls.
									if (!BuildIBaughtPickAxe) {
										BuildShopDescriptionObj.SetActive (true);
										BuildShopPickAxeObj.SetActive (true);

										BuldClockObj.SetActive (false);
										BuldTimeObj.SetActive (false);
										BuldCostObj.SetActive (false);
										BuldNowObj.SetActive (false);
										BuldSungaObj.SetActive (false);
									}
									QuestScrollOpening = false;
								}
							}
						}

						// Scroll closing
						QuestScrollClosingUpdate ();
					
						// Quest scroll opening
						if (QuestOpening) {
							// The animal scroll uses the same rise as the build scroll. When the
							// animation ends, it marks the quest as showing and enables its touch
							// area.
							if (ScrollQuestTransform.localPosition.y < -0.115f) {
								ScrollQuestTransform.localPosition = new Vector3 (ScrollQuestTransform.localPosition.x, ScrollQuestTransform.localPosition.y + 0.01f, ScrollQuestTransform.localPosition.z);
							} else {
								if (!QuestAnimation.IsPlaying ("ScrollQuestOpen")) {
									QuestOpening = false;
									AnimalQuestShowing = true;
									AnimalQuestObj.SetActive (true);
									QuestTouchObj.SetActive (true);
								}	
							}
						}

						// Quest scroll closing
						QuestClosingUpdate ();

					} else { // Game paused				

						// Pausing closes an open animal scroll but leaves a build scroll as it is.
						if (QuestActive && AnimalQuestShowing && !QuestClosing) {
							QuestClose ();
						}
						QuestClosingUpdate ();

					} // IF game Paused
				}
			} // if ranger dead
		} //if not game over
	}
	
	// QUEST CLOSING
	public void QuestClosingUpdate()
	{
		// Quest Scroll closing
		if (QuestClosing) {
			// The scroll slides down 0.01 per frame, stopping at -0.225.
			if (ScrollQuestTransform.localPosition.y > -0.225f) {
				ScrollQuestTransform.localPosition = new Vector3 (ScrollQuestTransform.localPosition.x, ScrollQuestTransform.localPosition.y - 0.01f, ScrollQuestTransform.localPosition.z);
			} 
			// The close ends when the animation stops, whether or not the slide has reached the
			// bottom.
			if (!QuestAnimation.IsPlaying ("ScrollQuestClose")) {
				QuestClosing = false;
				AnimalQuestShowing = false;
				QuestActive = false;
				QuestObj.SetActive (false);
				CameraQuestObj.SetActive (false);
				// Hands over to a build scroll that was waiting for this close.
				if (QuesBuildAboutToShow) {
					QuesBuildAboutToShow = false;
					QuestBuildOpen ();
				}
			}
		}
	}

	// QUEST CLOSING
	public void QuestScrollClosingUpdate()
	{
		// Scroll closing
		if (QuestScrollClosing) {
			// Same slide-down as QuestClosingUpdate, but for the build scroll. It does not clear
			// AnimalQuestShowing or open a waiting build.
			if (ScrollQuestTransform.localPosition.y > -0.225f) {
				ScrollQuestTransform.localPosition = new Vector3 (ScrollQuestTransform.localPosition.x, ScrollQuestTransform.localPosition.y - 0.01f, ScrollQuestTransform.localPosition.z);
			}
			if (!QuestAnimation.IsPlaying ("ScrollQuestClose")) {
				QuestScrollClosing = false;
				QuestActive = false;
				QuestObj.SetActive (false);
				CameraQuestObj.SetActive (false);
			}
		}
	}

	// Build Item clicked
	public void BuildItemClicked()
	{	
		// Starts building slot BuildItemNo. It does not check the XP cost itself, so callers must
		// do that, as QuestBuildNow does.
		AudioSource.PlayClipAtPoint (BuildWorkClip, BuildTransform [BuildItemNo].transform.position);

		TmpString = "Quest_Date_Time_" + BuildItemNo.ToString ();
		// The start time is saved as yyyyMMddHHmmss, the same format FixedUpdate parses.
		PlayerPrefs.SetString (TmpString, DateTime.Now.ToString ("yyyyMMddHHmmss"));

		Quest_Total_Seconds [BuildItemNo] = Quest_Build_Time_Int [BuildItemNo];
		BuldProgressTimeLabel.text = Quest_Build_Time_Str [BuildItemNo];

		Quest_Build_In_Porgress [BuildItemNo] = true;
		NewString = "Quest_Build_In_Porgress" + BuildItemNo.ToString ();
		// Saved as 5 because Restart treats values of 5 or more as set.
		PlayerPrefs.SetInt (NewString, 5);

		BuldClockObj.SetActive (false);
		BuldTimeObj.SetActive (false);
		BuldCostObj.SetActive (false);
		BuldNowObj.SetActive (false);
		BuldSungaObj.SetActive (false);
		BuldProgressClockObj.SetActive (true);
		BuldProgressTimeObj.SetActive (true);


		// The cost goes to AwardMinusCalc, and AwayTweenerBegin is called straight after.
		OurDinoMainLoop.AwardMinusCalc += Quest_Build_Cost_Int[BuildItemNo]; 
		OurDinoMainLoop.AwayTweenerBegin ();

	}

	// Build Item clicked
	public void QuestBuildNow()
	{	
		// Builds only if the slot is idle and the saved XP total in "XPBarNoAmount" covers the
		// slot's cost.
		if (!Quest_Build_In_Porgress [BuildItemNo]) {
			XPBarNo = PlayerPrefs.GetInt ("XPBarNoAmount");
			if (XPBarNo >= Quest_Build_Cost_Int [BuildItemNo]) {					
				BuildItemClicked ();
			}
		}
	}

	/// <summary>
	/// Opens the scroll for slot BuildItemNo. It only starts the rise, and Update shows the
	/// contents once the animation ends.
	/// </summary>
	public void QuestBuildOpen()
	{		
		QuestScrollOpening = true;
		CameraQuestObj.SetActive (true);
		if (Quest_Name_Big [BuildItemNo]) {
			BuildNameBigObj.SetActive (true);
		} else {
			BuildNameSmallObj.SetActive (true);
		}
		QuestObj.SetActive (true);
		AnimalQuestObj.SetActive (false);
		QuestTouchObj.SetActive (false);

		// Position scroll
		ScrollQuestTransform.localPosition = new Vector3 (ScrollQuestTransform.localPosition.x, -0.225f, ScrollQuestTransform.localPosition.z);
		// An in-progress slot plays the work sound. An idle slot plays the fanfare.
		QuestAnimation.Play ("ScrollQuestOpen");

		if (Quest_Build_In_Porgress [BuildItemNo]) {
			AudioSource.PlayClipAtPoint (BuildWorkClip, BuildTransform [BuildItemNo].transform.position);
		} else {
			ScrollFanFareSound.Play ();
		}
	}

	/// <summary>
	/// Starts the build scroll close. QuestScrollClosingUpdate finishes it.
	/// </summary>
	public void QuestBuildClose()
	{
		// Set flag
		QuestScrollClosing = true;
		// close scroll
		QuestAnimation.Play ("ScrollQuestClose");
		AnimalQuestObj.SetActive (false);
		QuestTouchObj.SetActive (false);
		BuildObj.SetActive (false);
		BuildNameBigObj.SetActive (false);
		BuildNameSmallObj.SetActive (false);

		ScrollSound.Play ();
	}

	/// <summary>
	/// Resets the TV auto-close counter and starts the animal scroll rise from the bottom position.
	/// Update finishes the open.
	/// </summary>
	public void QuestOpen()
	{
		QuestOpenCountNo = 0;

		// Set flag
		QuestOpening = true;
		CameraQuestObj.SetActive (true);
		QuestObj.SetActive (true);
		BuildObj.SetActive (false);
		BuildNameBigObj.SetActive (false);
		BuildNameSmallObj.SetActive (false);


		// Position scroll
		ScrollQuestTransform.localPosition = new Vector3 (ScrollQuestTransform.localPosition.x, -0.225f, ScrollQuestTransform.localPosition.z);
		QuestAnimation.Play ("ScrollQuestOpen");

		ScrollFanFareSound.Play ();
	}

	/// <summary>
	/// Starts the animal scroll close. QuestClosingUpdate finishes it.
	/// </summary>
	public void QuestClose()
	{
		// Set flag
		QuestClosing = true;
		// close scroll
		QuestAnimation.Play ("ScrollQuestClose");
		AnimalQuestObj.SetActive (false);
		QuestTouchObj.SetActive (false);
		BuildObj.SetActive (false);
		BuildNameBigObj.SetActive (false);
		BuildNameSmallObj.SetActive (false);

		ScrollSound.Play ();
	}
	   	
	// Quest Check
	public void QuestCheck	()
	{
		// Counts a kill only if it matches the current target animal and the quest is not already
		// done.
		if (AnimalKilledNo == AnimalQuestNo) {
			if (!AnimalQuestDone) {
				AnimalQuestCurrentKillNo++;
				if (AnimalQuestCurrentKillNo >= AnimalQuestKillNo) {
					if (OurDinoMainLoop.IosVersion || OurDinoMainLoop.AndroidVersion) {
						if (!OurDinoMainLoop.TVVersion) {
							// Range(0,3) gives 0, 1 or 2, so the bonus offer appears on about one
							// completion in three, and only on iOS or Android outside the TV
							// version.
							rndIntNo = UnityEngine.Random.Range (0, 3);
							if (rndIntNo == 1) {
								BonusRewardAmount = UnityEngine.Random.Range (25, 41);
								BonusRewardLabel.text = "XP " + BonusRewardAmount.ToString ("f0");

								FacebookDecideObj.SetActive (true);
								FacebookWaitObj.SetActive (false);
								FacebookBonusObj.SetActive (true);
								AllXpGUIObj.SetActive (false);
							}
						}
					}
				
					// The completed scroll switches to a "find" title. A language number outside 0
					// to 8 leaves the title unchanged.
					AnimalQuestDone = true;

					// Language
					int TmpLanguage = PlayerPrefs.GetInt ("LanguageNo");

					///////////////English/////////////////
					if (TmpLanguage == 0) {		
						AnimalQuestTitleLabel.text = "Quest : Find";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////Chinese/////////////////
					if (TmpLanguage == 1) {
						AnimalQuestTitleLabel.text = "靶子 : 定位";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////Japanese/////////////////
					if (TmpLanguage == 2) {
						AnimalQuestTitleLabel.text = "クエスト : 検索";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////Portuguese/////////////////
					if (TmpLanguage == 3) {
						AnimalQuestTitleLabel.text = "Busca : Encontrar";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////French/////////////////
					if (TmpLanguage == 4) {
						AnimalQuestTitleLabel.text = "Quête : Trouver";
						AnimalNameLabel.text = "Nouvelle Quête Scroll";
					}
					///////////////German/////////////////
					if (TmpLanguage == 5) {
						AnimalQuestTitleLabel.text = "Suche : Finden";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////Italian/////////////////
					if (TmpLanguage == 6) {
						AnimalQuestTitleLabel.text = "Bersaglio : Trova";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////Spanish/////////////////
					if (TmpLanguage == 7) {
						AnimalQuestTitleLabel.text = "Búsqueda : Encontrar";
						AnimalNameLabel.text = "New Quest Scroll";
					}
					///////////////Russian/////////////////
					if (TmpLanguage == 8) {
						AnimalQuestTitleLabel.text = "искомый предмет: найти";
						AnimalNameLabel.text = "New Quest Scroll";
					}

					// The award is paid before AnimalQuestAwardAmount is overwritten with 2 for
					// the label below.
					OurDinoMainLoop.AwardCalc += AnimalQuestAwardAmount;
					OurDinoMainLoop.ShotSomething ();
				
					AnimalQuestAwardAmount = 2;
					AnimalQuestRewardLabel.text = AnimalQuestAwardAmount.ToString ("f0") + " XP";

					// Ranger now has new scrolls
					OurAIHumanCharacterController.QuestNewScrolls ();

				} else {
					// For a partial kill the name label shows progress, for example "2/4 "
					// followed by the animal name.
					AnimalNameLabel.text = AnimalQuestCurrentKillNo.ToString ("f0") + "/" + AnimalQuestKillNo.ToString ("f0") + " " + Animal_Quest_Name_Str [AnimalQuestNo];
				}

				// Opens the scroll if it is closed. If it is already open, it only plays the
				// fanfare.
				if (!AnimalQuestShowing) {
					QuestOpen ();
				} else {
					ScrollFanFareSound.Play ();
				}
			} // AnimalQuest Not Done
		} // Ok
	} // Quest Check
		

	// Funtion NewQuest BEGIN	
	public void NewQuest	()
	{
		// Quest
		AnimalQuestDone = false;

		// Range(1,36) gives 1 to 35, so index 0 and indices above 35 are never chosen.
		rndIntNo = UnityEngine.Random.Range (1,36);

		TmpLoopCount = 0;
		// Picks again until it finds an enabled animal. After 300 extra tries it stops and keeps
		// the last pick.
		while (AnimalQuestOn[rndIntNo] == false) {
			rndIntNo = UnityEngine.Random.Range (1,36);
			TmpLoopCount = TmpLoopCount + 1;
			if (TmpLoopCount > 300) {
				break;
			}
		}
		AnimalQuestNo = rndIntNo;

		// Range(1,6) gives a kill count of 1 to 5, which also selects the award range.
		rndIntNo = UnityEngine.Random.Range (1,6);
		AnimalQuestKillNo = rndIntNo;
		AnimalQuestCurrentKillNo = 0;

		// The maximum is exclusive. With min 10 and max 15, for example, the award is 10 to 14.
		AnimalQuestAwardAmount = UnityEngine.Random.Range (AnimalQuestAwardMin [rndIntNo], AnimalQuestAwardMAx [rndIntNo]);

		AnimalQuestRewardLabel.text = AnimalQuestAwardAmount.ToString ("f0") + " XP";
		AnimalNameLabel.text = "0/" + AnimalQuestKillNo.ToString ("f0") + " " + Animal_Quest_Name_Str [AnimalQuestNo];

		// Language
		int TmpLanguage = PlayerPrefs.GetInt ("LanguageNo");

		///////////////English/////////////////
		if (TmpLanguage == 0) {
			AnimalQuestTitleLabel.text = "Quest : Kill";
		}
		///////////////Chinese/////////////////
		if (TmpLanguage == 1) {
			AnimalQuestTitleLabel.text = "靶子 : 杀";
		}
		///////////////Japanese/////////////////
		if (TmpLanguage == 2) {
			AnimalQuestTitleLabel.text = "クエスト : 殺します";
		}
		///////////////Portuguese/////////////////
		if (TmpLanguage == 3) {
			AnimalQuestTitleLabel.text = "Busca : Matar";
		}
		///////////////French/////////////////
		if (TmpLanguage == 4) {
			AnimalQuestTitleLabel.text = "Quête : Tuer";
		}
		///////////////German/////////////////
		if (TmpLanguage == 5) {
			AnimalQuestTitleLabel.text = "Suche : Töten";
		}
		///////////////Italian/////////////////
		if (TmpLanguage == 6) {
			AnimalQuestTitleLabel.text = "Bersaglio Uccidere";
		}
		///////////////Spanish/////////////////
		if (TmpLanguage == 7) {
			AnimalQuestTitleLabel.text = "Búsqueda : Matar";
		}
		///////////////Russian/////////////////
		if (TmpLanguage == 8) {
			AnimalQuestTitleLabel.text = "искомый предмет: Убийство";
		}

		// Restart reloads all build slots before the new quest scroll opens.
		Restart	 ();	
		QuestOpen	 ();		
	}
		
	// Funtion Restart BEGIN	
	public void Restart	()
	{
		// Pauses both update loops while the slot arrays are rebuilt, until the flag is set again
		// at the end.
		QuestBuidBegin = false;
		// Counting starts at 1, and each built slot from 28 to 46 adds one.
		OurAIHumanCharacterController.HowManyBuilt = 1;

		for (iLoop = 0; iLoop < BuildMax; iLoop++) {
			
			if (BuildIBaughtPickAxe) {
				BuildChainObj [iLoop].SetActive (false);
			} else {
				BuildChainObj [iLoop].SetActive (true);
			}

			StoreString = "Quest_Build_In_Porgress" + iLoop.ToString ();
			TmpAm = PlayerPrefs.GetInt (StoreString);
			// Values of 5 or more count as set, matching the 5 written elsewhere. An in-progress
			// slot gets its duration back so FixedUpdate can time it.
			if (TmpAm >= 5) {
				Quest_Build_In_Porgress [iLoop] = true;
				Quest_Total_Seconds [iLoop] = Quest_Build_Time_Int [iLoop];
			} else {
				Quest_Build_In_Porgress [iLoop] = false;
			}


			RetreiveString = "Quest_Build_Built" + iLoop.ToString ();
			TmpAm2 = PlayerPrefs.GetInt (RetreiveString);
			// A built slot is neither in progress nor available, which keeps it out of both the
			// proximity scan and the timer.
			if (TmpAm2 >= 5) {
				Quest_Build_Built [iLoop] = true;
				Quest_Build_In_Porgress [iLoop] = false;
				Quest_Build_Available [iLoop] = false;

				// How Many Built
				if (iLoop >= 28 && iLoop <= 46) {
					OurAIHumanCharacterController.HowManyBuilt++;
				}
			} else {
				Quest_Build_Built [iLoop] = false;
			}

			if (Quest_Build_Built [iLoop]) {
				BuildItemOff [iLoop].SetActive (false);
				BuildItemOn [iLoop].SetActive (true);
				BuildIPickAxeObj [iLoop].SetActive (false);
			} else {
				// Only slots flagged in BuildItemIsOff turn their "off" object on. The "on" object
				// is null-checked, so slots may leave it unassigned.
				if (BuildItemIsOff [iLoop]) {
					BuildItemOff [iLoop].SetActive (true);
				}

				if (BuildItemOn [iLoop] != null) {
					BuildItemOn [iLoop].SetActive (false);
				}

				// The pickaxe marker shows on unbuilt slots that are available to build.
				if (Quest_Build_Available [iLoop]) {
					BuildIPickAxeObj [iLoop].SetActive (true);
				} else {
					BuildIPickAxeObj [iLoop].SetActive (false);
				}
			}
		} //for (iLoop = 0; iLoop < BuildMax; iLoop++) {

		BuildShopDescriptionObj.SetActive (false);
		BuildShopPickAxeObj.SetActive (false);

		QuestActive = false;
		QuestObj.SetActive (false);
		QuestNoneActive = true;
		BuildObj.SetActive (false);
		BuildNameBigObj.SetActive (false);
		BuildNameSmallObj.SetActive (false);
		QuestTouchObj.SetActive (false);
		QuestScrollOpening = false;
		QuestScrollClosing = false;

		// All slot state is loaded, so the update loops may run again.
		QuestBuidBegin = true;
		FacebookBonusObj.SetActive (false);
	}
}
