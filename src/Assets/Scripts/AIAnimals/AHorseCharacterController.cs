/*
 * Runs a rideable horse companion for the ranger. It shows the horse near the ranger and hides it
 * far away, lets it be whistled over by NavMeshAgent, mounts it when the ranger comes within 2
 * units, steers it from ETC or Rewired axes, and dismounts at a raycast-checked spot. Behaviour is
 * held in boolean flags (HorseIdle, HorseWalk, HorseMount, HorseRide, HorseDisMount, AnimalDying,
 * AnimalDead) that Update reads each frame and that MountHorse, DisMountHorse, Whistle, Die and
 * Activate set. Riding state is copied into the camera and human controllers. Death plays a clip,
 * fades the fade material to zero alpha, then Restart and Activate respawn the horse and fade it
 * back in.
 */
using UnityEngine;
using Rewired;

public class AHorseCharacterController : MonoBehaviour
{
	[Header("Horse")]
	public bool HorseOn = false;
	public bool MobileVersion = false;
	bool AssassinGame = false;
	bool IceAgeGame = false;
	Player player;
	public int playerId = 0;
	public bool AnimalPause = false;
	public GameObject SnowObj;
	public Transform SnowAreaTransform;
	public int AnimalNo;
	public int AnimalUniqueNo = 0;
	public int AnimalShopNo = 0;
	public GameObject HorseObj;
	public Transform HorseTrans;
	public GameObject HorseShadowRealObj;
	public GameObject HorseShadowObj;
	public Animation HorseAnimation;
	public Renderer HorseRenderer;
	public Rigidbody HorseRigidbody;
	public GameObject HorseColObj;
	public Material AnimalMaterial;
	public Material AnimalFadeMaterial;
	public bool AnimalDying= false;
	public bool AnimalDead = false;
	/// <summary>
	/// Alpha of AnimalFadeMaterial, from 0 to 1. Update's main block runs only once this has
	/// reached 1, so a horse that is still fading in is neither ridden nor steered toward the
	/// ranger.
	/// </summary>
	public float AnimalFadeDead = 0;
	public float HorseSpeed;
	public float HorseAssassinDistance;
	[Header("Horse")]
	public Transform HorseLookAt;
	public Transform HorseFaceAssassin;
	public Transform HorseAttackTransform;
	public float HorseCurrentFocus;
	public float HorseFocusAmount;
	public bool HorseMount;
	public bool HorseRide;
	public bool HorseDisMount;
	public bool HorsePat;
	public bool HorseRideIdle;
	public bool HorseWalk;
	public bool HorseRun;
	public bool HorseIdle;
	public bool HorseAttack;
	public bool HorseWhistled = false;
	public bool HorseMirrorStop= false;
	public float HorseDirX;
	public float HorseWalkSpeed;
	public float HorseRunSpeed;
	public Transform HorseForwardPosition;
	public Transform HorseStartTransform;
	public NavMeshAgent AnimalNavMeshAgent;
	public float AnimalDistance;
	public float RangerDistance;
	public float XpAddValue;
	public RaycastHit WaterRayHitSomething;
	public RaycastHit OurRayHit;
	public LayerMask TerrainLayerMask;
	public LayerMask DismountLayerMask;
	/// <summary>
	/// Loop index for the proximity mine check, which covers only indexes 1 to 3.
	/// </summary>
	public int iLoop;
	public int ScLoop;
	public int rndIntNo;
	public float rndNo;
	public float forwardValue;
	public float steerValue;
	public int HealthBarNo;
	//GameObjects
	public GameObject CompoundBowObj;
	public GameObject WhistleGUIObj;
	public GameObject GasCanisterObj;
	public GameObject GunAimTarget;
	public GameObject WeaponsGUIObj;
	public GameObject WalkButtonGUIObj;
	public GameObject JoystickRightGUIObj;
	public GameObject MuzzleFireObj;
	public GameObject RadarObj;
	public GameObject PauseAreaObj;
	//Counter
	[Header("Counter")]
	public GameObject EnterCounterObj;
	public Transform EnterCounterTrans;
	public Renderer EnterCounterRenderer;
	/// <summary>
	/// Indexed by EnterCounterNo, which starts at 4 after a dismount and counts down, so indexes 1
	/// to 4 are shown.
	/// </summary>
	public Texture[] SpinCountNosTexture = new Texture[6];
	public int EnterCounterNo;
	public int EnterCounterWait;
	public Transform CameraTransform;
	//Portal
	[Header("Mirror Portal")]
	public GameObject PortalMirrorObj;
	public Transform PortalMirrorTransform;
	//Human
	[Header("Human")]
	public GameObject HumanObj;
	public Transform HumanTransform;
	public Animation HumanAnimation;
	public GameObject HumanWaterSplash;
	//Human Sub
	[Header("Human Sub")]
	public GameObject HumanSubObj;
	public Transform HumanSubTransform;
	public Animation HumanSubAnimation;
	public GameObject HumanSubWaterSplash;
	public GameObject HumanSubRealShadowObj;
	public Transform HorseMountPosition;
	public Transform HumanExitPosition;
	public Transform HumanExitTestTransform;
	Transform Ranger;
	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop = null;
	public TVControlsGame TVControlsGame = null;
	public GunAimer OurGunAimer = null;
	public ShooterGameCamera OurShooterGameCamera = null;
	public SceneController OurSceneController = null;
	public AIHumanCharacterController OurAIHumanCharClr = null;
	public WeaponStateController OurWeaponStateController = null;
	public AnimalSFXController OurAnimalSFXController;
	public bool RangerDead = false;
	public bool RangerReady = false;
	public bool AssassinOutofJeep = false;
	public bool AssassinOnBike = false;
	public float distanceToGround;
	public Transform TmpTrans;
	public Quaternion GrdTilt;
	public float GrdSmooth = 0.2f;
	/// <summary>
	/// Per-mine count of consecutive riding frames spent within 6 units of that mine, for indexes 1
	/// to 3.
	/// </summary>
	public int[] ProxMineExplodeCount = new int[4];
	public AudioSource[] ProxMinesSound = new AudioSource[4];
	public int PrefAmount;
	float x = 0.0F;
	float y = 0.0F;
	float z = 0.0F;
	Vector3 angles;
	public float angleH;
	public float angleV = 0.0f;
	public int WaterCheckCount = 0;
	public GameObject WaterSplash;
	public Transform WaterSplashTransform;
	public GameObject MineExposion;
	public AudioSource WhistleSound;
	public GameObject AnimalsObj = null;//AnimalsObj : EmptyGameObject which all of animal objects combined in it. prepared for BroadcastMessage
	public GameObject SungaAwayTweenGUIObj;
		
