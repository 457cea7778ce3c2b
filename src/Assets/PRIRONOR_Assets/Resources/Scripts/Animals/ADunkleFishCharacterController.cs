/*
 * Runs one swimming creature's life cycle: it appears or disappears by its distance from the
 * ranger, drifts between spawn points on a NavMeshAgent, chases and leaps at the ranger in water,
 * dies from hits, gas, mines or blasts, then fades out and respawns. Start fixes the spawn index
 * range for the game mode, and Restart or Activate must run before Update can do anything, since
 * Update returns while AnimalOn is false. Update moves a state through the flags AnimalSwim,
 * AnimalAttack and AnimalJump, and then AnimalDying and AnimalDead, using AnimalFadeDead as the
 * alpha of the fade material. MainLoop and the human AI share their state through fields and
 * SendMessage.
 */
using UnityEngine;

// Animal 32 Dunkle Fishes

public class ADunkleFishCharacterController : MonoBehaviour
{
	// Set to Off on Editor Unless Loops Are Safe
	public bool						AnimalOn							= false;
	public GameObject				AnimalCodeObj;

	[Header("Snake")]
	public bool						Snake								= false;
	
	public bool						Plesiosaur							= false;
	
	[Header("Animal Codes")]
	public int						AnimalNo;

	/// <summary>
	/// Compared with the argument of MakePause, and in Update the values 321 to 325 write
	/// DunkleIsTooFar slots 0 to 4 while 400 writes PlesIsTooFar.
	/// </summary>
	public int						AnimalUniqueNo;

	/// <summary>
	/// Index into OurDinoMainLoop.AnimalsUnlocked, read by UpdateOn and Restart to decide whether
	/// AnimalOn is set.
	/// </summary>
	public int						AnimalShopNo;
	
	[Header("Game States")]
	public bool						OldSafari							= false;
	
	public bool						ShadowsOn							= false;

	public bool						AnimalPause							= false;

	public bool						GameBegin							= false;
	
	[Header("Animal Setup")]
	public bool						AnimalDying							= false;
	
	public bool						AnimalDead 							= false;
	
	public bool						AnimalAttack 						= false;
	
	public bool						AnimalSwim							= false;
	
	public bool						AnimalJump							= false;
	
	public GameObject				AnimalObj;
	
	public Transform				AnimalTransform;
	
	public Animation				AnimalAnimation;
	
	public GameObject				AnimalColObj;
	
	public Transform				AnimalColTrans;
	
	public float					AnimalInRangeDistance;
	
	public float					AnimalAttackDistance;

	public Rigidbody				AnimalRigidbody;
	
	/// <summary>
	/// Alpha written into AnimalFadeMaterial; it rises by 0.05 per Update while appearing (about 20
	/// frames from 0 to 1) and falls by 0.01 per Update after death (about 100 frames).
	/// </summary>
	public float					AnimalFadeDead						= 0.0f;
	
	public Material					AnimalMaterial;
	
	public Material					AnimalFadeMaterial;
	
	public Renderer					AnimalRenderer;
	
	public GameObject				AnimalShadowObj;
	
	public GameObject				AnimalShadowRealObj;
	
	[Header("Animal Spawn")]
	public int						SpawnMin							= 0;

	public int						SpawnMax							= 0;

	public int						SpawnNo 							= 0;
	
	public float					AnimalSpawnDistance;
	
	public float					AnimalSpawnHeight;
	
	public float					AnimalNavNearDistance;
	
	public float					AnimalTooFarDistance;

	public float					AnimalDistance;
	
	public float					AnimalKillDistance;
	
	public bool						AnimalDamagedHit					= false;
	
	public int						AnimalAttackDamage;
	
	public Transform				AnimalAttackTransform;
	
	public float 					AnimalSwimFastSpeed;
	
	public float					AnimalSwimSlowSpeed;
	
	public GameObject				WaterSplash;
	
	public Transform				SplashTransform;

	[Header("Globals")]
	public float					XpAddValue;
	
	public RaycastHit				WaterRayHitSomething;
	
	public RaycastHit				OurRayHit;
	
	public LayerMask				AnimalWaterMask;		
	
	/// <summary>
	/// Shared loop counter, reused by Start and by the mine check in Update, so its value carries
	/// no meaning between calls.
	/// </summary>
	public int						iLoop								= 0;

	public int						rndIntNo							= 0;
	
	public float					rndNo								= 0.0f;
	
	/// <summary>
	/// Counts rerolls in the spawn and destination searches; each search gives up after 16 rerolls
	/// and keeps its last pick.
	/// </summary>
	public int						InfiniteLoopCount					= 0;
	
