/*
 * Drives the Rewired controller input for the TV build. Each frame, Update checks which screen
 * flag is set: pause, in-game item bar, die, golden bone or die-without-offer. It then reads the
 * stick and the A, B, Y and shoulder buttons for that screen. Moving a selection calls a
 * *ButtonActivate method, which stores the choice in SelectionNo, sets the screen flag and
 * cross-fades that button's Animation to "TVHighlight" while the others go to "TVNormal".
 * Confirming forwards to MainLoop, NGUIMessages or the character, horse and zip-line controllers.
 * The activate and weapon-select methods return at once unless MainLoop.TVVersion is true.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class TVControlsGame : MonoBehaviour
{

    /// <summary>
    /// Each flag enables one block in Update. The blocks are separate ifs, not else-ifs, so two
    /// flags set together are both handled in the same frame unless an earlier block returns.
    /// AllScreensReset clears all five.
    /// </summary>
    public bool TVPauseScreen, TVGameScreen, TVGoldenBoneScreen, TVDieScreen, TVDieNoOfferScreen;
    public bool CanPress;
    /// <summary>
    /// Resolved from playerId in Awake; every button and axis read in Update goes through it.
    /// </summary>
    public Player player;
    public int playerId = 0; // The Rewired player id of this character
	/// <summary>
	/// Only x and y are written, each clamped to -1..1 from the Horizontal and Vertical axes; z is
	/// never written here.
	/// </summary>
	public Vector3 LeftJoystick, RightJoystick;
    /// <summary>
    /// Its meaning depends on the active screen. On the pause menu, going by the A-button handling,
    /// 0 is Resume, 1 Home, 2 Options, 3 Quest and 4 Tracker. On the item bar it is the slot from 0
    /// to 10. On the die and golden bone screens 0 is Yes and 1 is No.
    /// </summary>
    public int SelectionNo;

    // Arrows Golden Bone and Dies!
    private int ResponseTimeCount;
    // Game Screen
    [Header("Game Screen")]
    public bool CanPressLeftShoulder, CanPressRightShoulder;
    /// <summary>
    /// Bounds of the two item-bar ranges. CompoundBowButtonActivate recomputes First* (0 to at most
    /// 6) and MediKitsButtonActivate recomputes Second* (7 to 10). The shoulder-button selectors
    /// stop moving when SelectionNo sits on one of these edges.
    /// </summary>
    public int FirstMinNo, FirstMaxNo, SecondMinNo, SecondMaxNo;
    // Archery Hit
    public bool ArcheryHit, ArcheryCanPress;
    // Game Screen Animations
    [Header("Weapons Pistol Replacements")]
    public Animation PistolCompoundAni;
    public Animation PistolCrossbowAni;

	[Header("Weapons Standard")]
	public Animation CompoundBowAni;
	public Animation CrossBowAni;

	[Header("Weapons Others")]
	public Animation WhistleAni;
	public Animation StrapsAni;
	public Animation NightGooglesAni, CampFireAni, AddLogsAni, MirrorAni, ProxMinesAni, MediKitsAni, GasCansAni;
    // Die Screen
    [Header("Die Screen")]
    public Animation DieYesButtonAni;
    public Animation DieNoButtonAni, DieNoOfferButtonAni;
	// Golden Bone Screen
	[Header("Golden Bone Screen")]
	public Animation BoneYesButtonAni;
	public Animation BoneNoButtonAni;
	// Pause Screen
	[Header("Pause Screen")]
	public Animation PauseResumeButtonAni;
    public Animation PauseHomeButtonAni, PauseOptionsButtonAni, PauseQuestButtonAni, PauseTrackerButtonAni;
    // TV SFX
    [Header("SFX")]
    public AudioSource ButtonSound;
    public AudioSource ButtonClickSound;
    // Outside Scripts
    [Header("Outside Scripts")]
	public MainLoop MainLoop;
	public AIHumanCharacterController AIHumanCharacterController;
	public AHorseCharacterController AHorseCharacterController;
    public NightVisionEffect NightVisionEffect;
	public AIZipLineController AIZipLineController;
	public NGUIMessages NGUIMessages;
	// Use this for initialization

	void Awake ()
    {

        // Done in Awake so the Rewired player exists before the first Update reads input.
        player = ReInput.players.GetPlayer(playerId);

		// Starts disabled; CompoundBowButtonActivate switches it back on before cross-fading it.
		CompoundBowAni.enabled = false;

	}

	// Update is called once per frame
	
	void Update ()
    {
		if(TVPauseScreen)
        {
			// The stick is sampled only when this shared counter reaches 13, i.e. once every 13
			// frames (about 0.22 s at 60 fps). Holding the stick therefore steps through buttons
			// one at a time instead of every frame.
			this.ResponseTimeCount++;

			if(this.ResponseTimeCount >= 13)
			{
				this.ResponseTimeCount = 0;

				this.LeftJoystick.x = Mathf.Clamp(this.player.GetAxis("Horizontal"), -1f, +1f);
				this.LeftJoystick.y = Mathf.Clamp(this.player.GetAxis("Vertical"), -1f, +1f);

                // Up moves Home to Resume, Options to Home and Quest to Tracker. Each move
                // returns, so only one direction is applied per sample.
                if (this.LeftJoystick.y > 0.75f)
                {
                    if (SelectionNo == 1) { PauseResumeButtonActivate(); return; }
                    else if (SelectionNo == 2) { PauseHomeButtonActivate(); return; }
                    else if (SelectionNo == 3) { PauseTrackerButtonActivate(); return; }
                }

                // Down moves Resume to Home, Home to Options and Tracker to Quest.
                if (this.LeftJoystick.y < -0.75f)
				{
					if (SelectionNo == 0) { PauseHomeButtonActivate(); return; }
					else if (SelectionNo == 1) { PauseOptionsButtonActivate(); return; }
					else if (SelectionNo == 4) { PauseQuestButtonActivate(); return; }
				}

				// Right moves Resume or Home to Tracker and Options to Quest; x uses a 0.5
				// threshold where y uses 0.75.
				if (this.LeftJoystick.x > 0.5f)
                {
                    if(SelectionNo == 0 || SelectionNo == 1) { PauseTrackerButtonActivate(); return; }
                    else if(SelectionNo == 2) { PauseQuestButtonActivate(); return; }
                }

                // Left moves Quest to Options and Tracker to Resume.
                if (this.LeftJoystick.x < -0.5f)
                {
					if (SelectionNo == 3) { PauseOptionsButtonActivate(); return; }
					else if (SelectionNo == 4) { PauseResumeButtonActivate(); return; }
				}

			}

            // A Button - Dpad Centre

            if (player.GetButtonUp("A") == true)
            {
                // Set when A is released; the Yes, Home and no-offer activate methods clear it.
                CanPress = true;
            }

            if (player.GetButtonDown("A") == true)
            {
				// Confirm acts on the highlighted item. Resume ends the tutorial instead of
				// resuming when MainLoop.Tutorial is set.
				if(SelectionNo == 0)
				{
					if(this.MainLoop.Tutorial == true)
					{
						this.MainLoop.TutorialEnd();
					}
					else
					{
						this.NGUIMessages.PauseResumeClicked();
					}

					// Clearing the flag leaves the pause screen. The return keeps the later screen
					// blocks from seeing the same A press this frame.
					TVPauseScreen = false;
					return;
				}
				else if(SelectionNo == 1)
                {
                    this.MainLoop.GameFadeOut();
                    TVPauseScreen = false;
                    return;
                }
                else if(SelectionNo == 2)
                {
                    this.MainLoop.OptionsClicked();
					TVPauseScreen = false;
					return;
				}
				else if(SelectionNo == 3)
                {
                    this.NGUIMessages.QuestClicked();
                    TVPauseScreen = false;
                    return;
                }
                else if(SelectionNo == 4)
				{
					// Tracker toggles without leaving the pause screen, so TVPauseScreen stays
					// set.
					this.MainLoop.TrackerToggle();
					return;
				}
			}

			// B Button - Dpad Right

			if (player.GetButtonDown("B") == true)
			{
				// B and Y both resume, whatever is highlighted.
				this.NGUIMessages.PauseResumeClicked();
				TVPauseScreen = false;
				return;
			}

			// Y Button - Dpad Left

			if (player.GetButtonDown("Y") == true)
			{
				this.NGUIMessages.PauseResumeClicked();
				TVPauseScreen = false;
				return;
			}
        }


        if(TVGameScreen)
        {
            // While an archery hit is pending the item bar is locked. Only B is read, and the
            // return skips shoulder and Y handling until B clears ArcheryHit.
            if (ArcheryHit == true)
            {
                // B Button

                if (player.GetButtonDown("B") == true)
                {
                    ArcheryCanPress = true;
                    this.AIHumanCharacterController.ArrowTouchScreen();
                    ArcheryHit = false;
                }

                return;
            }
            else
            {
                // Here the counter just wraps back to 0 at 13; no stick is read on this screen.
                ResponseTimeCount++;

                if (ResponseTimeCount >= 13)
                {
                    ResponseTimeCount = 0;
                }

                // Left shoulder steps to higher slot numbers and right shoulder to lower ones. The
                // < 10 and > 0 checks stop at the ends of the 0 to 10 bar.
                if (player.GetButtonDown("LeftTopShoulder") == true)
                {
                    if(SelectionNo < 10) { WeaponsLeftSelect(); return; }
                }

                if (player.GetButtonDown("RightTopShoulder") == true)
                {
                    if(SelectionNo > 0) { WeaponsRightSelect(); return; }
                }

                if (player.GetButtonDown("Y") == true)
                {

                    // Y uses the highlighted item. Slot 0 uses the pistol while the
                    // pistol-compound object is active, otherwise the compound bow, and then
                    // re-runs its activate method to refresh the highlight.
                    if (SelectionNo == 0)
                    {
                        // Compound bow or pistol
                        if(this.AIHumanCharacterController.ItemPistolCompoundObj.activeSelf == true) { this.AIHumanCharacterController.UsePistol(); }
                        else { this.AIHumanCharacterController.UseCompoundBow(); }
                        CompoundBowButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 1)
                    {
                        // Slot 1 follows the same pattern: the pistol while its object is active,
                        // otherwise the pistol crossbow.
                        if (this.AIHumanCharacterController.ItemPistolObj.activeSelf == true) { this.AIHumanCharacterController.UsePistol(); }
                        else { this.AIHumanCharacterController.UsePistolCrossbow(); }
                        CrossBowButtonActivate();
                        // Pistol or Crossbow
                        return;
                    }
                    else if (SelectionNo == 2)
                    {
                        this.AHorseCharacterController.Whistle();
                        // Whistle
                        return;
                    }
                    else if (SelectionNo == 3)
                    {
                        this.AIZipLineController.ZipLineStrapOnSetUp();
                        // Strap
                        return;
                    }
                    else if (SelectionNo == 4)
                    {
                        this.AIHumanCharacterController.NightVisionToggle();
                        this.NightVisionEffect.GooglesOn();
                        // Night Vision
                        return;
                    }
                    else if (SelectionNo == 5)
                    {
                        // Building a fire moves the highlight straight to slot 6 (Add Logs).
                        this.AIHumanCharacterController.BuildCampFire();
                        AddLogButtonActivate();
                        // Camp Fire
                        return;
                    }
                    else if (SelectionNo == 6)
                    {
                        this.AIHumanCharacterController.AddLogCampFire();
                        // Add Logs
                        return;
                    }
                    else if (SelectionNo == 7)
                    {
                        this.AIHumanCharacterController.UsePortal();
                        // Mirror
                        return;
                    }
                    else if (SelectionNo == 8)
                    {
                        this.AIHumanCharacterController.UseProxMine();
                        // Prox Mine
                        return;
                    }
                    else if (SelectionNo == 9)
                    {
                        this.AIHumanCharacterController.UseMediKit();
                        // Medi Kit
                        return;
                    }
                    else if (SelectionNo == 10)
                    {
                        this.AIHumanCharacterController.UseGasCanister();
                        // Gas Canister
                        return;
                    }
                }
            }
        }


        if(TVDieScreen)
        {
			// Uses the same 13-frame stick throttle as the pause screen, with only left and right
			// between Yes (0) and No (1).
			this.ResponseTimeCount++;

			if(this.ResponseTimeCount >= 13)
			{
				this.ResponseTimeCount = 0;

				this.LeftJoystick.x = Mathf.Clamp(this.player.GetAxis("Horizontal"), -1f, +1f);
				this.LeftJoystick.y = Mathf.Clamp(this.player.GetAxis("Vertical"), -1f, +1f);

                if (this.LeftJoystick.x > 0.5f)
                {
                    if(SelectionNo == 0)
                    {
                        DieNoButtonActivate();
                        return;
                    }
                }

                if (this.LeftJoystick.x < -0.5f)
				{
					 if(SelectionNo == 1)
                     {
                        DieYesButtonActivate(); 
                        return;
                     }
				}

			}

            // A Button - Dpad Centre

            if (player.GetButtonUp("A") == true)
            {
                CanPress = true;
            }

            if (player.GetButtonDown("A") == true)
            {
				if(SelectionNo == 0)
                {
                    // Yes plays the die ad and clears every screen flag, so Update handles no
                    // screen until another activate method sets a flag.
                    this.MainLoop.PlayDieAd();
                    AllScreensReset();
                    return;
				}
				else if(SelectionNo == 1)
				{
					// No goes to the menu without clearing the screen flags.
					this.MainLoop.GameToMenu();
					return;
				}
			}


        }

		if(TVGoldenBoneScreen)
		{
			this.ResponseTimeCount++;
			
			if(this.ResponseTimeCount >= 13)
			{
				this.ResponseTimeCount = 0;
				
				// The same Yes/No stick handling as the die screen.
				this.LeftJoystick.x = Mathf.Clamp(this.player.GetAxis("Horizontal"), -1f, +1f);
				this.LeftJoystick.y = Mathf.Clamp(this.player.GetAxis("Vertical"), -1f, +1f);
				
				if (this.LeftJoystick.x > 0.5f)
				{
					if(SelectionNo == 0)
					{
						GoldenBoneNoButtonActivate();
						return;
					}
				}
				
				if (this.LeftJoystick.x < -0.5f)
				{
					if(SelectionNo == 1)
					{
						GoldenBoneYesButtonActivate(); 
						return;
					}
				}
				
			}
			
			// A Button - Dpad Centre
			
			if (player.GetButtonUp("A") == true)
			{
				CanPress = true;
			}
			
			if (player.GetButtonDown("A") == true)
			{
				if(SelectionNo == 0)
				{
					// Yes tells the character controller first, then opens the golden-ticket
					// purchase. Both branches clear only TVGoldenBoneScreen.
					this.MainLoop.OurAIHumanCharController.BoneGoldYes();
					this.MainLoop.GoBuyGoldenTicket();
					TVGoldenBoneScreen = false;
					return;
				}
				else if(SelectionNo == 1)
				{
					this.MainLoop.OurAIHumanCharController.BoneGoldNo();
					TVGoldenBoneScreen = false;
					return;
				}
			}
		}

        if (TVDieNoOfferScreen == true)
        {
            // A Button - Dpad Centre

            if (player.GetButtonDown("A") == true)
            {
                // This screen has a single button, so A goes to the menu regardless of SelectionNo
                // and no stick is read.
                this.MainLoop.GameToMenu();
            }
        }
	}

    /// <summary>
    /// Moves the item-bar highlight one slot lower, skipping slots whose item object is inactive.
    /// Example: from 6, with FirstMinNo 0 and SecondMinNo 7, it steps to 5. With the camp-fire
    /// button inactive it goes on to 4. Night googles are active, so NightGooglesButtonActivate
    /// highlights 4.
    /// </summary>
    public void WeaponsRightSelect()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        // The step is skipped when SelectionNo is on FirstMinNo or SecondMinNo. The following if
        // then re-activates the current slot, so the selection cannot leave its range.
        if(SelectionNo != FirstMinNo && SelectionNo != SecondMinNo)
        {
            SelectionNo--;
        }

        // The ifs run in descending order. An unavailable slot decrements, and the next if tests
        // the slot below, until an available one activates (setting SelectionNo to itself) or slot
        // 0, the compound bow, is reached.
        if(SelectionNo == 9)
        {
            if(this.AIHumanCharacterController.ItemMediKitObj.activeSelf == true) { MediKitsButtonActivate(); }
            else { SelectionNo--; }
        }
        if(SelectionNo == 8)
        {
            if(this.AIHumanCharacterController.ItemMinesObj.activeSelf == true) { ProxMinesButtonActivate(); }
            else { SelectionNo--; }
        }
        if(SelectionNo == 7)
        {
            if(this.AIHumanCharacterController.ItemMirrorObj.activeSelf == true) { MirrorButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 6)
        {
            if(this.AIHumanCharacterController.TVAddLogsButtonObj.activeSelf == true) { AddLogButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 5)
        {
            if(this.AIHumanCharacterController.TVCampFireButtonObj.activeSelf == true) { BuildCampFireButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 4)
        {
            if(this.AIHumanCharacterController.TVNightGooglesButtonObj.activeSelf == true) { NightGooglesButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 3)
        {
            if(this.AIHumanCharacterController.ItemStrapObj.activeSelf == true) { StrapButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 2)
        {
            if(this.AIHumanCharacterController.ItemWhistleObj.activeSelf == true) { WhistleButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 1)
        {
            // Slot 1 counts as available if either the pistol-crossbow or the pistol object is
            // active.
            if(this.AIHumanCharacterController.ItemPistolCrossbowObj.activeSelf == true || 
                this.AIHumanCharacterController.ItemPistolObj.activeSelf == true) { CrossBowButtonActivate(); }
            else { SelectionNo--; }
        }
        if (SelectionNo == 0) { CompoundBowButtonActivate(); }
    }

    /// <summary>
    /// Mirror of WeaponsRightSelect, moving one slot higher and stopping at FirstMaxNo or
    /// SecondMaxNo. Example: at 1 with FirstMaxNo 4, whistle and strap inactive and night googles
    /// active, it goes 2, 3, 4 and highlights 4. Slot 0 has no check here because the chain only
    /// counts upward.
    /// </summary>
    public void WeaponsLeftSelect()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        if(SelectionNo != FirstMaxNo && SelectionNo != SecondMaxNo)
        {
            SelectionNo++;
        }

        if (SelectionNo == 1)
        {
            if(this.AIHumanCharacterController.ItemPistolCrossbowObj.activeSelf == true || 
                this.AIHumanCharacterController.ItemPistolObj.activeSelf == true) { CrossBowButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 2)
        {
            if(this.AIHumanCharacterController.ItemWhistleObj.activeSelf == true) { WhistleButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 3)
        {
            if(this.AIHumanCharacterController.ItemStrapObj.activeSelf == true) { StrapButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 4)
        {
            if(this.AIHumanCharacterController.TVNightGooglesButtonObj.activeSelf == true) { NightGooglesButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 5)
        {
            if(this.AIHumanCharacterController.TVCampFireButtonObj.activeSelf == true) { BuildCampFireButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 6)
        {
            if(this.AIHumanCharacterController.TVAddLogsButtonObj.activeSelf == true) { AddLogButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 7)
        {
            if(this.AIHumanCharacterController.ItemMirrorObj.activeSelf == true) { MirrorButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 8)
        {
            if(this.AIHumanCharacterController.ItemMinesObj.activeSelf == true) { ProxMinesButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 9)
        {
            if(this.AIHumanCharacterController.ItemMediKitObj.activeSelf == true) { MediKitsButtonActivate(); }
            else { SelectionNo++; }
        }
        if (SelectionNo == 10)
        {
            if(this.AIHumanCharacterController.ItemGasCanObj.activeSelf == true) { GasCansButtonActivate(); }
            else { SelectionNo++; }
        }
    }

    /// <summary>
    /// Highlights slot 0 and recomputes the first range.
    /// </summary>
    public void CompoundBowButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        FirstMinNo = 0;
        // FirstMaxNo starts at 1. Each active item among whistle (2), strap (3), night googles
        // (4), camp fire (5) and add logs (6) overwrites it, so the highest active one wins. With
        // only whistle and night googles active it ends at 4.
        FirstMaxNo = 1;

        if(this.AIHumanCharacterController.ItemWhistleObj.activeSelf == true)
        {
            FirstMaxNo = 2;
        }
        if(this.AIHumanCharacterController.ItemStrapObj.activeSelf == true)
        {
            FirstMaxNo = 3;
        }
        if (this.AIHumanCharacterController.TVNightGooglesButtonObj.activeSelf == true)
        {
            FirstMaxNo = 4;
        }
        if (this.AIHumanCharacterController.TVCampFireButtonObj.activeSelf == true)
        {
            FirstMaxNo = 5;
        }
        if (this.AIHumanCharacterController.TVAddLogsButtonObj.activeSelf == true)
        {
            FirstMaxNo = 6;
        }

        TVGameScreen = true;
        SelectionNo = 0;
        ResponseTimeCount = 0;
        // WeaponsAllOff fades every item to TVNormal. It must run before the highlight cross-fade
        // below, or it would fade this button back to normal.
        WeaponsAllOff();

        // The big compound-bow object decides whether the pistol-replacement button or the
        // standard bow button is highlighted.
        if(this.AIHumanCharacterController.ItemCompoundBowBigObj.activeSelf == true) 
        { 
            // Animation
            this.PistolCompoundAni.enabled = false;
            this.PistolCompoundAni.enabled = true;
            this.PistolCompoundAni.CrossFade("TVHighlight");
        }
        else
        {
            // Animation
            this.CompoundBowAni.enabled = false;
            // Awake leaves CompoundBowAni disabled, so this off-and-on is what enables it again.
            this.CompoundBowAni.enabled = true;
            this.CompoundBowAni.CrossFade("TVHighlight");
        }

    }

    /// <summary>
    /// Highlights slot 1 in the same order as slot 0 but leaves the range bounds untouched. The big
    /// pistol-crossbow object picks which Animation lights up.
    /// </summary>
    public void CrossBowButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        SelectionNo = 1;
        ResponseTimeCount = 0;
        WeaponsAllOff();

        if(this.AIHumanCharacterController.ItemPistolCrossbowBigObj.activeSelf == true) 
        { 
            // Animation
            this.PistolCrossbowAni.enabled = false;
            this.PistolCrossbowAni.enabled = true;
            this.PistolCrossbowAni.CrossFade("TVHighlight");
        }
        else
        {
            // Animation
            this.CrossBowAni.enabled = false;
            this.CrossBowAni.enabled = true;
            this.CrossBowAni.CrossFade("TVHighlight");
        }

    }

    /// <summary>
    /// Slots 2 to 8 share one pattern. Set the game-screen flag, re-enable the button's Animation,
    /// store the slot and reset the stick counter. Then fade all items to normal and highlight this
    /// one last.
    /// </summary>
    public void WhistleButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        // Animation
        this.WhistleAni.enabled = false;
        this.WhistleAni.enabled = true;
        // Animation
        SelectionNo = 2;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.WhistleAni.CrossFade("TVHighlight");
    }

    public void StrapButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        // Animation
        this.StrapsAni.enabled = false;
        this.StrapsAni.enabled = true;
        // Animation
        SelectionNo = 3;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.StrapsAni.CrossFade("TVHighlight");
    }

    public void NightGooglesButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        // Animation
        this.NightGooglesAni.enabled = false;
        this.NightGooglesAni.enabled = true;
        // Animation
        SelectionNo = 4;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.NightGooglesAni.CrossFade("TVHighlight");
    }

    public void BuildCampFireButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        // Animation
        this.CampFireAni.enabled = false;
        this.CampFireAni.enabled = true;
        // Animation
        SelectionNo = 5;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.CampFireAni.CrossFade("TVHighlight");
    }

    public void AddLogButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        // Animation
        this.AddLogsAni.enabled = false;
        this.AddLogsAni.enabled = true;
        // Animation
        SelectionNo = 6;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.AddLogsAni.CrossFade("TVHighlight");
    }

    public void MirrorButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVGameScreen = true;
        // Animation
        this.MirrorAni.enabled = false;
        this.MirrorAni.enabled = true;
        // Animation
        SelectionNo = 7;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.MirrorAni.CrossFade("TVHighlight");
    }

    public void ProxMinesButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        // Animation
        this.ProxMinesAni.enabled = false;
        // Animation

        TVGameScreen = true;
        // Animation
        this.ProxMinesAni.enabled = true;
        // Animation
        SelectionNo = 8;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.ProxMinesAni.CrossFade("TVHighlight");
    }

    /// <summary>
    /// Highlights slot 9 and recomputes the second range.
    /// </summary>
    public void MediKitsButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        SecondMinNo = 7;
        // SecondMinNo starts at 7 (mirror) and rises by one for each of mirror and mines that is
        // inactive. SecondMaxNo is 10 only while the gas can is active. Example: no mirror, mines
        // present and gas can present give a range of 8 to 10.
        SecondMaxNo = 9;

        if(this.AIHumanCharacterController.ItemMirrorObj.activeSelf == false)
        {
            SecondMinNo++;
        }
        if(this.AIHumanCharacterController.ItemMinesObj.activeSelf == false)
        {
            SecondMinNo++;
        }
        if(this.AIHumanCharacterController.ItemGasCanObj.activeSelf == true)
        {
            SecondMaxNo = 10;
        }

        // Animation
        this.MediKitsAni.enabled = false;
        // Animation

        TVGameScreen = true;
        // Animation
        this.MediKitsAni.enabled = true;
        // Animation
        SelectionNo = 9;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.MediKitsAni.CrossFade("TVHighlight");
    }

    /// <summary>
    /// Highlights slot 10 without touching the range bounds, which only MediKitsButtonActivate and
    /// CompoundBowButtonActivate set.
    /// </summary>
    public void GasCansButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        // Animation
        this.GasCansAni.enabled = false;
        // Animation

        TVGameScreen = true;
        // Animation
        this.GasCansAni.enabled = true;
        // Animation
        SelectionNo = 10;
        ResponseTimeCount = 0;
        WeaponsAllOff();
        this.GasCansAni.CrossFade("TVHighlight");
    }

    /// <summary>
    /// Returns every item-bar Animation to TVNormal, including both the standard and pistol
    /// variants of slots 0 and 1. Callers cross-fade their own button afterwards.
    /// </summary>
    public void WeaponsAllOff()
    {
        // Animation
        this.PistolCompoundAni.CrossFade("TVNormal");
        this.PistolCrossbowAni.CrossFade("TVNormal");
        this.CrossBowAni.CrossFade("TVNormal");
        this.CompoundBowAni.CrossFade("TVNormal");
        this.WhistleAni.CrossFade("TVNormal");
        this.StrapsAni.CrossFade("TVNormal");
        this.NightGooglesAni.CrossFade("TVNormal");
        this.CampFireAni.CrossFade("TVNormal");
        this.AddLogsAni.CrossFade("TVNormal");
        this.MirrorAni.CrossFade("TVNormal");
        this.ProxMinesAni.CrossFade("TVNormal");
        this.MediKitsAni.CrossFade("TVNormal");
        this.GasCansAni.CrossFade("TVNormal");

        // Animation
    }

    /// <summary>
    /// Clears all five screen flags so Update handles no screen until an activate method sets one
    /// again.
    /// </summary>
    public void AllScreensReset()
    {
        TVPauseScreen = false;
        TVGameScreen = false;
		TVGoldenBoneScreen = false;
        TVDieScreen = false;
        TVDieNoOfferScreen = false;
    }

	/// <summary>
	/// Public entry to the golden bone screen. It sets the flag, selects Yes (0) and resets the
	/// stick counter, so the first stick read waits the full 13 frames.
	/// </summary>
	public void GoldenBoneYesButtonActivate()
	{
		if(this.MainLoop.TVVersion == false)
		{
			return;
		}
		
		TVGoldenBoneScreen = true;
		CanPress = false;

		// Animation
		SelectionNo = 0;
		ResponseTimeCount = 0;
		this.BoneYesButtonAni.CrossFade("TVHighlight");
		this.BoneNoButtonAni.CrossFade("TVNormal");
	}

	/// <summary>
	/// Private and reached only from the golden bone block in Update. It just moves the selection
	/// to No, without setting the flag or resetting the counter.
	/// </summary>
	void GoldenBoneNoButtonActivate()
	{
		if(this.MainLoop.TVVersion == false)
		{
			return;
		}
		
		// Animation
		SelectionNo = 1;
		this.BoneNoButtonAni.CrossFade("TVHighlight");
		this.BoneYesButtonAni.CrossFade("TVNormal");
	}

    /// <summary>
    /// Entry to the die screen, in the same way as GoldenBoneYesButtonActivate: flag set, Yes (0)
    /// selected, counter reset.
    /// </summary>
    public void DieYesButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVDieScreen = true;
        CanPress = false;

		// Animation
        SelectionNo = 0;
		ResponseTimeCount = 0;
        this.DieYesButtonAni.CrossFade("TVHighlight");
        this.DieNoButtonAni.CrossFade("TVNormal");
    }

    void DieNoButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }
        
        // Animation
        SelectionNo = 1;
        this.DieNoButtonAni.CrossFade("TVHighlight");
        this.DieYesButtonAni.CrossFade("TVNormal");
    }

    /// <summary>
    /// Shows the single-button die screen. SelectionNo is left as it was, because Update's handler
    /// for this screen does not read it.
    /// </summary>
    public void DieNoOfferButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        CanPress = false;
        TVDieNoOfferScreen = true;
        ResponseTimeCount = 0;
        // Animation
        this.DieNoOfferButtonAni.CrossFade("TVHighlight");
    }

    /// <summary>
    /// Public entry to the pause menu. It turns off the item bar (TVGameScreen), selects Resume and
    /// fades the other pause buttons to TVNormal.
    /// </summary>
    public void PauseResumeButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        TVPauseScreen = true;
        TVGameScreen = false;

        // Animation
        SelectionNo = 0;
        this.PauseResumeButtonAni.CrossFade("TVHighlight");
        this.PauseHomeButtonAni.CrossFade("TVNormal");
        this.PauseOptionsButtonAni.CrossFade("TVNormal");
        this.PauseQuestButtonAni.CrossFade("TVNormal");
        this.PauseTrackerButtonAni.CrossFade("TVNormal");
    }

    /// <summary>
    /// Also an entry point; unlike Resume, it clears CanPress and resets the stick counter.
    /// </summary>
    public void PauseHomeButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        CanPress = false;
        TVPauseScreen = true;
        TVGameScreen = false;

        // Animation
        SelectionNo = 1;
        ResponseTimeCount = 0;
        this.PauseHomeButtonAni.CrossFade("TVHighlight");
        this.PauseResumeButtonAni.CrossFade("TVNormal");
        this.PauseOptionsButtonAni.CrossFade("TVNormal");
        this.PauseQuestButtonAni.CrossFade("TVNormal");
        this.PauseTrackerButtonAni.CrossFade("TVNormal");
    }

    /// <summary>
    /// Private and called only from Update's pause block, so the screen flags are already set. It
    /// cross-fades just the buttons named here.
    /// </summary>
    void PauseOptionsButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        // Animation
        SelectionNo = 2;
        this.PauseOptionsButtonAni.CrossFade("TVHighlight");
        this.PauseHomeButtonAni.CrossFade("TVNormal");
        this.PauseQuestButtonAni.CrossFade("TVNormal");
    }

    void PauseQuestButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        // Animation
        SelectionNo = 3;
        this.PauseQuestButtonAni.CrossFade("TVHighlight");
        this.PauseHomeButtonAni.CrossFade("TVNormal");
        this.PauseOptionsButtonAni.CrossFade("TVNormal");
        this.PauseTrackerButtonAni.CrossFade("TVNormal");
    }

    void PauseTrackerButtonActivate()
    {
        if(this.MainLoop.TVVersion == false)
        {
            return;
        }

        // Animation
        SelectionNo = 4;
        this.PauseTrackerButtonAni.CrossFade("TVHighlight");
        this.PauseResumeButtonAni.CrossFade("TVNormal");
        this.PauseHomeButtonAni.CrossFade("TVNormal");
        this.PauseQuestButtonAni.CrossFade("TVNormal");
    }
}
