/*
 * Runs one canyon animal's whole life cycle on a NavMeshAgent. Activate fades it in at a random
 * spawn point and sends it running to a random Suvannah point. Each frame, Update then moves it
 * between run, idle and walk states, using its distance to the Ranger and random rolls, and kills
 * it on gas canister contact or a proximity mine. Shots arrive through OnArrow and OnFire and add
 * hits until Die is called. Awake must run before Activate, since it copies the scene references,
 * spawn tables and mine transforms that every later method reads.
 */
using UnityEngine;

/// <summary>
/// Outside scripts drive the state flags below through the public methods, and Update reads them
/// every frame.
/// </summary>
public class AICanyonCharacterController : MonoBehaviour
{
    //added this to Animal controllers myself
    //public bool to turn all on or off
    public bool AnimalOn = true;
    public bool GameBegin = true;

    //main game variables that adjust the animals
    public bool AnimalPause;
    public bool ShadowsOn;

    public int AnimalNo;
    public int AnimalUniqueNo;
    public int AnimalQuestNo;
    public int AnimalShopNo;

    public int AnimalWaterNo;
    public int AnimalTypeNo;

    //variables set by the main game loops
    //use these 2 to know which animals can spawn from areas

    public int SpawnMax;
    /// <summary>
    /// Awake fills the first SpawnMax entries, so SpawnMax must not exceed this length of 20; the
    /// same holds for SuvannahMax below.
    /// </summary>
    public Transform[] SpawnTransform = new Transform[20];

    public int SuvannahMax;
    public Transform[] SuvannahTransform = new Transform[20];

    [Header("Animal Sounds")]
    //sfx
    //to get the sfx loop and the call to run+die
    public AudioSource AnimalSound;

    //sound for running
    public AudioSource AnimalGallopSound;

    /// <summary>
    /// Awake assigns this twice, and the SceneController value wins; Activate refreshes it on every
    /// spawn.
    /// </summary>
    private Transform Ranger;
    /// <summary>
    /// Update also uses this as a scratch distance to the gas canister and the mines, then
    /// recomputes it for the Ranger before the state logic reads it.
    /// </summary>
    public float RangerDistance;
    public float RangerOverallSpeed;
    public bool RangerDead;
    public bool RangerReady;
    public float RangerAttackDistance;
    /// <summary>
    /// Bounds for RangerAttackDistance, which MakeRun and Activate each roll freshly.
    /// </summary>
    public float RangerAttackDistanceMin = 35f;
    public float RangerAttackDistanceMax = 50f;

    //micsync
    public bool SfxCanCallOut;
    public bool SfxCanRoar;
    [Header("Mines/Gas")]
    //mine stuff
    public GameObject HitParticles;

    public Vector3 HitLocation;
    public GameObject MineExposion;

    //gas canister stuff
    public bool GasCanisterOn;
    public Transform GasCanisterTrans;
    /// <summary>
    /// Activate resets this to 100, and Update removes 2.5 per frame in range, so 40 frames within
    /// 5 units of the canister kill the animal.
    /// </summary>
    public float GasHealth;
    [Header("Outside Scripts")]
    //outside scripts to access mainscripts
    public MainLoop OurDinoMainLoop;

    public Quest OurQuest;
    public SceneController OurSceneController;

    //to access human ai script to get their bones
    public AIHumanCharacterController OurHumanAI;

    public CharacterController OurHumanCharacterController;
    public GunAimer OurGunAimer;
    public WeaponStateController OurWeaponStateController;

    //nav mesh stuff
    public NavMeshAgent AnimalNavMeshAgent;

    public GameObject AnimalsObj;
    public GameControlScripts GameScript;
    /// <summary>
    /// Straight-line distance to NavDestination, not the remaining path length, so it can be small
    /// while the path still winds.
    /// </summary>
    public float DistRemanining;