	//restart gameover new game menu function
	public void UpdateOn()
	{
		// Unlike Restart, this does not call Activate, so position and flags are left as they are.
		if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			HorseOn = true;
		}
		else
		{
			AnimalsOff();
		}
	}
	public void AnimalsOff()
	{
		HorseOn = false;
		
		HorseObj.SetActive(false);
	}
	
	void Awake()
	{
		// These references are read once here, so OurSceneController and OurDinoMainLoop must
		// already be assigned in the inspector.
		Ranger = OurSceneController.RangerTransform;
		MobileVersion = OurSceneController.MobileVersion;
		player = ReInput.players.GetPlayer(playerId);
		AssassinGame = OurDinoMainLoop.AssassinGame;
		IceAgeGame = OurDinoMainLoop.IceAgeGame;
		// The same fixed pose is applied by Activate for these two game modes.
		if(OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
		{
			HorseTrans.position = new Vector3(136.653f, -1.568f, (-48.574f));
			HorseTrans.rotation = Quaternion.Euler(5.836923f, -177.5934f, 1.34206f);
		}
	}
	/// <summary>
	/// Runs after Update, so the rider is placed on the mount point after the horse has moved this
	/// frame. The human is lifted 1.5 units above the mount point.
	/// </summary>
	void LateUpdate()
	{
		if(AnimalPause)
		{
			return;
		}
		
		if(HorseRide)
		{
			HumanSubTransform.position = HorseMountPosition.position;
			HumanSubTransform.rotation = HorseMountPosition.rotation;
			HumanTransform.position = HumanSubTransform.position;
			HumanTransform.position = new Vector3(HumanTransform.position.x, (HumanTransform.position.y + 1.5f), HumanTransform.position.z);
		}
	}
	
	void Update()
	{
		// Update runs in phases: show or hide by distance, the re-entry counter and mounting,
		// finishing a dismount, riding, following, and the water check; death and fade handling
		// then run outside the main block.
		if(!HorseOn)
		{
			return;
		}
		
		RangerDead = OurAIHumanCharClr.RangerDead;
		// A dead ranger clears riding in all three controllers. The early return also skips the
		// death and fade handling further down.
		if(RangerDead)
		{
			HorseRide = false;
			OurShooterGameCamera.HorseRide = HorseRide;
			OurAIHumanCharClr.HorseRide = HorseRide;
			return;
		}
		
		if(HorseOn && !AnimalDead && !AnimalDying && AnimalFadeDead >= 1f)
		{
			RangerDistance = Vector3.Distance (HorseTrans.position, Ranger.position);
			// Within 80 units, or after a whistle, a hidden horse is reactivated with alpha 0.
			// Because AnimalFadeDead is then below 1, later frames skip this block and run the
			// fade-in at the bottom until the horse is opaque.
			if(RangerDistance < 80f || HorseWhistled)
			{
				if(!HorseObj.activeSelf)
				{
					if(AnimalNavMeshAgent.enabled)
					{
						AnimalNavMeshAgent.Resume();
					}
					HorseColObj.SetActive(true);
					HorseObj.SetActive(true);
					HorseRenderer.material = AnimalFadeMaterial;
					AnimalFadeDead = 0f;
					Color Transparent = AnimalFadeMaterial.color;
					Transparent.a = AnimalFadeDead;
					AnimalFadeMaterial.color = Transparent;
					HorseShadowRealObj.SetActive(false);
					HorseShadowObj.SetActive(false);
					WaterSplash.SetActive(false);
				}
			}
			else
			{
				if(HorseObj.activeSelf)
				{
					if(AnimalNavMeshAgent.enabled)
					{
						AnimalNavMeshAgent.Stop();
					}
					HorseColObj.SetActive(false);
					HorseObj.SetActive(false);
					HorseShadowRealObj.SetActive(false);
					HorseShadowObj.SetActive(false);
					WaterSplash.SetActive(false);
				}
				// While the horse is hidden far away, the whistle button is still offered if the
				// ranger is on foot, able to enter, and not in the tutorial or an item view.
				if(!EnterCounterObj.activeSelf)
				{
					if(!HorseRide && !HorseDisMount && !OurDinoMainLoop.Tutorial && !OurAIHumanCharClr.RangerInJeep && !OurAIHumanCharClr.BikeRide && OurAIHumanCharClr.RangerAbleToEnter )
					{
						if(!WhistleGUIObj.activeSelf && !OurAIHumanCharClr.ItemsView && !OurAIHumanCharClr.ItemStrapObj.activeSelf)
						{
							WhistleGUIObj.SetActive(true);
						}
					}
				}
				// This return also skips the death and fade handling, so a horse hidden by
				// distance does not fade.
				return;
			}
			
			if(RangerDistance > 25f)
			{
				if(OurSceneController.ShadowsOn)
				{
					HorseShadowRealObj.SetActive(false);
					HorseShadowObj.SetActive(true);
				}
			}
			else
			{
				if(OurSceneController.ShadowsOn)
				{
					HorseShadowRealObj.SetActive(false);
					HorseShadowObj.SetActive(true);
				}
			}
			
			// The billboard counter faces the camera. It steps down once every 31 frames: from 4
			// it shows textures 3, 2 and 1, then at 0 it hides, calls out and makes the horse
			// idle. That is about 124 frames before mounting is allowed again.
			if(EnterCounterObj.activeSelf)
			{
				EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
				EnterCounterWait++;
				if(EnterCounterWait > 30)
				{
					EnterCounterWait = 0;
					EnterCounterNo--;
					if(EnterCounterNo > 0)
					{
						EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
					}
					if(EnterCounterNo == 0)
					{
						EnterCounterObj.SetActive(false);
						OurAnimalSFXController.OnCallOut();
						HorseIdle = true;
					}
				}
			}
			// Mounting and the whistle button wait until the re-entry counter has finished.
			if(!EnterCounterObj.activeSelf)
			{
				if(!HorseRide && !HorseDisMount && !OurAIHumanCharClr.RangerInJeep && !OurAIHumanCharClr.BikeRide && OurAIHumanCharClr.RangerAbleToEnter )
				{
					if(!WhistleGUIObj.activeSelf && !OurAIHumanCharClr.ItemsView && !OurAIHumanCharClr.ItemStrapObj.activeSelf)
					{
						WhistleGUIObj.SetActive(true);
					}
					if(RangerDistance < 2f)
					{
						// In the assassin mode RangerDistance is overwritten with the distance to
						// the mirror, and the later checks in this frame read that value.
						if(AssassinGame)
						{
							//Ranger must be away from the mirror to mount
							RangerDistance = Vector3.Distance (PortalMirrorTransform.position, Ranger.position);
							if(RangerDistance > 5f)
							{
								MountHorse();
							}
						}
						else
						{
							MountHorse();
						}
					}
				}
			}
			
			if(HorseDisMount)
			{
				// For the first 1.1 seconds of the dismount clip, the rider stays pinned to the
				// saddle as in LateUpdate.
				if(HumanSubAnimation["HorseDisMount"].time < 1.1f)
				{
					HumanSubTransform.position = HorseMountPosition.position;
					HumanSubTransform.rotation = HorseMountPosition.rotation;
					HumanTransform.position = HumanSubTransform.position;
					HumanTransform.position = new Vector3(HumanTransform.position.x, (HumanTransform.position.y + 1.5f), HumanTransform.position.z);
				}
				
				// When the clip ends, the on-foot human takes over at HumanExitPosition, weapons
				// and the HUD are restored, and the re-entry counter starts.
				if(!HumanSubAnimation.IsPlaying("HorseDisMount"))
				{
					HorseDisMount = false;
					OurDinoMainLoop.FadeIn();
					HumanTransform.position = HumanExitPosition.position;
					angles = HumanTransform.eulerAngles;
					angleH = angles.y;
					angleV = 0f;
					HumanObj.SetActive(true);
					OurWeaponStateController.UnHolsterGun();
					OurShooterGameCamera.HorseRide = HorseRide;
					OurAIHumanCharClr.HorseRide = HorseRide;
					OurAIHumanCharClr.RangerAbleToEnter = true;
					OurAIHumanCharClr.UsePistol();
					OurAnimalSFXController.Horse = false;
					HumanSubObj.SetActive(false);
					EnterCounterObj.SetActive(true);
					// Starts the countdown described above; 4 must stay within
					// SpinCountNosTexture.
					EnterCounterNo = 4;
					EnterCounterWait = 0;
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
					EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
	
					if(!OurDinoMainLoop.GyroOn && !OurDinoMainLoop.TVVersion)
					{
						JoystickRightGUIObj.SetActive(true);
					}
					WeaponsGUIObj.SetActive(true);
					if(OurDinoMainLoop.TVVersion)
					{
						TVControlsGame.CompoundBowButtonActivate();
					} 
					GunAimTarget.SetActive(true);
					RadarObj.SetActive(true);
					PauseAreaObj.SetActive(true);
				}
			}
			
			//Ride Horse
			if(HorseRide)
			{
				// Checks mines 1 to 3 while riding. Within 6 units a mine beeps at pitch 2 and its
				// counter rises each frame; after more than 90 frames in range it explodes, every
				// animal and the human controller are told to turn it off, and the ranger and
				// horse both die. The return ends this frame. Moving out of range resets the pitch
				// and the counter.
				iLoop = 1;
				while(iLoop < 4)
				{
					if(OurAIHumanCharClr.ProxMineActive[iLoop])
					{
						RangerDistance = Vector3.Distance (HumanSubTransform.position, OurAIHumanCharClr.ProxMineTransform[iLoop].position);
						if(RangerDistance < 6f)
						{
							ProxMinesSound[iLoop].pitch = 2f;
							ProxMineExplodeCount[iLoop]++;
							if(ProxMineExplodeCount[iLoop] > 90)
							{
								Instantiate(MineExposion, OurAIHumanCharClr.ProxMineTransform[iLoop].position, OurAIHumanCharClr.ProxMineTransform[iLoop].rotation);
								AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
								OurAIHumanCharClr.TurnMineOff(iLoop);
								OurAIHumanCharClr.OnDie();
								AnimalDying = true;
								HorseAnimation.Play("HorseDie");
								OurAnimalSFXController.OnDie();
								SungaAwayTweenGUIObj.SetActive(true);
								
								HorseAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
								HorseColObj.SetActive(false);
								return;
							}
						}
						else
						{
							ProxMinesSound[iLoop].pitch = 1f;
							ProxMineExplodeCount[iLoop] = 0;
						}
					}
					iLoop++;
				}
				
				// ETC axes are read first; Rewired axes are used only when both ETC values are
				// exactly zero. Forward is clamped to the range -0.125 to 0.75, so reversing is
				// limited to a sixth of full forward input.
				steerValue = Mathf.Clamp( ETCInput.GetAxis("Horizontal"), -1, 1);
				forwardValue = Mathf.Clamp( ETCInput.GetAxis("Vertical"), -0.125f, 0.75f);
				if(steerValue == 0 && forwardValue == 0f)
				{
					steerValue = Mathf.Clamp( player.GetAxis("Horizontal"), -1, 1);
					forwardValue = Mathf.Clamp( player.GetAxis("Vertical"), -0.125f, 0.75f);
				}
				
				
				// This pause check only zeroes input; the rest of Update still runs while paused.
				if(AnimalPause)
				{
					forwardValue = 0f;
					steerValue = 0f;
				}
				
				//Mount Horse
				if(HorseMount)
				{
					GunAimTarget.SetActive(false);
					if(!HumanSubAnimation.IsPlaying("HorseMount"))
					{
						HorseMount = false;
						WalkButtonGUIObj.SetActive(true);
						RadarObj.SetActive(true);
						PauseAreaObj.SetActive(true);
						OurAnimalSFXController.Horse = true;
					}
				}
				else
				{
					if(player.GetButtonDown("A"))
					{
						DisMountHorse();
					}
				}
				
				// Steering: the attack point is moved sideways by twice the steer value in local
				// X, and the face point eases toward it by HorseCurrentFocus each frame. The
				// look-at yaw becomes the horse's heading, so full steer aims 2 units to the side
				// and the horse turns gradually.
				HorseAttackTransform.localPosition = new Vector3((steerValue * 2), HorseAttackTransform.localPosition.y, HorseAttackTransform.localPosition.z);
				HorseFaceAssassin.position = Vector3.Lerp(HorseFaceAssassin.position, HorseAttackTransform.position, HorseCurrentFocus);
				HorseLookAt.LookAt(HorseFaceAssassin);
				HorseDirX = HorseLookAt.eulerAngles.y;
				HorseTrans.rotation = Quaternion.Euler(0, HorseLookAt.eulerAngles.y, 0);
				
				if(forwardValue > 0)
				{
					OurAnimalSFXController.HorseVelocity = forwardValue;
					// Ground snapping and tilt run only while moving forward. The ray reaches down
					// 20 units onto TerrainLayerMask, and translating by hit distance minus 0.925
					// leaves the horse 0.925 above the ground. For example, a hit at 1.5 moves it
					// down 0.575, and a hit at 0.5 moves it up 0.425.
					if(Physics.Raycast(HorseTrans.position, -Vector3.up, out WaterRayHitSomething, 20f, TerrainLayerMask))
					{
						distanceToGround = WaterRayHitSomething.distance - 0.925f;
						HorseTrans.Translate(-Vector3.up * (distanceToGround));
						GrdTilt = Quaternion.FromToRotation(Vector3.up, WaterRayHitSomething.normal);
						TmpTrans.rotation = HorseTrans.rotation;
						HorseTrans.rotation = Quaternion.Euler(0f, HorseDirX, 0f);
						// Slerps from the previous rotation toward the heading tilted to the
						// ground normal, by deltaTime times GrdSmooth. With 0.2 at 60 fps that is
						// about 0.0033 per frame, so the slope tilt builds slowly.
						HorseTrans.rotation = Quaternion.Slerp(TmpTrans.rotation, GrdTilt * HorseTrans.rotation, (Time.deltaTime * GrdSmooth));
					}
					// Speed is forwardValue / 3 × 30 units per second, so full input of 0.75 gives
					// 7.5.
					HorseTrans.position = HorseTrans.position + HorseTrans.TransformDirection(Vector3.forward * forwardValue/3f * Time.deltaTime * 30f);
					if(!HorseMount)
					{
						HumanSubAnimation.Play("HorseRide");
						HorsePat = false;
						HorseRideIdle = false;
					}
				}
				else
				{
					if(forwardValue < 0)
					{
						// Reverse uses / 2, so the minimum input of -0.125 gives -1.875 units per
						// second.
						HorseTrans.position = HorseTrans.position + HorseTrans.TransformDirection(Vector3.forward * forwardValue/2 * Time.deltaTime * 30f); 
					}
					// The integer Range excludes 225, so each frame standing still has a 1 in 225
					// chance to start the pat animation.
					rndIntNo = Random.Range(0,225);
					if(rndIntNo == 50 && !HorsePat)
					{
						HumanSubAnimation.CrossFade("HorsePat");
						HorsePat = true;
						HorseRideIdle = false;
					}
					
					if(!HorseRideIdle && !HorsePat)
					{
						HumanSubAnimation.CrossFade("HorseRideIdle");
						HorseRideIdle = true;
					}
					if(HorsePat)
					{
						if(!HumanSubAnimation.IsPlaying("HorsePat"))
						{
							HorsePat = false;
							HorseRideIdle = true;
							HumanSubAnimation.CrossFade("HorseRideIdle");
						}
					}
				}
			}//Ride Horse
			
			// An idle horse 15 to 28 units from the ranger starts following at run speed. Its stop
			// distance is 12 near a jeep or bike and 4.25 on foot, and there is a 1 in 6 chance of
			// a call.
			if(HorseIdle && RangerDistance > 15f && RangerDistance < 28f)
			{
				HorseIdle = false;
				HorseWalk = true;
				HorseSpeed = HorseRunSpeed;
				AnimalNavMeshAgent.speed = HorseSpeed;
				AnimalNavMeshAgent.enabled = true;
				AnimalNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
				AnimalNavMeshAgent.autoRepath = true;
				AnimalNavMeshAgent.acceleration = 6f;
				if(OurAIHumanCharClr.RangerInJeep || OurAIHumanCharClr.BikeRide)
				{
					AnimalNavMeshAgent.stoppingDistance = 12f;
				}
				else
				{
					AnimalNavMeshAgent.stoppingDistance = 4.25f;
				}
				AnimalNavMeshAgent.updatePosition = true;
				AnimalNavMeshAgent.updateRotation = true;
				rndIntNo = Random.Range(0,6);
				if(rndIntNo == 3)
				{
					OurAnimalSFXController.OnCallOut();
				}
			}
			// The destination is refreshed every frame. A whistled horse keeps stopping distance 0
			// and never drops back to idle here; HorseWhistled is cleared only by MountHorse and
			// Activate. An unwhistled horse slows and goes idle within 10 units.
			if(HorseWalk)
			{
				AnimalNavMeshAgent.destination = Ranger.position;
				if(HorseWhistled)
				{
					AnimalNavMeshAgent.stoppingDistance = 0;
					if(AnimalNavMeshAgent.isPathStale)
					{
						AnimalNavMeshAgent.ResetPath();
					}
					
					if(RangerDistance < 15f)
					{
						rndIntNo = Random.Range(0,85);
						if(rndIntNo == 3)
						{
							OurAnimalSFXController.OnCallOut();
						}
					}
				}
				else if(RangerDistance < 10f)
				{
					HorseSpeed = HorseWalkSpeed;
					AnimalNavMeshAgent.speed = HorseSpeed;
	
					HorseIdle = true;
					HorseWalk = false;
					rndIntNo = Random.Range(0,6);
					if(rndIntNo == 3)
					{
						OurAnimalSFXController.OnCallOut();
					}
				}
			}
			
			if(!HorseRide)
			{
				// Within 8 units of the portal mirror, the agent stops writing the horse's
				// position. Moving farther than 8 restores it, and the flag makes each switch
				// happen once.
				if(AssassinGame)//Teleporter Control
				{
					RangerDistance = Vector3.Distance (PortalMirrorTransform.position, Ranger.position);
					if(RangerDistance < 8f)
					{
						if(!HorseMirrorStop)
						{
							AnimalNavMeshAgent.updatePosition = false;
							HorseMirrorStop = true;
						}
					}
					else
					{
						if(HorseMirrorStop)
						{
							AnimalNavMeshAgent.updatePosition = true;
							HorseMirrorStop = false;
						}
					}
				}
			}
			// The snow object is shown while the ranger is within 115 units of the snow area.
			if(AssassinGame || IceAgeGame)
			{
				AnimalDistance = Vector3.Distance (SnowAreaTransform.position, Ranger.position);
				if(AnimalDistance < 115f)
				{
					if(!SnowObj.activeSelf)
					{
						SnowObj.SetActive(true);
					}
				}
				else
				{
					SnowObj.SetActive(false);	
				}
			}
		
			// The water check runs every 18 frames, casting down 10 units against all layers. A
			// Water-tagged hit shows the splash just above the surface; a miss leaves the splash
			// as it was.
			WaterCheckCount++;
			if(WaterCheckCount >= 18)
			{
				WaterCheckCount = 0;
				if(Physics.Raycast(HorseTrans.position, Vector3.down, out WaterRayHitSomething, 10f))
				{
					if(WaterRayHitSomething.collider.tag == "Water")
					{
						if(!WaterSplash.activeSelf)
						{
							WaterSplash.SetActive(true);
						}
						WaterSplashTransform.position = new Vector3(WaterSplashTransform.position.x, (HorseTrans.position.y - WaterRayHitSomething.distance + 0.03f), WaterSplashTransform.position.z);
					}
					else
					{
						if(WaterSplash.activeSelf)
						{
							WaterSplash.SetActive(false);
						}
					}
				}
			}
		}
		
		//Die
		if(!AnimalDead && AnimalDying && !HorseAnimation.IsPlaying("HorseDie"))
		{
			AnimalDead = true;
			AnimalDying = false;
			
			HorseShadowObj.SetActive(false);
			HorseShadowRealObj.SetActive(false);
			HorseRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 1f;
			Color Transparent = AnimalFadeMaterial.color;
			Transparent.a = AnimalFadeDead;
			AnimalFadeMaterial.color = Transparent;
		}
		// The fade-out drops alpha by 0.02 per frame, about 50 frames from 1. At zero the horse
		// returns to locomotion and respawns through Restart. This needs HorseRenderer enabled.
		if(AnimalDead && HorseRenderer.enabled)
		{
			if(AnimalFadeDead > 0f)
			{
				AnimalFadeDead -= 0.02f;
			}
			Color Transparent = AnimalFadeMaterial.color;
			Transparent.a = AnimalFadeDead;
			AnimalFadeMaterial.color = Transparent;
			if(AnimalFadeMaterial.color.a <= 0f)
			{
				HorseAnimation.CrossFade("locomotion");
				Restart();
			}
		}
		// The fade-in raises alpha by 0.05 per frame, about 20 frames from 0. At 1 the opaque
		// material returns, and the real shadow is used on the highest quality setting, the simple
		// shadow otherwise.
		if(!AnimalDead && !AnimalDying && AnimalFadeDead < 1f )
		{
			if(WaterSplash.activeSelf)
			{
				WaterSplash.SetActive(false);
			}
			if(AnimalFadeDead < 1f)
			{
				AnimalFadeDead += 0.05f;
			}
			
			Color Transparent = AnimalFadeMaterial.color;
			Transparent.a = AnimalFadeDead;
			AnimalFadeMaterial.color = Transparent;
			
			if(AnimalFadeMaterial.color.a >= 1f)
			{
				HorseRenderer.material = AnimalMaterial;
				
				if(OurSceneController.ShadowsOn)
				{
					if(OurSceneController.HighestVersion)
					{
						HorseShadowRealObj.SetActive(true);
					}
					else
					{
						HorseShadowObj.SetActive(true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Every receiving animal except the one whose AnimalUniqueNo matches AnimalKillNo is paused.
	/// Animation speeds are set to zero, and the agent is stopped only if it has a path.
	/// </summary>
	public void MakePause(int AnimalKillNo)
	{
		if(!HorseOn)
		{
			return;
		}
		
		if(AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;
			
			foreach (AnimationState state in HorseAnimation) 
			{
				state.speed = 0f;
			}
			if(AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
			{
				AnimalNavMeshAgent.Stop();
			}
		}
	}
	/// <summary>
	/// Restores animation speed and resumes the agent. A whistled horse has Whistle called again,
	/// which replays the whistle sound and restarts following if it was idle.
	/// </summary>
	public void UnPause()
	{
		if(!HorseOn)
		{
			return;
		}
		
		foreach (AnimationState state in HorseAnimation) 
		{
			state.speed = 1f;
		}
		if(AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
		{
			AnimalNavMeshAgent.Resume();
		}
		
		if(HorseWhistled)
		{
			Whistle();
		}
		
		AnimalPause = false;
	}
	
	//whistle horse 
	public void Whistle()
	{
		HorseWhistled = true;
		WhistleSound.Play();
		if(!HorseObj.activeSelf)
		{
			if(AnimalNavMeshAgent.enabled)
			{
				AnimalNavMeshAgent.Resume();
			}
			HorseColObj.SetActive(true);
			HorseObj.SetActive(true);
			HorseRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0f;
		}
		if(HorseIdle)
		{
			HorseIdle = false;
			HorseWalk = true;
			HorseSpeed = HorseRunSpeed;
			AnimalNavMeshAgent.speed = HorseSpeed;
			AnimalNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
			AnimalNavMeshAgent.autoRepath = true;
			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.acceleration = 6f;
			AnimalNavMeshAgent.stoppingDistance = 0f;
			AnimalNavMeshAgent.SetDestination(Ranger.position);
			if(OurAIHumanCharClr.RangerInJeep || OurAIHumanCharClr.BikeRide)
			{
				AnimalNavMeshAgent.stoppingDistance = 12f;
			}
			else
			{
				AnimalNavMeshAgent.stoppingDistance = 4.25f;
			}
			AnimalNavMeshAgent.updatePosition = true;
			AnimalNavMeshAgent.updateRotation = true;
			rndIntNo = Random.Range(0,6);
			if(rndIntNo == 3)
			{
				OurAnimalSFXController.OnCallOut();
			}
		}
	}
	
	//Mount Horse
	public void MountHorse()
	{
		HorseMount = true;
		HorseWhistled = false;
		MuzzleFireObj.SetActive(false);
		RadarObj.SetActive(false);
		PauseAreaObj.SetActive(false);
		OurDinoMainLoop.FadeIn();
		OurAIHumanCharClr.CampFireButtonObj.SetActive(false);
		OurAIHumanCharClr.NightVisionOff();//Night and Day 
		if(PortalMirrorObj != null)
		{
			PortalMirrorObj.SetActive(false);
		}
		
		HorseRide = true;
		HorseIdle = false;
		HorseWalk = false;
		// Gives the exit position a y of 5 until DisMountHorse computes a real spot.
		HumanExitPosition.position = new Vector3(HumanExitPosition.position.x, 5f, HumanExitPosition.position.z);
		HorseRigidbody.WakeUp();
		HorseRigidbody.isKinematic = false;
		
		AnimalNavMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
		AnimalNavMeshAgent.autoRepath = false;
		AnimalNavMeshAgent.acceleration = 6f;
		AnimalNavMeshAgent.stoppingDistance = 0f;
		AnimalNavMeshAgent.updatePosition = false;
		AnimalNavMeshAgent.updateRotation = false;
		AnimalNavMeshAgent.enabled = false;
		
		WhistleGUIObj.SetActive(false);
		HorseMirrorStop = false;
		GunAimTarget.SetActive(false);
		HumanObj.SetActive(false);
		HumanSubObj.SetActive(true);
		GasCanisterObj.SetActive(false);
		HumanSubAnimation.Play("HorseMount");
		CompoundBowObj.SetActive(false);
		HumanSubRealShadowObj.SetActive(false);
		HumanSubTransform.position = HorseMountPosition.position;
		HumanSubTransform.rotation = HorseMountPosition.rotation;
		HumanTransform.position = HumanSubTransform.position;
		OurShooterGameCamera.HorseRide = HorseRide;
		OurAIHumanCharClr.HorseRide = HorseRide;
		OurAIHumanCharClr.ItemVeiwClose();
		OurAIHumanCharClr.RangerAbleToEnter = false;
		OurShooterGameCamera.SmoothFollowJeepHeight = 2f;
		OurShooterGameCamera.SmoothFollowJeepDistance = 7f;
		
		WeaponsGUIObj.SetActive(false);
		if(!OurDinoMainLoop.TVVersion)
		{
			TVControlsGame.TVGameScreen = false;
		}	
		JoystickRightGUIObj.SetActive(false);
	}
	//Get off horse
	public void DisMountHorse()
	{
		HumanExitTestTransform.position = HorseTrans.position;
		HumanExitTestTransform.position += HorseTrans.TransformDirection(Vector3.left * 1.6f);
		HumanExitTestTransform.position += HorseTrans.TransformDirection(-Vector3.forward * 0.2f);
		HumanExitPosition.position = new Vector3(HumanExitPosition.position.x, (HumanExitTestTransform.localPosition.y + 3f), HumanExitPosition.position.z);
		if(Physics.Raycast(HumanExitTestTransform.position, -Vector3.up, out OurRayHit, 25f, DismountLayerMask))
		{
			if(OurRayHit.collider.tag == "Wall")
			{
				return;
			}
			else if(OurRayHit.distance > 0.5f)
			{
				HumanExitPosition.position = HumanExitTestTransform.position;
				// The exit point is placed 0.2 above the ground. For example, a test point at y 3
				// with a hit at distance 2.5 gives y 0.7.
				HumanExitPosition.position = new Vector3(HumanExitPosition.position.x, (HumanExitTestTransform.position.y - OurRayHit.distance + 0.2f), HumanExitPosition.position.z);
			}
			else
			{
				return;
			}
		}
		else
		{
			return;
		}

		// Only a valid spot gets here. Update then plays out the dismount and hands control back
		// when the clip ends.
		HorseDisMount = true;
		HorseRide = false;
		RadarObj.SetActive(false);
		PauseAreaObj.SetActive(false);
		HorseRigidbody.isKinematic = true;
		HumanSubAnimation.CrossFade("HorseDisMount");
		HumanSubRealShadowObj.SetActive(true);
		HumanWaterSplash.SetActive(false);
		HumanSubWaterSplash.SetActive(false);
		WalkButtonGUIObj.SetActive(false);
	}
	
	/// <summary>
	/// Re-checks the unlock table, then respawns the horse through Activate.
	/// </summary>
	public void Restart()
	{
		if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			HorseOn = true;
		}
		else
		{
			AnimalsOff();
		}
		
		Activate();
	}
	/// <summary>
	/// Resets the flags to a fresh idle, unwhistled, unridden state and places the horse at its
	/// start pose. The agent is disabled while the transform is placed and enabled after. Alpha is
	/// left at 0 so Update fades the horse in.
	/// </summary>
	public void Activate()
	{
		if(HorseOn)
		{
			Ranger = OurSceneController.RangerTransform;
			MobileVersion = OurSceneController.MobileVersion;
			HorseDisMount = false;
			HorseRide = false;
			HorseIdle = true;
			HorseWalk = false;
			HorseWhistled = false;
			HorseRideIdle = false;
			
			AnimalDead = false;
			AnimalDying = false;
			HorseObj.SetActive(true);
			WhistleGUIObj.SetActive(true);
			
			AnimalNavMeshAgent.enabled = false;
			OurAnimalSFXController.Horse = false;
			if(OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
			{
				HorseTrans.position = new Vector3(136.653f, -1.568f, (-48.574f));
				HorseTrans.rotation = Quaternion.Euler(5.836923f, -177.5934f, 1.34206f);
			}
			else
			{
				HorseTrans.position = HorseStartTransform.position;
				HorseTrans.rotation = HorseStartTransform.rotation;
			}
			AnimalNavMeshAgent.enabled = true;
			HorseColObj.SetActive(true);

			OurShooterGameCamera.HorseRide = HorseRide;
			OurAIHumanCharClr.HorseRide = HorseRide;
			// Setting 18 makes the first Update run the water check at once.
			WaterCheckCount = 18;
			HumanWaterSplash.SetActive(false);
			HumanSubWaterSplash.SetActive(false);
			HorseRigidbody.isKinematic = true;
			HorseShadowObj.SetActive(false);
			HorseShadowRealObj.SetActive(false);
			HorseRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0f;
			Color Transparent = AnimalFadeMaterial.color;
			Transparent.a = AnimalFadeDead;
			AnimalFadeMaterial.color = Transparent;
		}
		else
		{
			HorseObj.SetActive(false);
		}
	}
	/// <summary>
	/// Kills only a visible, living, enabled horse within 6 units of the blast.
	/// </summary>
	public void Explosion(Vector3 ExplodePosition)
	{
		RangerDistance = Vector3.Distance (HorseTrans.position, ExplodePosition);
		if(RangerDistance < 6 && HorseOn && HorseObj.activeSelf && !AnimalDead && !AnimalDying)
		{
			Die();
		}
	}
	
	/// <summary>
	/// AlwaysAnimate keeps the death clip playing off screen; Update waits for that clip to stop
	/// before fading. The collider is turned off so the horse cannot be hit again.
	/// </summary>
	public void Die()
	{
		AnimalDying = true;
		HorseAnimation.Play("HorseDie");
		OurAnimalSFXController.OnDie();
		SungaAwayTweenGUIObj.SetActive(true);
		
		HorseAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		HorseColObj.SetActive(false);
	}
	
	/// <summary>
	/// Dies only when the gun aimer's current ray hit this horse's rigidbody and the main loop's
	/// BulletHitSomething is false.
	/// </summary>
	public void OnFire(Vector3 HitPoint)
	{
		if(!HorseOn)
		{
			return;
		}
		
		if(!OurDinoMainLoop.BulletHitSomething && !AnimalDead && !AnimalDying && OurGunAimer.RayHitSomething.rigidbody == HorseRigidbody)
		{
			Die();
		}
	}
}
