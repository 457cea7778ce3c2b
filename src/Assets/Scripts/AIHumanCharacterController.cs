/*
 * Holds the Ranger's state and carries out the weapon, item and screen actions that buttons call.
 * Each frame, Update works out whether he is riding, dead or ready from CarMain and BikeMain, and
 * shows the water splash by casting a ray downward. The weapon methods set
 * WeaponStateController.CompoundBowOn before calling UnHolsterGun, and ArrowTouchScreen fires only
 * while that flag is set. Items are placed at SceneController.RangerTransform, and their effects
 * are broadcast to every animal under AnimalsObj. MainLoop reads Health, RangerDead and the die
 * and golden bone screens, and resets them when a round starts.
 */
using UnityEngine;

public class AIHumanCharacterController : MonoBehaviour {

	[Header("Ranger")]
	public bool			RangerDead;
	public bool			RangerReady;
	public bool			RangerInJeep;
	public bool			BikeRide;
	public bool			HorseRide;
	public bool			RangerAbleToEnter = true;
	public int			Health = 100;
	public int			HealthMax = 100;
	public GameObject	RangerWaterSplash;

	// Owned items: an item's object is shown when the Ranger has it
	[Header("Items")]
	public bool			ItemsView;
	public GameObject	ItemsViewObj;
	public GameObject	ItemCompoundBowBigObj;
	public GameObject	ItemPistolCompoundObj;
	public GameObject	ItemPistolCrossbowBigObj;
	public GameObject	ItemPistolCrossbowObj;
	public GameObject	ItemPistolObj;
	public GameObject	ItemWhistleObj;
	public GameObject	ItemStrapObj;
	public GameObject	ItemMirrorObj;
	public GameObject	ItemMinesObj;
	public GameObject	ItemMediKitObj;
	public GameObject	ItemGasCanObj;

	[Header("Item Buttons")]
	public GameObject	CampFireButtonObj;
	public GameObject	TVCampFireButtonObj;
	public GameObject	TVAddLogsButtonObj;
	public GameObject	TVNightGooglesButtonObj;

	[Header("Arrow")]
	public RaycastHit	RayHitSomething;
	public float		ArrowRange = 300f;

	[Header("Prox Mines")]
	public bool[]		ProxMineActive = new bool[4];
	public Transform[]	ProxMineTransform = new Transform[4];

	[Header("Night Vision")]
	public bool			NightVisionOn;
	public GameObject	NightGooglesObj;

	[Header("Camp Fire")]
	public int			HowManyBuilt = 1;
	public int			CampFireLogs;
	public GameObject	CampFireObj;

	[Header("Portal")]
	public GameObject	PortalMirrorObj;

	[Header("Screens")]
	public GameObject	DieScreenObj;
	public GameObject	GoldenBoneScreenObj;
	public GameObject	BoneObj;
	public Transform	BoneStartTransform;
	public GameObject	QuestNewScrollsObj;

	[Header("Twitter")]
	public int			TweetRewardAmount = 5;

	[Header("Outside Scripts")]
	public MainLoop					MainLoop;
	public SceneController			SceneController;
	public WeaponStateController	WeaponStateController;
	public TVControlsGame			TVControlsGame;
	public NightVisionEffect		NightVisionEffect;
	public CarMain					CarMain;
	public BikeMain					BikeMain;

	void Update ()
	{
		// This is recomputed every frame, so any value written here from elsewhere lasts only
		// until the next Update.
		RangerInJeep = CarMain.CanJeepDrive || CarMain.JeepPickRiffle;
		BikeRide = BikeMain.BikeRide;
		// HorseRide is never updated in this method, so it must be set by other code. The Ranger
		// is ready only when he is alive and on foot.
		RangerReady = !RangerDead && !RangerInJeep && !BikeRide && !HorseRide;

		// Wading: the splash shows while water is under him (the fish only go for a Ranger in water)
		RaycastHit WaterHit;
		// The ray looks 10 units down and takes the nearest collider only. If he stands on an
		// untagged rock that is above water, the splash is hidden.
		RangerWaterSplash.SetActive (Physics.Raycast (transform.position, Vector3.down, out WaterHit, 10f) && WaterHit.collider.tag == "Water");
	}

	// Weapons ==========================================================
	public void UseCompoundBow ()
	{
		BowInHand ();
	}

	public void UsePistolCrossbow ()
	{
		BowInHand ();
	}

	public void UsePistol ()
	{
		// CompoundBowOn must be set before UnHolsterGun, because UnHolsterGun reads it to pick
		// which model to show.
		WeaponStateController.CompoundBowOn = false;
		WeaponStateController.UnHolsterGun ();
		// Clearing ArcheryHit takes the TV controls out of the bow mode that BowInHand switches
		// on.
		TVControlsGame.ArcheryHit = false;
	}

	// Bow drawn: the next touch (TV: B) lets the arrow fly
	void BowInHand ()
	{
		WeaponStateController.CompoundBowOn = true;
		WeaponStateController.UnHolsterGun ();
		TVControlsGame.ArcheryHit = true;
	}

	// The arrow flies along the Ranger's forward; every animal hears where it landed
	public void ArrowTouchScreen ()
	{
		// If he is dead, the game is paused or no bow is drawn, nothing is cast and no animal is
		// told anything.
		if (RangerDead || SceneController.GamePaused || !WeaponStateController.CompoundBowOn) {
			return;
		}

		Transform Ranger = SceneController.RangerTransform;
		// When nothing is hit, the arrow lands at full range. For a Ranger at the origin facing +z
		// with a range of 300, that is (0,0,300).
		Vector3 HitPoint = Ranger.position + Ranger.forward * ArrowRange;
		if (Physics.Raycast (Ranger.position, Ranger.forward, out RayHitSomething, ArrowRange)) {
			HitPoint = RayHitSomething.point;
		}

		SceneController.AnimalsObj.BroadcastMessage ("OnArrow", HitPoint, SendMessageOptions.DontRequireReceiver);
	}