    public int AnimalEndurance = 500;
    public int AnimalRecovery = 500;
    public int TooFarCount;
    public float AnimalTooFarDistance = 200f;
    public float AnimalOverallSpeed;
    public float AnimalMoveSpeed;
    public float AnimalWalkSpeed = 1f;
    public float AnimalRunSpeed = 5.2f;
    public float AnimaRecordSpeed;
    public float AnimaRecordAccel;
    public float AnimalSpawnDistance = 75f;
    public float AnimalInRangeDistance = 70f;
    public float AnimalAttackDistance = 6f;
    public float AnimalAttackMidSlow = 0.5f;//0.5
    public float AnimalAttackEndStop = 2.5f;
    public int AnimalRunAwayTime;
    public float AnimalKillDistance = 1.5f;
    public bool AnimalCanKill = true;
    public float AnimalNavNearDistance;
    /// <summary>
    /// Alpha of the fade material. It climbs from 0 after Activate, and Update's living logic only
    /// runs once it reaches 1. After death it falls back toward 0.
    /// </summary>
    public float AnimalFadeDead;
    //animal behavior status - animation states as well
    public bool AnimaCanyonRun;
    public bool AnimalIdle;
    public bool AnimalRun;
    public bool AnimalWalk;
    public bool AnimalStandIdle;
    public bool AnimalChaseRanger;
    public bool AnimalRunAwayRanger;
    public bool AnimalDying;
    public bool AnimalDead;
    public bool AnimalScaredOfRanger;
    //helper for running / dying
    public bool AnimalScaredOfRangerJeep;
    public bool AnimalCanRunDie;

    public int AnimalChaseTime;
    public int AnimalChaseTimeMax;
    public int AnimalCalmDownTime;
    public int AnimalCalmDownTimeMax;
    public int AnimalAttackCount;

    public Transform AnimalAttackTransform;

    public Animation AnimalAnimation;
    public Material AnimalMaterial;
    public Material AnimalFadeMaterial;
    public Renderer AnimalRenderer;
    public GameObject AnimalShadowObj;
    public GameObject AnimalShadowRealObj;

    public RaycastHit WaterRayHitSomething;
    public RaycastHit OurRayHit;

    public Collider AnimalCollider;
    public Transform AnimalColTrans;
    public GameObject AnimalColObj;

    public Rigidbody AnimalRigidbody;
    public GameObject AnimalCodeObj;
    public GameObject AnimalObj;
    public GameObject AnimalBodyObj;
    public Transform AnimalTransform;

    public GameObject AnimalWaterSplashStanding;

    public Transform AnimalSplashStandTransform;
    public float AnimalSpawnHeight;
    public float XpAddValue;
    public int AnimalAttackDamage;
    //animal hit var
    public float AnimalHitCount;
    /// <summary>
    /// A bullet adds 1 and a bow hit adds 0.75, so three bullets (3.0) or four arrows (3.0) reach
    /// this threshold and kill.
    /// </summary>
    public int AnimalHitCountDie = 3;
    public float NearMissDistance = 25f;
    //end arrow animal hit var

    public int WaterCheckCount = 0;

    Vector3 angles;
    private float x;
    private float y;
    private float z;

    private Vector3 NavDestination;
    private int rndIntNo;
    private int iLoop;

    //for speed sync with calcs
    public float RunSpeedNew;
    public float SpeedCalc;

    //added 06-17-16
    public bool[] ProxMineActive = new bool[4];

    public Transform[] ProxMineTrans = new Transform[4];

    //calls from environment scripts
    //reset of pogo - animals and the like

    public void CanyonOn(int AnimalOnNo)
    {
        // Turns on only when the shop slot AnimalShopNo is unlocked; otherwise the animal keeps
        // its current state.
        if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
        {
            AnimalOn = true;
            AnimalCodeObj.SetActive(true);
            Activate();
        }
    }

    /// <summary>
    /// Update returns at once while AnimalOn is false, so the animal stays frozen until Activate or
    /// CanyonOn.
    /// </summary>
    public void AnimalsOff()
    {
        AnimalOn = false;
        AnimalObj.SetActive((false));
    }

    public void CanyonOff()
    {
        AnimalOn = false;
        AnimalObj.SetActive((false));
    }

    public void TurnGasOn()
    {
        GasCanisterOn = true;
    }

    public void TurnGasOff()
    {
        GasCanisterOn = false;
    }

    public void TurnMineOn(int MineNo)
    {
        // MineNo must lie in 0 to 3, the array length.
        ProxMineActive[MineNo] = true;
    }

    public void TurnMineOff(int MineNo)
    {
        ProxMineActive[MineNo] = false;
    }