	/// <summary>
	/// Frames spent on the current idle destination; IdleDest runs once it reaches IdleCountMax.
	/// </summary>
	public int						IdleCount							= 0;
	
	public int						IdleCountMax						= 0;
	
	public Transform				DinoAreaTransform;
	
	/// <summary>
	/// Frames spent beyond AnimalTooFarDistance; the respawn check runs only on every 120th such
	/// frame.
	/// </summary>
	public int						TooFarCount							= 0;
	
	public int						HealthBarNo							= 0;
	
	private Transform				Ranger;
	
	[Header("Ranger")]
	public float					RangerAttackDistance;

	public float					RangerAttackDistanceMin				= 20.0f;

	public float					RangerAttackDistanceMax				= 50.0f;
	
	public float					RangerDistance						= 0.0f;
	
	public float					RangerInAreaDistance				= 0.0f;
	
	public bool						RangerDead							= false;
	
	public bool						RangerReady							= false;
	
	private float					x									= 0.0f;
	
	private float					y 									= 0.0f;
	
	private float					z 									= 0.0f;

	/// <summary>
	/// Frame counter for the water raycast during a jump; the raycast runs when it reaches 3 and
	/// the counter then returns to 0.
	/// </summary>
	public int						WaterCheckCount						= 0;

	public int						AnimalWaterNo						= 0;
	
	public GameObject				RangerWaterSplash;

	[Header("Prox Mines")]
	public GameObject				MineExposion;
	
	/// <summary>
	/// Four mine slots indexed by mine number; TurnMineOn and TurnMineOff set ProxMineActive by the
	/// same index.
	/// </summary>
	public GameObject[]				ProxMineObj							= new GameObject[4];
	
	public int						ProxActiveNo						= 0;
	
	public bool[]					ProxMineActive						= new bool[4];
	
	public Transform[]				ProxMineTrans						= new Transform[4];

	[Header("Gas Canister")]
	public bool						GasCanisterOn						= false;
	
	public Transform				GasCanisterTrans;
	
	public float					GasHealth;
	
	public AudioSource				DieSound;
	
	public GameObject				HitParticles;
	
	private Vector3					NavDestination;
	
	// Outside Scripts
	[Header("Outside Scripts")]
	public MainLoop					OurDinoMainLoop						= null;
	
	public SceneController			OurSceneController					= null;

	/// <summary>
	/// Every spawn and wander point is picked from this array by Random.Range(SpawnMin, SpawnMax),
	/// so it must hold at least SpawnMax entries.
	/// </summary>
	public Transform[]				AnimalSpawnTransfom					= new Transform[30];
	
	/// <summary>
	/// Parallel to AnimalSpawnTransfom and read by SpawnNo in AnimalNavHeight to choose a deeper
	/// agent offset.
	/// </summary>
	public bool[]					SpawnInLake							= new bool[30];
	
	public bool[]					SpawnOldSafariInLake				= new bool[30];
	
	public AIHumanCharacterController	OurHumanAI						= null;
	
	public GunAimer					OurGunAimer							= null;
	
	public NavMeshAgent				AnimalNavMeshAgent					= null;
	
	public GameObject				AnimalsObj;
		
	/// <summary>
	/// Copied from the scene controller in Activate and used to choose between the two shadow
	/// objects.
	/// </summary>
	private bool					HighestVersion						= false;

	// VOID START==========================================================================
	void Start ()
	{
		// Plug Into Outside Scripts
		Ranger 							= OurSceneController.RangerTransform;
		
		// Either game flag puts the controller into OldSafari mode, which changes the spawn range
		// and the lake table used.
		if (OurDinoMainLoop.DinoSafariGame ||
			OurDinoMainLoop.Safari4x4Game)
		{
			OldSafari					= true;
		}

		// Clears SpawnInLake up to the SpawnMax in place before the range below is reassigned.
		if (OldSafari)
		{
			iLoop						= 0;
			
			while (iLoop < SpawnMax)
			{
				SpawnInLake[iLoop]	 	= false;								// Not Needed as Inspector Shows False
				
				iLoop++;
			}
			
			// Random.Range on ints excludes the upper bound, so OldSafari spawns use indices 40 to
			// 69.
			SpawnMin					= 40;
			
			SpawnMax					= 70;
		}

		// Runs after the OldSafari block, so for a Plesiosaur the range 0 to 22 always wins.
		if (Plesiosaur)
		{
			SpawnMin					= 0;
			
			SpawnMax					= 23;
		}
	}
	
	// OUR UPDATE ON ==============================================================================
	public void UpdateOn ()
	{
		// Only enables the controller; placing and showing the animal happens later in Activate
		// and Update.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn					= true;
		}
		else
		{
			AnimalsOff();
		}
		