	// Items ============================================================
	public void UseProxMine ()
	{
		// The search starts at slot 1, so slot 0 is never used and at most three mines are out at
		// once. With all three active, the call does nothing.
		for (int MineNo = 1; MineNo < 4; MineNo++) {
			if (!ProxMineActive[MineNo]) {
				ProxMineTransform[MineNo].position = SceneController.RangerTransform.position;
				ProxMineTransform[MineNo].gameObject.SetActive (true);
				ProxMineActive[MineNo] = true;
				// Animals are given the slot number, which is the index that TurnMineOff expects
				// back.
				SceneController.AnimalsObj.BroadcastMessage ("TurnMineOn", MineNo, SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
	}

	public void TurnMineOff (int MineNo)
	{
		// MineNo indexes both mine arrays, so it must be between 0 and 3.
		ProxMineActive[MineNo] = false;
		ProxMineTransform[MineNo].gameObject.SetActive (false);
	}

	public void UseGasCanister ()
	{
		// There is a single canister object, so using it again moves that same canister to where
		// the Ranger now stands.
		SceneController.GasCanisterTrans.position = SceneController.RangerTransform.position;
		SceneController.GasCanisterTrans.gameObject.SetActive (true);
		SceneController.AnimalsObj.BroadcastMessage ("TurnGasOn", SendMessageOptions.DontRequireReceiver);
	}

	public void UseMediKit ()
	{
		Health = HealthMax;
	}

	public void NightVisionToggle ()
	{
		NightVisionOn = !NightVisionOn;
		// Only the goggles model is toggled here. NightVisionEffect.GooglesOn applies the view
		// from NightVisionOn.
		NightGooglesObj.SetActive (NightVisionOn);
	}

	public void NightVisionOff ()
	{
		NightVisionOn = false;
		NightGooglesObj.SetActive (false);
		// This call comes after the flag is cleared, so GooglesOn hides the night view as well.
		NightVisionEffect.GooglesOn ();
	}

	// The camp fire goes down at the Ranger; it takes a log for each build site finished (Quest counts them)
	public void BuildCampFire ()
	{
		// A new fire starts with no logs. Because there is one CampFireObj, building again moves
		// the earlier fire.
		CampFireLogs = 0;
		CampFireObj.transform.position = SceneController.RangerTransform.position;
		CampFireObj.SetActive (true);
		TVAddLogsButtonObj.SetActive (true);
	}

	public void AddLogCampFire ()
	{
		// Logs are capped at HowManyBuilt. With HowManyBuilt at 3, a fourth call leaves
		// CampFireLogs at 3. Nothing is added while no fire is showing.
		if (CampFireObj.activeSelf && CampFireLogs < HowManyBuilt) {
			CampFireLogs++;
		}
	}

	// The mirror is set down at the Ranger; used again, it takes him back to it
	public void UsePortal ()
	{
		// The first use places the mirror. The second moves the Ranger to it and removes it, so
		// the next use places it again.
		if (PortalMirrorObj.activeSelf) {
			SceneController.RangerTransform.position = PortalMirrorObj.transform.position;
			PortalMirrorObj.SetActive (false);
		} else {
			PortalMirrorObj.transform.position = SceneController.RangerTransform.position;
			PortalMirrorObj.SetActive (true);
		}
	}

	public void ItemVeiwClose ()
	{
		ItemsView = false;
		ItemsViewObj.SetActive (false);
	}

	// Screens ==========================================================
	public void OnDie ()
	{
		// This guard stops a second fatal hit from repeating the death steps while the die screen
		// is up.
		if (RangerDead) {
			return;
		}

		RangerDead = true;
		Health = 0;
		DieScreenObj.SetActive (true);
		// The screens are reset first, so TV focus ends on the die screen's Yes button.
		TVControlsGame.AllScreensReset ();
		TVControlsGame.DieYesButtonActivate ();
	}

	// A canyon kill: its bone shows where it fell, with the golden bone offer
	public void BoneReward ()
	{
		BoneObj.transform.position = BoneStartTransform.position;
		BoneObj.SetActive (true);
		GoldenBoneScreenObj.SetActive (true);
		TVControlsGame.AllScreensReset ();
		TVControlsGame.GoldenBoneYesButtonActivate ();
	}

	// Yes: the golden ticket is asked for (MainLoop.GoBuyGoldenTicket)
	public void BoneGoldYes ()
	{
		// This only hides the screen and bone. If the purchase fails, MainLoop.GoldenTicketFailed
		// shows both again.
		GoldenBoneScreenObj.SetActive (false);
		BoneObj.SetActive (false);
	}

	public void BoneGoldNo ()
	{
		GoldenBoneScreenObj.SetActive (false);
		BoneObj.SetActive (false);
		// Unlike Yes, No hands TV focus back to the compound bow button.
		TVControlsGame.CompoundBowButtonActivate ();
	}

	public void QuestNewScrolls ()
	{
		QuestNewScrollsObj.SetActive (true);
	}

	// The tweet went out: its reward goes onto the XP
	public void TwiiterCompleteTask ()
	{
		// ShotSomething saves all of AwardCalc and then zeroes it. Any award still pending in
		// AwardCalc is therefore saved together with the reward.
		MainLoop.AwardCalc += TweetRewardAmount;
		MainLoop.ShotSomething ();
	}
}