    public void Awake()
    {
        // Requires an object tagged AreaParts carrying GameControlScripts; the other scripts are
        // taken from it.
        GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();
        if (GameScript != null)
        {
            OurDinoMainLoop = GameScript.OurDinoMainLoop;
            OurQuest = GameScript.OurQuest;
            OurSceneController = GameScript.OurSceneController;
            OurHumanAI = GameScript.OurHumanAI;
            OurHumanCharacterController = GameScript.OurHumanCharacterController;
            OurGunAimer = GameScript.OurGunAimer;
            OurWeaponStateController = GameScript.OurWeaponStateController;
            Ranger = GameScript.RangerTransform;
        }
        // Runs even when GameScript is null, so in that case OurSceneController must already be
        // assigned.
        GasCanisterTrans = OurSceneController.GasCanisterTrans;
        AnimalsObj = OurSceneController.AnimalsObj;

        for (iLoop = 1; iLoop < 4; iLoop++)
        {
            ProxMineTrans[iLoop] = OurSceneController.ProxMineTrans[iLoop];
        }

        Ranger = OurSceneController.RangerTransform;

        // Ties the in-range distance to the main loop's far clip plane value.
        AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;


        //get the spawn table - spawn points and suvanaah points
        SpawnMax = OurSceneController.CanyonSpawnMax;
        for (iLoop = 0; iLoop < SpawnMax; iLoop++)
        {
            SpawnTransform[iLoop] = OurSceneController.CanyonSpawnTransform[iLoop];
        }
        SuvannahMax = OurSceneController.CanyonSvannahMax;
        for (iLoop = 0; iLoop < SuvannahMax; iLoop++)
        {
            SuvannahTransform[iLoop] = OurSceneController.CanyonSvannahTransform[iLoop];
        }
    }