		// A Plesiosaur is switched off in OldSafari mode even if it is unlocked, overriding the
		// branch above.
		if (OldSafari &&
			Plesiosaur)
		{
			AnimalsOff();
		}
	}	
	
	// OUR ANIMALS OFF ==============================================================================
	public void AnimalsOff ()
	{
		AnimalOn						= false;
		
		// Hides the model object, but the controller object stays active, so Update still runs and
		// returns at once.
		AnimalObj.SetActive(false);
	}
	
	// OUR GAS CANISTER ON ========================================================================
	public void TurnGasOn ()
	{
		GasCanisterOn					= true;
	}
	
	// OUR GAS CANISTER OFF =======================================================================
	public void TurnGasOff ()
	{
		GasCanisterOn					= false;
	}
	
	// OUR MINE ON ACTIVATE BOOLS FROM HUMAN ======================================================
	public void TurnMineOn (int MineNo)
	{
		// MineNo must be 0 to 3, the size of the mine arrays.
		ProxMineActive[MineNo]			= true;
	}

	// OUR MINE OFF ACTIVATE BOOLS FROM HUMAN =====================================================
	public void TurnMineOff (int MineNo)
	{
		ProxMineActive[MineNo]			= false;
	}
	
	// VOID UPDATE    ======================================================================>
	public void Update()
	{
		// While paused by MakePause, no distance, fade or AI work happens at all.
		if (!AnimalOn ||
			AnimalPause)
		{
			return;
		}

		// This distance decides visibility: inside AnimalInRangeDistance the model is shown,
		// outside it the model is hidden and the rest of Update is skipped.
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);

		// ANIMAL TURN ON, OFF, FADES
		if (RangerDistance < AnimalInRangeDistance)
		{	
			// Activation happens only on the frame the model changes from hidden to shown, so the
			// fade restarts from alpha 0 each time the ranger comes back in range.
			if (!AnimalObj.activeSelf)
			{
				AnimalColObj.SetActive(true);												// Rigidbody

				AnimalObj.SetActive(true);
				
				// The fade material is used with alpha 0 so the alive fade cycle below can raise
				// it to 1 and then swap back to AnimalMaterial.
				AnimalRenderer.material		 	= AnimalFadeMaterial;
				
				AnimalFadeDead					= 0.0f;
				
				Color tColor					= AnimalFadeMaterial.color;
				
				tColor.a						= AnimalFadeDead;
				
				AnimalFadeMaterial.color		= tColor;
				
				AnimalShadowRealObj.SetActive(false);
				
				AnimalShadowObj.SetActive(false);
				
				WaterSplash.SetActive(false);

				// Cross Swamp Xp Calculation
				if (AnimalUniqueNo == 321)
				{
					// AnimalUniqueNo matches at most one of these branches, so only this animal's
					// own MainLoop flag is cleared.
					OurDinoMainLoop.DunkleIsTooFar[0]  = false;
				}
				if (AnimalUniqueNo == 322)
				{
					OurDinoMainLoop.DunkleIsTooFar[1]  = false;
				}
				if (AnimalUniqueNo == 323)
				{
					OurDinoMainLoop.DunkleIsTooFar[2]  = false;
				}
				if (AnimalUniqueNo == 324)
				{
					OurDinoMainLoop.DunkleIsTooFar[3]  = false;
				}
				if (AnimalUniqueNo == 325)
				{
					OurDinoMainLoop.DunkleIsTooFar[4]  = false;
				}
				if (AnimalUniqueNo == 400)
				{
					OurDinoMainLoop.PlesIsTooFar	= false;
				}
			}
		}
		else
		{
			// Hiding also happens only once, on the frame the ranger leaves range; the agent is
			// stopped first so it does not keep its path while hidden.
			if (AnimalObj.activeSelf)
			{
				if (AnimalNavMeshAgent.enabled)
				{
					AnimalNavMeshAgent.Stop();
				}
				
				AnimalColObj.SetActive(false);
				
				AnimalObj.SetActive(false);

				AnimalShadowRealObj.SetActive(false);				
				
				AnimalShadowObj.SetActive(false);
				
				WaterSplash.SetActive(false);

				// Make Idle Variables
				IdleCount 				= 0;
				
				// A fresh idle limit is chosen so the animal picks a new wander target soon after
				// it becomes visible again.
				IdleCountMax 			= Random.Range(90, 600);				// Loop in 1.5 to 10 Seconds

				// Sound Calculation
				if (AnimalUniqueNo == 321)
				{
					// Same mapping as the activation block, now setting the flag to true while the
					// animal is out of range.
					OurDinoMainLoop.DunkleIsTooFar[0]  = true;
				}
				if (AnimalUniqueNo == 322)
				{
					OurDinoMainLoop.DunkleIsTooFar[1]  = true;
				}
				if (AnimalUniqueNo == 323)
				{
					OurDinoMainLoop.DunkleIsTooFar[2]  = true;
				}
				if (AnimalUniqueNo == 324)
				{
					OurDinoMainLoop.DunkleIsTooFar[3]  = true;
				}
				if (AnimalUniqueNo == 325)
				{
					OurDinoMainLoop.DunkleIsTooFar[4]  = true;
				}
				if (AnimalUniqueNo == 400)
				{
					OurDinoMainLoop.PlesIsTooFar	= true;
				}
			}
			
			// Runs on every out-of-range frame, whether or not the model was just hidden.
			if (RangerDistance > AnimalTooFarDistance)
			{
				TooFarCount++;
				if (TooFarCount == 120)
				{
					RangerInAreaDistance = Vector3.Distance(DinoAreaTransform.position, Ranger.position);
					
					// The respawn happens only while the ranger is within 253 units of
					// DinoAreaTransform; TooFarSpawn places the animal beyond
					// AnimalInRangeDistance, so it stays hidden until approached.
					if (RangerInAreaDistance < 253)
					{
						TooFarSpawn();
					}

					TooFarCount	= 0;
				}
			}
			return;
		}

		//Animal Alive and Fade In Complete
		if (!AnimalDead &&
			!AnimalDying &&
			AnimalFadeDead >= 1)
		{

			// The alive AI runs only after the fade-in reaches alpha 1, so a fading animal cannot
			// attack or be gassed.
			if (GasCanisterOn)
			{
				RangerDistance 	= Vector3.Distance (AnimalTransform.position, GasCanisterTrans.position);
				
				// RangerDistance is reused here to hold the distance to the canister; it is
				// recomputed from the ranger further down.
				if (RangerDistance < 5)
				{
					GasHealth	-= 2.5f;
				}
				
				// Starting from 100, losing 2.5 per frame inside 5 units kills the animal after 40
				// frames.
				if (GasHealth <= 0)
				{
					Die();
					return;
				}
			}
			
			// The loop starts at 1, so only mine slots 1 to 3 are checked here.
			iLoop 	= 1;
			
			while(iLoop < 4)
			{
				if (ProxMineActive[iLoop])
				{
					RangerDistance		= Vector3.Distance (AnimalTransform.position, ProxMineTrans[iLoop].position);
					
					if (RangerDistance < 6)
					{
						Instantiate (MineExposion,
					             ProxMineTrans[iLoop].position,
					             ProxMineTrans[iLoop].rotation);
						
						ProxMineObj[iLoop].SetActive(false);
						
						// Broadcasting TurnMineOff clears this slot on every receiver under
						// AnimalsObj, so other animals stop checking the spent mine.
						AnimalsObj.BroadcastMessage("TurnMineOff",
						                            iLoop,
						                            SendMessageOptions.DontRequireReceiver);
						
						OurHumanAI.ProxMineActive[iLoop] = false;
						
						Die();
						
						return;
					}
				}
				
				iLoop++;
			}
		
			RangerDistance = Vector3.Distance (AnimalTransform.position, Ranger.position);
			
			// Read each frame from the human AI; the attack and jump tests below depend on them.
			RangerDead = OurHumanAI.RangerDead;
			
			RangerReady = OurHumanAI.RangerReady;
		
			//  IDLE / ATTACK / JUMP AI
			// IDLE CYCLE ON WATER
			if (AnimalSwim)
			{
				// Idle wandering: every IdleCountMax frames a new spawn point becomes the agent's
				// destination.
				IdleCount++;
				
				if (IdleCount >= IdleCountMax)
				{
					IdleDest();
				}
				
				// ATTACK BEGIN ON WATER
				if (RangerDistance < RangerAttackDistance &&
					!RangerDead &&
					RangerReady &&
					RangerWaterSplash.activeSelf)
				{
					// An attack starts only inside the random RangerAttackDistance, with the
					// ranger alive and ready, and only while RangerWaterSplash is active.
					AnimalAttack					= true;
					
					AnimalSwim						= false;
					
					// The attack speed of 5.25 replaces the random idle speed chosen in IdleDest.
					AnimalNavMeshAgent.speed		= 5.25f;
				}
			}
			
			// ATTACK CYCLE ON WATER
			if (AnimalAttack)
			{
				// The destination is refreshed each frame, so the agent tracks the ranger as they
				// move.
				AnimalNavMeshAgent.destination  = Ranger.position;
				
				// JUMP BEGIN ON WATER
				if (RangerDistance < AnimalAttackDistance &&
					!AnimalJump &&
					!RangerDead)
				{
					// AnimalDamagedHit is cleared at the start of the jump so that each jump can
					// deal damage once.
					AnimalJump					= true;
					
					AnimalAnimation.CrossFade	("Jump");
					
					DieSound.Play();
										
					AnimalDamagedHit			= false;
				}

				// REMOVE IF ON LAND AI
				if (!RangerWaterSplash.activeSelf)
				{
					// As soon as RangerWaterSplash is inactive, the attack is dropped and the
					// animal goes back to idle wandering with a new destination.
					AnimalAttack				= false;
					
					AnimalSwim					= true;
					
					AnimalAnimation.CrossFade 	("Swim");
					
					IdleDest();
				}
			}
			
			// JUMP CYCLE
			if (AnimalJump)
			{
				// During the jump the agent heads for AnimalAttackTransform rather than the
				// ranger.
				AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
				
				// JUMP END
				if (!AnimalAnimation.IsPlaying("Jump"))
				{
					// When the Jump clip ends, the animal goes back to the attack state, so it can
					// jump again while the ranger stays inside AnimalAttackDistance.
					AnimalJump					= false;
					
					AnimalAttack				= true;
					
					AnimalAnimation.CrossFade ("Swim");
				}
				
				// JUMP & ATTACK AI
				if (RangerDistance < AnimalKillDistance &&
					RangerReady &&
					!RangerDead)
				{
					// HealthMinus is sent only on the first frame inside AnimalKillDistance per
					// jump; the flag then blocks repeats until the next jump starts.
					if (!AnimalDamagedHit)
					{
						OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);
					}
					
					AnimalDamagedHit		= true;
				}
				
				// WATER SPLASH SETUP
				WaterCheckCount++;
				
				// Raycasts at most every third jump frame, down 10 units on AnimalWaterMask, to
				// place or hide the splash.
				if (WaterCheckCount >= 3)
				{
					WaterCheckCount = 0;
					
					if (Physics.Raycast (AnimalTransform.position,
					     		        -Vector3.up,
					            		out WaterRayHitSomething,
					            		10.0f,
					            		AnimalWaterMask))
					{
						if (WaterRayHitSomething.collider.tag == "Water")
						{
							if (!WaterSplash.activeSelf)
							{
								WaterSplash.SetActive(true);
							}
							
							// Puts the splash 0.03 above the hit surface: an animal at y 5 with a
							// hit distance of 1.2 puts the splash at y 3.83, keeping its x and z.
							SplashTransform.position = new Vector3(SplashTransform.position.x,
							                                       AnimalTransform.position.y - WaterRayHitSomething.distance + 0.03f,
							                                       SplashTransform.position.z);
						}
						else if (WaterSplash.activeSelf)
						{
							WaterSplash.SetActive(false);
						}
					}
				}
			}
		}
		
		// ANIMAL DEATH
		if (!AnimalDead &&
			AnimalDying &&
		    !AnimalAnimation.IsPlaying("Die"))
		{
			// Runs once, on the first frame after the Die clip stops; setting AnimalDead at once
			// keeps this block from repeating.
			OurDinoMainLoop.SendMessage("StatsSetUp",
			            AnimalNo);
			
			AnimalDead					= true;
			
			AnimalDying					= false;
			
			AnimalShadowObj.SetActive(false);
			
			AnimalShadowRealObj.SetActive(false);
				
			// Swaps to the fade material at full alpha so the dead fade below can lower it to 0.
			AnimalRenderer.material		= AnimalFadeMaterial;
			
			AnimalFadeDead				= 1.0f;
			
			Color tColor					= AnimalFadeMaterial.color;
			
			tColor.a						= AnimalFadeDead;
			
			AnimalFadeMaterial.color		= tColor;
		}
		
		// ANIMAL DEAD FADE AND ACTIVATE
		if (AnimalDead &&
			AnimalRenderer.enabled)
		{
			// The dead fade runs only while AnimalRenderer is enabled; at 0.01 per frame, alpha 1
			// reaches 0 in about 100 frames.
			if (AnimalFadeDead > 0)
			{
				AnimalFadeDead			-= 0.01f;
			}

			Color tColor					= AnimalFadeMaterial.color;
			
			tColor.a						= AnimalFadeDead;
			
			AnimalFadeMaterial.color		= tColor;
			
			// When the fade ends, Activate respawns the animal at once, with GameBegin false so
			// TooFarSpawn is used.
			if(AnimalFadeMaterial.color.a <= 0)
			{
				Activate();
			}
		}

		// ANIMAL ALIVE FADE CYCLE
		if (!AnimalDead &&
			!AnimalDying &&
			AnimalFadeDead < 1)
		{

			// The alive fade raises alpha by 0.05 per frame until the test below sees 1 or more.
			if (AnimalFadeDead < 1)
			{
				AnimalFadeDead		+= 0.05f;
			}

			Color tColor					= AnimalFadeMaterial.color;
			
			tColor.a						= AnimalFadeDead;
			
			AnimalFadeMaterial.color		= tColor;
			
			// At full alpha the opaque material comes back, and shadows turn on only if ShadowsOn
			// is set, choosing the real shadow object when HighestVersion is true.
			if(AnimalFadeMaterial.color.a >= 1)
			{				
				AnimalRenderer.material			= AnimalMaterial;
				
				if (ShadowsOn)
				{
					if (HighestVersion)
					{
						AnimalShadowRealObj.SetActive(true);
					}
					else
					{
						AnimalShadowObj.SetActive(true);
					}
				}
			}
		}
	}
	
	// OUR EXPLOSION ====================================================================
	public void Explosion(Vector3 ExplodePosition)
	{
		// Reuses RangerDistance for the blast distance; any blast within 6 units kills a live,
		// enabled animal.
		RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
		
		if (RangerDistance < 6 && AnimalOn && !AnimalDead && !AnimalDying)
		{
			Die();
		}
	}

	// ANIMAL DIE PLAY ANIMATION / ADD XP -> PLAY LOUD DIE SOUND ========
	public void Die()
	{
		// Die only starts the death; the Update death block finishes it once the Die clip stops.
		AnimalAnimation.CrossFade("Die");
		
		DieSound.Play();
		
		AnimalSwim							= false;
		
		AnimalDying							= true;

		// The agent is disabled so the dying body stops moving; Activate enables it again on
		// respawn.
		if (AnimalNavMeshAgent.enabled)
		{
			AnimalNavMeshAgent.Stop();
			
			AnimalNavMeshAgent.enabled		= false;
		}
		
		// Keeps the Die clip running even when the renderer is off screen, so the Update death
		// check can see it finish.
		AnimalAnimation.cullingType			= AnimationCullingType.AlwaysAnimate;
		
		// XP is added on every call, so each shown caller checks AnimalDying first to avoid a
		// double award.
		OurDinoMainLoop.AwardCalc			+= XpAddValue;										// This is Added onto the awards calc
		
		OurDinoMainLoop.ShotSomething();
	}

	// ON ARROW =========================================================================
	public void OnArrow(Vector3 HitPoint)
	{
		if (!AnimalOn)
		{
			return;
		}

		// The hit counts only if the human AI's last ray hit this animal's own rigidbody and
		// MainLoop has not already recorded a bullet hit.
		if (!AnimalDead &&
			!AnimalDying &&
		    !OurDinoMainLoop.BulletHitSomething &&
		    OurHumanAI.RayHitSomething.rigidbody == AnimalRigidbody)
		{
			GameObject tParticle 		= Instantiate (HitParticles,
			                            HitPoint,
			                            OurHumanAI.RayHitSomething.transform.rotation) as GameObject;
			
			// The particle is parented to the collider transform so it moves with the animal.
			tParticle.transform.SetParent (AnimalColTrans.transform);
			
			Die();
		}
	}

	// ON FIRE ===========================================================================
	public void OnFire(Vector3 HitPoint)
	{
		if (!AnimalOn)
		{
			return;
		}
		
		// Same as OnArrow, but it reads the gun aimer's ray hit instead of the human AI's.
		if (!AnimalDead &&
			!AnimalDying &&
		    !OurDinoMainLoop.BulletHitSomething &&
		    OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
		{
			GameObject tParticle 		= Instantiate (HitParticles,
			                            HitPoint,
			                            OurGunAimer.RayHitSomething.transform.rotation) as GameObject;
			
			tParticle.transform.parent = AnimalColTrans.transform;
			
			Die();
		}
	}

	// ON RESTART ======================================================================================
	public void Restart()
	{
		// Unlike UpdateOn, this also re-enables AnimalCodeObj for an unlocked animal.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn						= true;

			AnimalCodeObj.SetActive(true);
		}
		else
		{
			AnimalsOff();
		}
		
		if (OldSafari &&
			Plesiosaur)
		{
			AnimalsOff();
		}
		
		// GameBegin makes the following Activate use NewSpawn, and Activate then clears it.
		GameBegin						= true;
		
		Activate();
	}

	// ON ACTIVATE ====================================================================================
	public void Activate()
	{
		// Resets a live animal's state and respawns it; for a disabled animal it only hides the
		// model.
		if (AnimalOn)
		{
			HighestVersion					= OurSceneController.HighestVersion;

			ShadowsOn						= OurSceneController.ShadowsOn;

			Ranger							= OurSceneController.RangerTransform;
		
			// The appear range follows the camera's far clip plus 10, so with a far plane of 500
			// the model shows inside 510 units.
			AnimalInRangeDistance			= OurDinoMainLoop.FarClipPlaneMax + 10;

			AnimalDying						= false;
			
			AnimalDead						= false;
			
			AnimalShadowObj.SetActive(false);
			
			AnimalShadowRealObj.SetActive(false);
		
			AnimalRigidbody.WakeUp();
		
			AnimalSwim						= true;
			
			AnimalJump						= false;
			
			AnimalAttack					= false;
			
			GasHealth						= 100;

			// Randomly Spawn Water And Do MinMax Distance
			if (GameBegin)
			{
				// NewSpawn keeps the animal beyond AnimalSpawnDistance, while TooFarSpawn keeps it
				// beyond the larger appear range.
				NewSpawn();
			}
			else
			{
				TooFarSpawn();
			}
			
			// The agent is enabled after the spawn move, since Die disabled it.
			AnimalNavMeshAgent.enabled 		= true;
			
			GameBegin						= false;
			
			// A jitter of up to 0.1 units on x and z keeps animals on the same spawn point from
			// overlapping exactly.
			Vector3 tpos					= AnimalTransform.position;
			
			tpos.x						   += Random.Range(-0.1f, 0.1f);
			
			tpos.z						   += Random.Range(-0.1f, 0.1f);
			
			AnimalTransform.position		= tpos;
			
			Vector3 teuler					= AnimalTransform.eulerAngles;
			
			// x holds the yaw and y the pitch; a random 0 to 360 is added to the yaw, and roll is
			// set to 0.
			x								= teuler.y;
			
			y								= teuler.x;
			
			x							   += Random.Range(0.0f, 360.0f);
			
			AnimalTransform.rotation		= Quaternion.Euler(y,x,0);
			
			// With the default bounds, each life draws an attack range between 20 and 50 units.
			RangerAttackDistance		    = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
			
			// Starting above 3 makes the raycast run on the first jump frame.
			WaterCheckCount					= 31 + AnimalWaterNo;					// Need So Not All Dunkles Render on wake up
			
			AnimalAnimation.CrossFade 		("Swim");
			
			AnimalAnimation.cullingType		= AnimationCullingType.BasedOnRenderers;
			
			WaterSplash.SetActive(false);
			
			// The model is hidden after the respawn so the Update in-range check shows it again
			// with a fresh fade-in.
			if (AnimalObj.activeSelf)
			{
				AnimalObj.SetActive(false);
				
				WaterSplash.SetActive(false);
			}
		}
		else
		{
			AnimalObj.SetActive(false);
		}
	}

	// VOIDS ==========================================================================================
	public void NewSpawn()
	{
		// A random pick is redrawn while it is closer to the ranger than AnimalSpawnDistance;
		// after 16 rerolls the last pick is kept even if it is too close.
		SpawnNo 							= Random.Range (SpawnMin, SpawnMax);
		
		AnimalTransform.position 			= AnimalSpawnTransfom[SpawnNo].position;
		
		InfiniteLoopCount 					= 0;
		
		// Ranger must already be set, as it is in Start and Activate, or this distance call has
		// nothing to measure.
		while (Vector3.Distance (Ranger.position,
		       					 AnimalTransform.position)
		       					 < AnimalSpawnDistance)
		{
			SpawnNo 						= Random.Range (SpawnMin, SpawnMax);
			
			AnimalTransform.position 		= AnimalSpawnTransfom[SpawnNo].position;
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}
		
		AnimalNavHeight();
	}	
	// VOIDS ==========================================================================================
	public void TooFarSpawn()
	{
		// Same search as NewSpawn, but the rule is AnimalInRangeDistance, so the animal spawns out
		// of the visible range.
		SpawnNo 							= Random.Range (SpawnMin, SpawnMax);
		
		AnimalTransform.position 			= AnimalSpawnTransfom[SpawnNo].position;
		
		InfiniteLoopCount 					= 0;
		
		while (Vector3.Distance (Ranger.position,
		       					 AnimalTransform.position)
		       					 < AnimalInRangeDistance)
		{
			SpawnNo 						= Random.Range (SpawnMin, SpawnMax);
			
			AnimalTransform.position 		= AnimalSpawnTransfom[SpawnNo].position;
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}

		AnimalNavHeight();
	}
	
	public void AnimalNavHeight ()
	{
		// Negative base offsets sink the agent model below the nav surface; a Plesiosaur keeps its
		// current offset unless it is also a Snake.
		if (!Plesiosaur)
		{
			if (OldSafari)
			{
				if (SpawnOldSafariInLake[SpawnNo])
				{
					// OldSafari reads SpawnOldSafariInLake by SpawnNo, and other modes read
					// SpawnInLake.
					AnimalNavMeshAgent.baseOffset = Random.Range (-0.29f, -0.31f);
				}
				else
				{
					AnimalNavMeshAgent.baseOffset = Random.Range (-0.1f, -0.2f);
				}
			}
			else if (SpawnInLake[SpawnNo])
			{
				AnimalNavMeshAgent.baseOffset 		= Random.Range (-0.15f, -0.25f);
			}
			else
			{
				AnimalNavMeshAgent.baseOffset 		= Random.Range (-0.1f, -0.2f);
			}
		}
		
		// Checked last, so a Snake's offset replaces any offset chosen above.
		if (Snake)
		{
			AnimalNavMeshAgent.baseOffset 			= Random.Range (0.0f, -0.1f);
		}
	}
	
	// NEW DEST MAKE ======================================================
	public void NewDest()
	{
		AnimalNavNearDistance						= Random.Range (0.0f, 10.0f);
		
		// Picks a spawn point at least 10 units away, with the same 16-reroll cap as the spawn
		// searches.
		NavDestination								= AnimalSpawnTransfom[Random.Range (SpawnMin,
		                                                    					    SpawnMax)].position;		
		InfiniteLoopCount 							= 0;

		while (Vector3.Distance (NavDestination,
		                         AnimalTransform.position)
		                         < 10)
		{
			NavDestination							= AnimalSpawnTransfom[Random.Range (SpawnMin,
			                                                    SpawnMax)].position;
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}
		
		// The agent is enabled before SetDestination because a disabled agent cannot take a path.
		AnimalNavMeshAgent.enabled					= true;
		
		AnimalNavMeshAgent.SetDestination(NavDestination);
		
		AnimalNavMeshAgent.Resume();
	}

	// IDLE DEST MAKE ======================================================
	public void IdleDest()
	{
		// Resets the idle timer and draws a new limit so the next wander starts 90 to 599 frames
		// later.
		IdleCount 									= 0;
		
		IdleCountMax 								= Random.Range(90, 600);							// Loop in 1.5 to 10 Seconds

		AnimalNavNearDistance						= Random.Range (0.0f, 10.0f);
		
		NavDestination								= AnimalSpawnTransfom[Random.Range (SpawnMin, SpawnMax)].position;		
		
		InfiniteLoopCount 							= 0;
		
		while (Vector3.Distance (NavDestination, AnimalTransform.position) < 10)
		{
			NavDestination							= AnimalSpawnTransfom[Random.Range (SpawnMin, SpawnMax)].position;
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}
		
		AnimalNavMeshAgent.enabled					= true;
		
		AnimalNavMeshAgent.SetDestination(NavDestination);
		
		// Each idle leg gets a random speed between the slow and fast swim speeds, replacing the
		// attack speed.
		AnimalNavMeshAgent.speed					= Random.Range (AnimalSwimSlowSpeed, AnimalSwimFastSpeed);
		
		AnimalNavMeshAgent.Resume();
	}	
	
	// ON PAUSE ==========================================================
	public void MakePause(int AnimalKillNo)
	{
		if (!AnimalOn)
		{
			return;
		}

		// Pauses every animal except the one whose AnimalUniqueNo equals AnimalKillNo, which keeps
		// running.
		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;
			
			// Pause Animation Speed
			foreach (AnimationState state in AnimalAnimation)
			{
				// Setting each state's speed to 0 freezes the clips, including any Die clip, until
				// UnPause.
				state.speed = 0.0f;
			}
			
			// Navv Mesh
			if (AnimalNavMeshAgent.enabled &&
				AnimalNavMeshAgent.hasPath)
			{
				// Stops the agent only when it has a path, and keeps the path so UnPause can
				// resume it.
				AnimalNavMeshAgent.Stop();
			}
		}
	}
	
	// ON UN PAUSE =========================================================
	public void UnPause() 
	{
		if (!AnimalOn)
		{
			return;
		}
	
		// Play Animation Speed
		foreach (AnimationState state in AnimalAnimation)
		{
			// Unlike MakePause, this runs for every enabled animal, so the excluded one is simply
			// set back to normal speed.
			state.speed = 1.0f;
		}
		
		if (AnimalNavMeshAgent.enabled &&
			AnimalNavMeshAgent.hasPath)
		{
			AnimalNavMeshAgent.Resume();
		}
		
		// Cleared last so that Update starts again only after the animation and agent are
		// restored.
		AnimalPause = false;
	}
}