    /// <summary>
    /// Per frame, in order: handle the living animal (hazards, then movement states), then finish a
    /// playing death, then fade out a corpse, then fade in a new spawn.
    /// </summary>
    public void Update()
    {
        //animal is off
        if (!AnimalOn || AnimalPause)
        {
            return;
        }
        //animal is not there right now
        if (!AnimalObj.activeSelf)
        {
            return;
        }



        //distance to player character
        RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
        DistRemanining = Vector3.Distance(AnimalTransform.position, NavDestination);
        // A newly spawned animal is immune to gas and mines and cannot change state until its
        // fade-in reaches full alpha.
        if (AnimalDead == false && AnimalDying == false && AnimalFadeDead >= 1f)
        {
            //hitting the gascanister
            if (GasCanisterOn)
            {
                RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanisterTrans.position);
                if (RangerDistance < 5)
                {
                    //keep track of death
                    GasHealth -= 2.5f;
                    // Gas near an idle animal startles it into fleeing.
                    if (AnimalIdle)
                    {
                        MakeRun();
                    }
                }
                // Returning here skips the rest of the frame, so the Die clip check starts on the
                // next frame.
                if (GasHealth <= 0)
                {
                    Die();
                    return;
                }
            }
            //mines here
            for (iLoop = 1; iLoop < 4; iLoop++)
            {
                if (ProxMineActive[iLoop])
                {
                    RangerDistance = Vector3.Distance(AnimalTransform.position, ProxMineTrans[iLoop].position);
                    if (RangerDistance < 6)
                    {
                        // The first active mine within 6 units explodes. The broadcast tells every
                        // receiver under AnimalsObj to drop that mine index, the human AI drops it
                        // too, and then this animal dies.
                        Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
                        AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
                        ProxMineActive[iLoop] = false;
                        OurHumanAI.TurnMineOff(iLoop);
                        Die();
                        return;
                    }
                }
            }
            //recalculate
            RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
            // Actual agent speed this frame, not the requested speed; the animation sync and stuck
            // checks use it.
            AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;

            //anim sync
            if (AnimaCanyonRun)
            {
                RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
                if (RunSpeedNew > 1f)
                {
                    RunSpeedNew = 1f;
                }
                this.AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;
                //random sound to play
                rndIntNo = Random.Range(0, 2000);
                if (rndIntNo == 200)
                {
                    AnimalSound.Play();
                }
                //random change of speed
                rndIntNo = Random.Range(0, 900);
                if (rndIntNo == 200)
                {
                    AnimalMoveSpeed = Random.Range(AnimalRunSpeed - 2f, AnimalRunSpeed);
                    AnimalNavMeshAgent.speed = AnimalMoveSpeed;
                    SpeedCalc = 1f / AnimalMoveSpeed;
                }

                //too close to the end
                if (DistRemanining < 2f || AnimalNavMeshAgent.isPathStale)
                {
                    AnimalIdle = true;
                    AnimaCanyonRun = false;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalGallopSound.Stop();
                    AnimalNavMeshAgent.Stop();
                }
                // Also ends the opening run when the animal has stopped dead within 50 units of
                // its target.
                if (DistRemanining < 50f && AnimalOverallSpeed == 0f)
                {
                    AnimalIdle = true;
                    AnimaCanyonRun = false;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalGallopSound.Stop();
                    AnimalNavMeshAgent.Stop();
                }
            }
            else if (AnimalIdle || AnimalWalk)
            {
                //only change if close
                if (RangerDistance < 20f)
                {
                    MakeRun();
                }
            }
            // An idle animal has about a 1 in 1500 chance per frame to wander off.
            if (AnimalIdle)
            {
                //random walk off
                rndIntNo = Random.Range(0, 1500);
                if (rndIntNo == 700)
                {
                    WalkOff();
                }
            }
            // SpeedCalc here comes from AnimalWalkSpeed, set in WalkOff.
            if (AnimalWalk)
            {
                RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
                if (RunSpeedNew > 1f)
                {
                    RunSpeedNew = 1f;
                }
                this.AnimalAnimation["Walk"].normalizedSpeed = RunSpeedNew;

                //random stop
                rndIntNo = Random.Range(0, 800);
                // About a 1 in 800 chance per frame, or arriving within 1.5 units, returns the
                // walker to idle.
                if (rndIntNo == 200 || DistRemanining < 1.5f)
                {
                    AnimalWalk = false;
                    AnimalIdle = true;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalNavMeshAgent.Stop();
                }
            }
            // Fleeing state set by MakeRun.
            if (AnimalRun)
            {
                //anim sync
                RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
                if (RunSpeedNew > 1f)
                {
                    RunSpeedNew = 1f;
                }
                this.AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;
                //random extended wait
                if (RangerDistance < 20f && DistRemanining <= 2f)
                {
                    NewDest();
                }
                //added - too far
                if (RangerDistance > 50f)
                {
                    AnimalRun = false;
                    AnimalIdle = true;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalNavMeshAgent.Stop();
                    AnimalGallopSound.Stop();
                }
            }
        }
        //death stuff
        if (AnimalDead == false && AnimalDying)
        {
            //animal is still playing the death anim
            if (!AnimalAnimation.IsPlaying("Die"))
            {
                // Passes AnimalTypeNo by message to StatsSetUp on the main loop.
                OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);
                AnimalDead = true;
                AnimalDying = false;
                AnimalShadowObj.SetActive(false);
                AnimalShadowRealObj.SetActive(false);

                //fade death - turn on lerp
                AnimalRenderer.material = AnimalFadeMaterial;
                AnimalFadeDead = 1f;
                Color AnimalAlpha = AnimalFadeMaterial.color;
                AnimalAlpha.a = AnimalFadeDead;
                AnimalFadeMaterial.color = AnimalAlpha;
            }
        }

        // Lowers alpha by 0.01 per frame, so a corpse fades over about 100 frames. StopRender
        // disables the renderer, which halts this block.
        if (AnimalDead && AnimalRenderer.enabled)
        {
            if (this.AnimalFadeDead > 0f)
            {
                AnimalFadeDead -= 0.01f;
            }

            Color AnimalAlpha = AnimalFadeMaterial.color;
            AnimalAlpha.a = AnimalFadeDead;
            AnimalFadeMaterial.color = AnimalAlpha;
        }

        // Raises alpha by 0.05 per frame, about 20 frames from 0. At full alpha the opaque
        // material is put back.
        if (AnimalDead == false && AnimalDying == false && AnimalFadeDead < 1f)
        {
            if (AnimalFadeDead < 1f)
            {
                AnimalFadeDead += 0.05f;
            }
            Color AnimalAlpha = AnimalFadeMaterial.color;
            AnimalAlpha.a = AnimalFadeDead;
            AnimalFadeMaterial.color = AnimalAlpha;

            if (AnimalFadeMaterial.color.a >= 1f)
            {
                AnimalRenderer.material = AnimalMaterial;
            }
        }
    }

    /// <summary>
    /// Shared death path for gas, mines and HitAnimal. It pays rewards, starts the Die clip, sets
    /// AnimalDying and stops navigation; Update then finishes the death and the fade.
    /// </summary>
    public void Die()
    {
        //bones for killing an animal
        OurHumanAI.BoneStartTransform.position = AnimalTransform.position;
        OurHumanAI.BoneReward();
        //3-21-16 quests for an animal death
        OurQuest.AnimalKilledNo = AnimalQuestNo;
        OurQuest.QuestCheck();

        //death animation and flags
        AnimalAnimation.CrossFade("Die");
        AnimalIdle = false;
        AnimalWalk = false;
        AnimalRun = false;
        AnimalDying = true;
        AnimalGallopSound.Stop();
        AnimalSound.Play();

        //nav mesh changes - we dead
        if (AnimalNavMeshAgent.enabled)
        {
            AnimalNavMeshAgent.Stop();
            AnimalNavMeshAgent.enabled = false;
        }

        // Keeps the Die clip playing off screen, so the IsPlaying check in Update can finish;
        // Activate restores renderer-based culling.
        AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
        // AwardCalc is set before ShotSomething is called.
        OurDinoMainLoop.AwardCalc = XpAddValue;
        OurDinoMainLoop.ShotSomething();
    }

    /// <summary>
    /// Arrow entry point. A hit counts only when the rigidbody in OurHumanAI's ray hit is this
    /// animal's; any other outcome goes to the near-miss check. Nothing happens if the shot already
    /// hit something, or if the animal is off, dying or dead.
    /// </summary>
    public void OnArrow(Vector3 HitPoint)
    {
        //animal object is not there right now - quick exit
        if (!AnimalOn)
        {
            return;
        }
        if (!AnimalObj.activeSelf)
        {
            return;
        }
        //already dead or dying
        //did it hit something else
        if (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething)
        {
            if (OurHumanAI.RayHitSomething.rigidbody == AnimalRigidbody)
            {
                HitLocation = HitPoint;
                HitAnimal();
            }
            else
            {
                HitLocation = HitPoint;
                MissedAnimal();
            }
        }
    }

    /// <summary>
    /// Gun counterpart of OnArrow. It tests the OurGunAimer ray hit against this animal's rigidbody
    /// instead.
    /// </summary>
    public void OnFire(Vector3 HitPoint)
    {
        //animal object is not there right now - quick exit
        if (!AnimalOn)
        {
            return;
        }
        if (!AnimalObj.activeSelf)
        {
            return;
        }
        //already dead or dying
        //did it hit something else
        if (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething)
        {
            if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
            {
                HitLocation = HitPoint;
                HitAnimal();
            }
            else
            {
                HitLocation = HitPoint;
                MissedAnimal();
            }
        }
    }

    /// <summary>
    /// The hit amount and the particle rotation both follow the active weapon. Parenting the
    /// particles to AnimalColTrans makes them move with the body.
    /// </summary>
    public void HitAnimal()
    {
        //03-20-16 hit particles updated
        if (OurWeaponStateController.CompoundBowOn)
        {
            AnimalHitCount += 0.75f;
            var ParticleClone = Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation) as GameObject;
            ParticleClone.transform.parent = AnimalColTrans;
        }
        else
        {
            //kill for regular bullet
            AnimalHitCount += 1f;
            var ParticleClone = Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation) as GameObject;
            ParticleClone.transform.parent = AnimalColTrans;
        }

        if (AnimalHitCount >= AnimalHitCountDie)
        {
            Die();
        }
    }

    /// <summary>
    /// A shot landing within NearMissDistance (25 by default) makes an idle animal flee, but only
    /// after its opening run has ended.
    /// </summary>
    public void MissedAnimal()
    {
        if (Vector3.Distance(AnimalTransform.position, HitLocation) < NearMissDistance)
        {
            if (!AnimaCanyonRun && AnimalIdle)
            {
                MakeRun();
            }
        }
    }

    /// <summary>
    /// Enables the agent at a random speed between walk and run speed. Random.Range with integers
    /// excludes the upper bound, so the calm-down limit falls in 25 to AnimalRecovery minus 1.
    /// </summary>
    public void MakeIdle()
    {
        AnimalIdle = true;
        AnimalStandIdle = true;
        AnimalNavMeshAgent.enabled = true;
        AnimalNavMeshAgent.speed = Random.Range(AnimalWalkSpeed, AnimalRunSpeed);
        AnimalChaseRanger = false;
        AnimalRunAwayRanger = false;
        AnimalCalmDownTime = 0;
        //not much time right now
        AnimalCalmDownTimeMax = Random.Range(25, AnimalRecovery);
    }

    /// <summary>
    /// Pauses every animal except the one whose AnimalUniqueNo matches. It saves the agent speed
    /// and acceleration for UnPause and freezes all animation states at speed 0.
    /// </summary>
    public void MakePause(int AnimalKillNo)
    {
        //animal is turned off - quick exit
        if (!AnimalOn)
        {
            return;
        }
        if (AnimalUniqueNo != AnimalKillNo)
        {
            AnimalPause = true;
            AnimaRecordSpeed = AnimalNavMeshAgent.speed;
            AnimaRecordAccel = AnimalNavMeshAgent.acceleration;
            foreach (AnimationState AnimRate in AnimalAnimation)
            {
                AnimRate.speed = 0f;
            }
            if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
            {
                AnimalNavMeshAgent.Stop();
            }
        }
    }

    /// <summary>
    /// Sets every animation state back to speed 1 and restores the saved agent values. This relies
    /// on an earlier MakePause having saved them.
    /// </summary>
    public void UnPause()
    {
        //animal is turned off - quick exit
        if (!AnimalOn)
        {
            return;
        }
        foreach (AnimationState AnimRate in AnimalAnimation)
        {
            AnimRate.speed = 1f;
        }
        if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
        {
            AnimalNavMeshAgent.Resume();
        }
        AnimalNavMeshAgent.speed = AnimaRecordSpeed;
        AnimalNavMeshAgent.acceleration = AnimaRecordAccel;
        AnimalPause = false;
    }

    /// <summary>
    /// Starts a flee. It picks a run speed with a matching SpeedCalc, lets the agent drive both
    /// position and rotation, and sets a new target through NewDest before Resume.
    /// </summary>
    public void MakeRun()
    {
        AnimalIdle = false;
        AnimalWalk = false;
        AnimalRun = true;
        AnimalNavMeshAgent.enabled = true;
        // Float Random.Range includes both ends, so the default run speed lands between 3.2 and
        // 5.2.
        AnimalMoveSpeed = Random.Range(AnimalRunSpeed - 2f, AnimalRunSpeed);
        //micsync
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        SpeedCalc = 1f / AnimalMoveSpeed;
        AnimalNavMeshAgent.updateRotation = true;
        AnimalNavMeshAgent.updatePosition = true;
        AnimalAnimation.CrossFade("Run");
        AnimalGallopSound.Play();
        AnimalSound.Play();
        NewDest();
        AnimalNavMeshAgent.Resume();
        RangerAttackDistance = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
    }

    /// <summary>
    /// Hides the animal and marks a fresh game start; Activate clears GameBegin when it next
    /// spawns.
    /// </summary>
    public void Restart()
    {
        GameBegin = true;
        AnimalObj.SetActive(false); //new animal spawn
    }

    /// <summary>
    /// Fully resets one life. It clears every state flag, restores gas health and zero hits, starts
    /// the fade-in at alpha 0 and the opening run, then places the animal. When AnimalOn is false
    /// it only hides the animal.
    /// </summary>
    public void Activate()
    {
        if (AnimalOn)
        {

            AnimalCodeObj.SetActive(true);
            ShadowsOn = OurSceneController.ShadowsOn;

            Ranger = OurSceneController.RangerTransform;

            AnimalObj.SetActive(true);
            //reset flags
            TooFarCount = 0;
            AnimalIdle = false;
            AnimalWalk = false;
            AnimalRun = false;
            AnimalDying = false;
            AnimalDead = false;
            AnimaCanyonRun = true;
            AnimalHitCount = 0f;
            GasHealth = 100;

            AnimalRenderer.material = AnimalFadeMaterial;
            AnimalFadeDead = 0f;
            Color AnimalAlpha = AnimalFadeMaterial.color;
            AnimalAlpha.a = AnimalFadeDead;
            AnimalFadeMaterial.color = AnimalAlpha;

            AnimalShadowObj.SetActive(false);
            AnimalShadowRealObj.SetActive(false);
            AnimalRigidbody.WakeUp();
            RangerAttackDistance = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);

            //nav mesh settings
            AnimalRenderer.enabled = true;
            // The agent is disabled so NewSpawn can set the transform position directly; NewSpawn
            // enables it again.
            AnimalNavMeshAgent.enabled = false;
            NewSpawn();
            // A random start point in the run clip keeps animals that spawn together out of step.
            AnimalAnimation["Run"].normalizedTime = Random.Range(0.05f, 0.95f);
            AnimalAnimation.CrossFade("Run");
            AnimalGallopSound.Play();
            GameBegin = false;

            //safety for nav mesh
            AnimalTransform.position = new Vector3((AnimalTransform.position.x + Random.Range(-0.1f, 0.1f)), AnimalTransform.position.y, (AnimalTransform.position.z + Random.Range(-0.1f, 0.1f)));
            // Here x holds the yaw and y the pitch. Yaw gets a random 0 to 360 degrees added,
            // pitch is kept and roll is set to zero.
            angles = AnimalTransform.eulerAngles;
            x = angles.y;
            y = angles.x;
            x = x + Random.Range(-0f, 360f);
            AnimalTransform.rotation = Quaternion.Euler(y, x, 0);
            AnimalWaterSplashStanding.SetActive(false);
            //added to not turn off animation 12-3-16
            AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
            AnimalNavMeshAgent.Resume();
        }
        else
        {
            AnimalObj.SetActive(false);
        }
    }

    /// <summary>
    /// Places the animal at a random spawn point, lowered by AnimalSpawnHeight, and aims it at a
    /// random Suvannah point. Integer Random.Range excludes the max, so indices run from 0 to
    /// SpawnMax minus 1. Only this method sets acceleration to 2.
    /// </summary>
    public void NewSpawn()
    {
        AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
        AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - AnimalSpawnHeight, AnimalTransform.position.z);
        NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
        AnimalMoveSpeed = Random.Range(AnimalRunSpeed - 2f, AnimalRunSpeed);
        //micsync
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        AnimalNavMeshAgent.acceleration = 2f;
        SpeedCalc = 1f / AnimalMoveSpeed;
        AnimalNavMeshAgent.enabled = true;
        AnimalNavMeshAgent.SetDestination(NavDestination);
    }

    //updated for boat fix
    public void NewDest()
    {
        NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
        while (Vector3.Distance(NavDestination, AnimalTransform.position) < 5f)
        {
            NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
        }

        AnimalMoveSpeed = Random.Range(AnimalRunSpeed - 2f, AnimalRunSpeed);
        //micsync
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        SpeedCalc = 1f / AnimalMoveSpeed;
        AnimalNavMeshAgent.enabled = true;
        AnimalNavMeshAgent.SetDestination(NavDestination);
    }

    /// <summary>
    /// Starts a slow wander toward a Suvannah point at least 10 units away, at walk speed, with
    /// SpeedCalc matched for the Walk clip sync.
    /// </summary>
    public void WalkOff()
    {
        AnimalStandIdle = false;
        AnimalWalk = true;
        AnimalIdle = false;
        AnimalAnimation.CrossFade("Walk");
        AnimalNavNearDistance = Random.Range(0f, 10f);
        //new dest is random of the list
        NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
        while (Vector3.Distance(NavDestination, AnimalTransform.position) < 10f)
        {
            NavDestination = SuvannahTransform[Random.Range(0, SuvannahMax)].position;
        }
        AnimalNavMeshAgent.speed = AnimalWalkSpeed;
        //micsync
        SpeedCalc = 1f / AnimalWalkSpeed;
        AnimalNavMeshAgent.enabled = true;
        AnimalNavMeshAgent.SetDestination(NavDestination);
        AnimalNavMeshAgent.Resume();
    }

    /// <summary>
    /// Hides the mesh and both shadow objects. Since the death fade needs the renderer enabled, the
    /// fade also stops.
    /// </summary>
    public void StopRender()
    {
        AnimalRenderer.enabled = false;
        AnimalShadowRealObj.SetActive(false);
        AnimalShadowObj.SetActive(false);
    }

    /// <summary>
    /// Re-enables only the mesh; the shadow objects stay off.
    /// </summary>
    public void StartRender()
    {
        AnimalRenderer.enabled = true;
    }
}
