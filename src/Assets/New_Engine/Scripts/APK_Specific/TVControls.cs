/*
 * Lets a gamepad drive the menu, upgrades, shop and options screens through Rewired, by moving a
 * highlight among buttons and passing presses on to MenuMainLoop. Update runs the input block for
 * each screen whose flag is set. SelectionNo holds a numeric code for the highlighted control, and
 * the meaning of each code depends on the screen. The *Activate methods are the transitions: they
 * set the screen flags and SelectionNo, crossfade each button between "TVHighlight" and
 * "TVNormal", and reset the repeat counter. Scrolling lists move a target transform by
 * ScrollAmount, and Update eases the visible content toward that target.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

/// <summary>
/// Unity calls Awake first, which fetches the Rewired player and sizes the scroll step. Start then
/// selects Play. Update reads input every frame. LateUpdate runs after Update and reopens the
/// language dropdown while it is the selected control.
/// </summary>
public class TVControls : MonoBehaviour
{
    /// <summary>
    /// TVMenuScreen, TVUpgradeScreen, TVShopsScreen and TVOptionScreen each gate one block of
    /// Update. The blocks are checked in that order within one frame. A block that switches screens
    /// without returning lets the next screen's block run in the same frame.
    /// </summary>
    public bool TVMenuScreen;
    public bool TVUpgradeScreen;
    public bool TVShopsScreen;
    public bool TVOptionScreen;
    /// <summary>
    /// Set in Awake and cleared by the first A press on the menu. It lets that first press act
    /// before any A release has set CanPress.
    /// </summary>
    public bool FirstPlay;
    /// <summary>
    /// Becomes true when A is released. MenuPlayButtonActivate and OptionsButtonActivate clear it,
    /// so the A press that opened a screen has to be let go before it can press the button now
    /// highlighted there. Only the menu and options blocks check it.
    /// </summary>
    public bool CanPress;
    /// <summary>
    /// Fetched in Awake for playerId. All input goes through it, by the action names "Horizontal",
    /// "Vertical", "A" and "B".
    /// </summary>
    public Rewired.Player player;
    public int playerId = 0;
    /// <summary>
    /// Holds the last stick sample, with each axis clamped to -1..1. It is refreshed only on the
    /// repeat tick. The content easing, the sensitivity stepping and the options scroll read it
    /// every frame, so they keep acting on the previous sample until the next tick.
    /// </summary>
    public Vector3 LeftJoystick;
    public Vector3 RightJoystick;
    /// <summary>
    /// Stores the selection that was active when the options language dropdown opened. Moving left
    /// from the dropdown (code 40) returns to the scroll position (100) only when this is 100;
    /// otherwise it resets the options screen.
    /// </summary>
    int PrevNo;
    /// <summary>
    /// Menu codes: 0 Play, 1 Upgrades, 2 More, 3 language dropdown, 4 Quit, 30 Easy, 31 Expert.
    /// Upgrades and shop codes: below 100 is the item list, 200 watch ad, 201 back, 202 shop or
    /// restore, 300 yes, 301 no. Options codes: 0 close, 1 tutorial, 20 music, 21 invert, 30/31/32
    /// quality high/normal/low, 40 language, 50 sensitivity, 100 content scroll.
    /// </summary>
    public int SelectionNo;
    public float ScrollAmountDivider = 2.35f;
    /// <summary>
    /// Counts frames between stick samples. The menu acts on every 13th frame and the other screens
    /// on every 12th. Most activate methods reset it to 0, so a new selection holds for a full
    /// interval. At 60 frames per second, 12 frames is 0.2 s, so a held stick steps about five
    /// times a second.
    /// </summary>
    int ResponseTimeCount;
    /// <summary>
    /// World-space distance the list target moves for each item step. Awake sets it from the screen
    /// width.
    /// </summary>
    public float ScrollAmount;

	[Header("Menu Screen")]
    public Animation MenuPlayButtonAni;
    public Animation MenuQuitButtonAni;
    public Animation MenuUpgradesButtonAni;
    public Animation MenuMoreButtonAni;
    public Animation MenuEasyControlsButtonAni;
    public Animation MenuExpertControlsButtonAni;
    public Dropdown MenuLangaugeDropdown;

	[Header("Upgrades Screen")]
    public bool HaveSetupUpgrades;
    /// <summary>
    /// True while the yes/no prompt on the upgrades screen is up. It blocks vertical moves so the
    /// highlight stays on the prompt. UpgradesYesButtonActivate sets it, and the list activate
    /// methods clear it.
    /// </summary>
    public bool UpgradesConfirmOn;
	/// <summary>
	/// Index into UpgradesItemButtonAni of the highlighted item. It is the value handed to
	/// MenuMainLoop.ShopBuyItemClicked.
	/// </summary>
	public int UpgradeItemNo;
    /// <summary>
    /// UpgradeStartItemNo and UpgradeEndItemNo are the first and last filled slots found by
    /// UpgradesItemButtonActivate. They bound the left and right moves through the list.
    /// </summary>
    public int UpgradeStartItemNo;
    public int UpgradeEndItemNo;
    /// <summary>
    /// Null slots are allowed. The scanning methods skip them and step to the nearest filled slot.
    /// </summary>
    public Animation[] UpgradesItemButtonAni = new Animation[72];
    public Animation UpgradesBackButtonAni;
    public Animation UpgradesShopButtonAni;
    public Animation UpgradesWatchAdButtonAni;
    public Animation UpgradesYesButtonAni;
    public Animation UpgradesNoButtonAni;
    /// <summary>
    /// The visible list. UpgradesEndContentTransform is the target that moves by ScrollAmount per
    /// step, and Update eases this transform toward it.
    /// </summary>
    public Transform UpgradesContentTransform;
    public Transform UpgradesEndContentTransform;

	[Header("Shop Screen")]
	public bool HaveSetupShop;
    public bool ShopConfirmOn;
	/// <summary>
	/// Runs 0..6. It indexes ShopItemButtonAni and picks which MenuMainLoop shop method an A press
	/// calls.
	/// </summary>
	public int ShopItemNo;
    /// <summary>
    /// Holds one entry per product. ShopMoveContentPane, ShopMoveLeftContentPane,
    /// ShopItemButtonActivate and ShopItemAgainButtonActivate index it with no null check, so all
    /// seven are expected to be assigned.
    /// </summary>
    public Animation[] ShopItemButtonAni = new Animation[7];
    public Animation ShopBackButtonAni;
    public Animation ShopRestoreButtonAni;
    public Animation ShopYesButtonAni;
    public Animation ShopNoButtonAni;
    public Transform ShopContentTransform;
    public Transform ShopEndContentTransform;

	[Header("Options Screen")]
    public GameObject OptionPlayTutorialButtonObj;
    public GameObject OptionTVCloseButtonObj;
    public GameObject OptionCloseButtonObj;
    public GameObject OptionUpArrowButtonObj;
    public GameObject OptionDownArrowButtonObj;
    public GameObject OptionSocialViewObj;
    public GameObject OptionMoreGamesViewObj;
    public GameObject OptionMerchandiseViewObj;
    
    public Animation OptionUpArrowButtonAni;
    public Animation OptionDownArrowButtonAni;
    public Animation OptionPlayTutorialButtonAni;
    public Animation OptionCloseButtonAni;
    public Animation OptionMusicButtonAni;
    public Animation OptionInvertButtonAni;
    public Animation OptionQualityHighButtonAni;
    public Animation OptionQualityNormButtonAni;
    public Animation OptionQualityLowButtonAni;
    public Animation OptionSensitivityButtonAni;
    public Slider SensitivitySlider;
    /// <summary>
    /// A local copy of the sensitivity. SensitivityButtonActivate loads it from
    /// MenuMainLoop.SensitivityNo; it is then stepped, clamped to 0.1..0.9 and written to
    /// SensitivitySlider.
    /// </summary>
    public float SensitivityNo;
    /// <summary>
    /// OptionsButtonActivate sets it to 1. Selection 100 moves it by 0.001 per frame.
    /// </summary>
    public Scrollbar ContentSlider;
    public Toggle QualityHighCheckbox;
    public Toggle QualityNormCheckbox;
    public Toggle QualityLowCheckbox;
    public Toggle MusicCheckbox;
    public Toggle InvertYCheckbox;
    /// <summary>
    /// ButtonSound plays on highlight moves and dropdown changes; ButtonClickSound plays on
    /// presses.
    /// </summary>
    public AudioSource ButtonSound;
    public AudioSource ButtonClickSound;

    /// <summary>
    /// Start overwrites it with MenuMainLoop.OurDinoMainLoop.
    /// </summary>
    public MainLoop MainLoop;
    /// <summary>
    /// Receives every press. Its TVVersion flag makes many activate methods return early. Its
    /// AndroidVersion flag and ShopRestoreIAPButtonObj steer navigation.
    /// </summary>
    public MenuMainLoop MenuMainLoop;

    void Awake()
    {
        // Runs before Start, so the player exists before any input is read.
        player = ReInput.players.GetPlayer(playerId);
        // Picks the scroll step from the pixel width. For example, a 1920-wide screen gets 590 and
        // a 1280-wide screen gets 395.
        if (Screen.width > 1400)
        {
            ScrollAmount = 590;
        }
        else
        {
            ScrollAmount = 395;
        }
        // Lets the very first A press on the menu act without a prior release.
        FirstPlay = true;
    }

    // Use this for initialization
    void Start()
    {
        // TVMenuScreen and SelectionNo are set here directly. Menu input therefore runs even when
        // MenuPlayButtonActivate returns early because MenuMainLoop.TVVersion is false.
        MenuPlayButtonAni.enabled = false;
        TVMenuScreen = true;
        SelectionNo = 0;
        MenuPlayButtonAni.enabled = true;
        MenuPlayButtonActivate();

        // MenuMainLoop must already be assigned, since the call on the line above uses it too.
        MainLoop = MenuMainLoop.OurDinoMainLoop;
    }

    /// <summary>
    /// Clears all four screen flags. Update then ignores input until an activate method sets a flag
    /// again; SelectionNo and the highlights are left as they were.
    /// </summary>
    public void AllOff()
    {
        TVMenuScreen = false;
        TVUpgradeScreen = false;
        TVShopsScreen = false;
        TVOptionScreen = false;
    }

    void LateUpdate()
    {
        // Calls Show every frame while the language entry is selected (3 on the menu, 40 on
        // options). The stick handlers Hide the dropdown before changing its value, and this call
        // reopens it after Update.
        if (TVMenuScreen && SelectionNo == 3)
        {
            MenuLangaugeDropdown.Show();
        }
        if (TVOptionScreen && SelectionNo == 40)
        {
            MenuLangaugeDropdown.Show();
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Menu Screen
        if (TVMenuScreen)
        {
            // The repeat tick. Stick moves are handled on every 13th frame; button presses further
            // down are checked every frame.
            ResponseTimeCount++;
            if (ResponseTimeCount >= 13)
            {
                ResponseTimeCount = 0;
                LeftJoystick.x = Mathf.Clamp(player.GetAxis("Horizontal"), -1, 1);
                LeftJoystick.y = Mathf.Clamp(player.GetAxis("Vertical"), -1, 1);

                // While the dropdown is selected, the vertical stick steps the language value
                // within 0..9 instead of moving the highlight. At either end the value does not
                // change, and the code falls through to the horizontal checks. For example, value
                // 9 with the stick down leaves the value alone, then the x axis is checked.
                if (SelectionNo == 3)
                {
                    if (LeftJoystick.y > 0.75f)
                    {
                        if (MenuLangaugeDropdown.value > 0)
                        {
                            MenuLangaugeDropdown.Hide();
                            MenuLangaugeDropdown.value--;
                            ButtonSound.Play();
                            return;
                        }
                    }
                    else if (LeftJoystick.y < -0.75f)
                    {
                        if (MenuLangaugeDropdown.value < 9)
                        {
                            MenuLangaugeDropdown.Hide();
                            MenuLangaugeDropdown.value++;
                            ButtonSound.Play();
                            return;
                        }
                    }
                }
                else
                {
                    // Up moves Play to Quit, Expert to Easy, and Upgrades or More back to Play.
                    if (LeftJoystick.y > 0.75f)
                    {
                        if (SelectionNo == 0)
                        {
                            MenuQuitButtonActivate();
                            return;
                        }
                        else if (SelectionNo == 31)
                        {
                            MenuEasyButtonActivate();
                            return;
                        }
                        else if (SelectionNo > 0 && SelectionNo < 4)
                        {
                            MenuPlayButtonActivate();
                            return;
                        }
                    }
                    else if (LeftJoystick.y < -0.75f)
                    {
                        if (SelectionNo == 4)
                        {
                            MenuPlayButtonActivate();
                            return;
                        }
                        else if (SelectionNo == 30)
                        {
                            MenuExpertButtonActivate();
                            return;
                        }
                        else if (SelectionNo == 0)
                        {
                            MenuUpgradesButtonActivate();
                            return;
                        }
                    }
                }
                // Right moves Easy or Expert back to Play, Upgrades to More, and More to the
                // language dropdown.
                if (LeftJoystick.x > 0.5f)
                {
                    if (SelectionNo >= 30)
                    {
                        MenuPlayButtonActivate();
                        return;
                    }
                    else if (SelectionNo > 0 && SelectionNo < 3)
                    {
                        if (SelectionNo == 1)
                        {
                            MenuMoreButtonActivate();
                            return;
                        }
                        else if (SelectionNo == 2)
                        {
                            MenuLanguageButtonActivate();
                            return;
                        }
                    }
                }
                else if (LeftJoystick.x < -0.5f)
                {
                    if (SelectionNo == 0)
                    {
                        MenuEasyButtonActivate();
                        return;
                    }
                    else if (SelectionNo > 0 && SelectionNo > 1)
                    {
                        if (SelectionNo == 3)
                        {
                            MenuMoreButtonActivate();
                            return;
                        }
                        else if (SelectionNo == 2)
                        {
                            MenuUpgradesButtonActivate();
                            return;
                        }
                    }
                }
            }

            // Arms CanPress on release. Release is checked before press, so a quick tap within one
            // frame still counts.
            if (player.GetButtonUp("A"))
            {
                CanPress = true;
            }
            if (player.GetButtonDown("A"))
            {
                // The FirstPlay check lets the initial press through before any release has armed
                // CanPress.
                if (CanPress || FirstPlay)
                {
                    FirstPlay = false;
                    // A on Quit asks MenuMainLoop to quit; A on Play starts the game.
                    if (SelectionNo == 4)
                    {
                        ButtonClickSound.Play();
                        MenuMainLoop.DesktopQuitClicked();
                        return;
                    }
                    else if (SelectionNo == 0)
                    {
                        ButtonClickSound.Play();

                        MenuMainLoop.PlayClicked();
                        return;
                    }
                    else if (SelectionNo == 1)
                    {
                        ButtonClickSound.Play();
                        MenuMainLoop.UpgradeItemsClicked();
                        // The first visit runs the full list setup; later visits return to the
                        // last highlighted item and scroll target.
                        if (HaveSetupUpgrades == false)
                        {
                            UpgradesItemButtonActivate();
                        }
                        else
                        {
                            UpgradesItemAgainButtonActivate();
                        }
                        return;
                    }
                    // The controls selections have no return and no click sound. The highlight
                    // stays on the same button.
                    if (SelectionNo == 30)
                    {
                        MenuMainLoop.TVChangeControlsEasy();
                    }
                    if (SelectionNo == 31)
                    {
                        MenuMainLoop.TVChangeControlsExpert();
                    }
                    // More asks MenuMainLoop to open its view, then moves the controller onto the
                    // options screen.
                    if (SelectionNo == 2)
                    {
                        ButtonClickSound.Play();
                        MenuMainLoop.MoreClicked();
                        OptionsButtonActivate();
                        return;
                    }
                }
            }
            // B on the menu asks MenuMainLoop to quit and does not wait for CanPress.
            if (player.GetButtonDown("B"))
            {
                MenuMainLoop.DesktopQuitClicked();
            }
        }
        if (TVUpgradeScreen)
        {
            // The repeat tick for the upgrades screen is 12 frames.
            ResponseTimeCount++;
            if (ResponseTimeCount >= 12)
            {
                ResponseTimeCount = 0;
                LeftJoystick.x = Mathf.Clamp(player.GetAxis("Horizontal"), -1, 1);
                LeftJoystick.y = Mathf.Clamp(player.GetAxis("Vertical"), -1, 1);
                // While the prompt is up, vertical moves are ignored. Up moves the item list to
                // Watch Ad, and Back or Shop back to the list.
                if (LeftJoystick.y > 0.75f && !UpgradesConfirmOn)
                {
                    if (SelectionNo < 100)
                    {
                        UpgradesWatchAdButtonActivate();
                        return;
                    }
                    else if (SelectionNo > 200)
                    {
                        if (HaveSetupUpgrades == false)
                        {
                            UpgradesItemButtonActivate();
                        }
                        else
                        {
                            UpgradesItemAgainButtonActivate();
                        }
                        return;
                    }
                }
                else if (LeftJoystick.y < -0.75f && !UpgradesConfirmOn)
                {
                    if (SelectionNo == 200)
                    {
                        UpgradesItemAgainButtonActivate();
                        return;
                    }
                    else if (SelectionNo < 100)
                    {
                        UpgradesBackButtonActivate();
                        return;
                    }
                }
                // On the list, right steps to the next filled slot. There is no return after the
                // step, so the checks for 201 and 300 follow, but those cannot match a list code.
                // On Back, right moves to Shop; on Yes, right moves to No.
                if (LeftJoystick.x > 0.5f)
                {
                    if (SelectionNo < 100)
                    {
                        MoveContentPane(ScrollAmount);
                    }
                    if (SelectionNo == 201)
                    {
                        UpgradesShopButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 300)
                    {
                        UpgradesNoButtonActivate();
                        return;
                    }
                }
                else if (LeftJoystick.x < -0.5f)
                {
                    // Left mirrors the right moves: previous slot, Shop to Back, No to Yes.
                    if (SelectionNo < 100)
                    {
                        MoveLeftContentPane(ScrollAmount);
                    }
                    if (SelectionNo == 202)
                    {
                        UpgradesBackButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 301)
                    {
                        UpgradesYesButtonActivate();
                        return;
                    }
                }
            }

            // Runs every frame while the list is selected and the last sample had any horizontal
            // input. Each frame covers a quarter of the remaining gap. For example, content at x 0
            // with the target at -395 reaches -98.75 after one frame and about -172.8 after two.
            if (SelectionNo < 100 && LeftJoystick.x != 0)
            {
                UpgradesContentTransform.position = Vector3.Lerp(UpgradesContentTransform.position, UpgradesEndContentTransform.position, 0.25f);
            }

            //Pressing
            if (player.GetButtonDown("A"))
            {
                // Presses here do not check CanPress. GetButtonDown is true only in the frame the
                // button goes down, and Update returns in that frame after a screen switch. Watch
                // Ad starts the ad, then parks the highlight on Back.
                if (SelectionNo == 200)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.PlayUpgradeAd();
                    UpgradesBackButtonActivate();
                    return;
                }
                else if (SelectionNo == 201)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedBackButton();
                    MenuPlayButtonActivate();
                    return;
                }
                else if (SelectionNo == 202)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedSungaShopButton();
                    if (HaveSetupShop == false)
                    {
                        ShopItemButtonActivate();
                    }
                    else
                    {
                        ShopItemAgainButtonActivate();
                    }
                    return;
                }
                else if (SelectionNo == 300)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedBuyYesButton();
                    UpgradesItemAgainButtonActivate();
                    return;
                }
                else if (SelectionNo == 301)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedBuyNoButton();
                    UpgradesItemAgainButtonActivate();
                    return;
                }
                else if (SelectionNo < 100)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ShopBuyItemClicked(UpgradeItemNo);
                }
            }
            // B leaves the upgrades screen for the menu, even while the prompt is up.
            if (player.GetButtonDown("B"))
            {
                ButtonClickSound.Play();
                MenuMainLoop.ClickedBackButton();
                MenuPlayButtonActivate();
                return;
            }
        }
        if (TVShopsScreen)
        {
            // The shop's repeat tick is also 12 frames.
            ResponseTimeCount++;
            if (ResponseTimeCount >= 12)
            {
                ResponseTimeCount = 0;
                LeftJoystick.x = Mathf.Clamp(player.GetAxis("Horizontal"), -1, 1);
                LeftJoystick.y = Mathf.Clamp(player.GetAxis("Vertical"), -1, 1);

                // Up returns from Back or Restore to the list, and only when no prompt is up.
                if (LeftJoystick.y > 0.75f && !ShopConfirmOn && SelectionNo > 200)
                {
                    if (HaveSetupShop == false)
                    {
                        ShopItemButtonActivate();
                    }
                    else
                    {
                        ShopItemAgainButtonActivate();
                    }
                    return;
                }
                else if (LeftJoystick.y < -0.75f && !ShopConfirmOn)
                {
                    if (SelectionNo == 200)
                    {
                        ShopItemAgainButtonActivate();
                        return;
                    }
                    else if (SelectionNo < 100)
                    {
                        ShopBackButtonActivate();
                        return;
                    }
                }
                // On the list, right steps to the next product. On Back, right moves to Restore,
                // and only while MenuMainLoop's restore button object is active. On Yes, right
                // moves to No.
                if (LeftJoystick.x > 0.5f)
                {
                    if (SelectionNo < 100)
                    {
                        ShopMoveContentPane();
                    }
                    if (SelectionNo == 201 && MenuMainLoop.ShopRestoreIAPButtonObj.activeSelf == true)
                    {
                        ShopRestoreButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 300)
                    {
                        ShopNoButtonActivate();
                        return;
                    }
                }
                else if (LeftJoystick.x < -0.5f)
                {
                    if (SelectionNo < 100)
                    {
                        ShopMoveLeftContentPane();
                    }
                    if (SelectionNo == 202)
                    {
                        ShopBackButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 301)
                    {
                        ShopYesButtonActivate();
                        return;
                    }
                }
            }

            // The shop content uses the same quarter-step easing toward its target as the upgrades
            // list.
            if (SelectionNo < 100 && LeftJoystick.x != 0)
            {
                ShopContentTransform.position = Vector3.Lerp(ShopContentTransform.position, ShopEndContentTransform.position, 0.25f);
            }

            //Pressing
            if (player.GetButtonDown("A"))
            {
                // Back on the shop returns to the upgrades list at its last item.
                if (SelectionNo == 201)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedBackButton();
                    UpgradesItemAgainButtonActivate();
                    return;
                }
                else if (SelectionNo == 202)
                {
                    // Restore asks MenuMainLoop to restore purchases. The selection stays on
                    // Restore.
                    ButtonClickSound.Play();
                    MenuMainLoop.RestoreGoldenIAP();
                    return;
                }
                else if (SelectionNo == 300)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedBuyYesButton();
                    ShopItemAgainButtonActivate();
                    return;
                }
                else if (SelectionNo == 301)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.ClickedBuyNoButton();
                    ShopItemAgainButtonActivate();
                    return;
                }
                else if (SelectionNo < 100)
                {
                    ButtonClickSound.Play();
                    ShopYesButtonActivate();
                    if (ShopItemNo == 0)
                    {
                        MenuMainLoop.ShopHandFullItemClicked();
                    }
                    if (ShopItemNo == 1)
                    {
                        MenuMainLoop.ShopSatchelItemClicked();
                    }
                    if (ShopItemNo == 2)
                    {
                        MenuMainLoop.ShopBackPackItemClicked();
                    }
                    if (ShopItemNo == 3)
                    {
                        MenuMainLoop.ShopChestItemClicked();
                    }
                    if (ShopItemNo == 4)
                    {
                        MenuMainLoop.ShopCartItemClicked();
                    }
                    if (ShopItemNo == 5)
                    {
                        MenuMainLoop.ShopWagonItemClicked();
                    }
                    if (ShopItemNo == 6)
                    {
                        MenuMainLoop.ShopShedItemClicked();
                    }
                }
            }
            // B leaves the shop for the upgrades list, even while the prompt is up.
            if (player.GetButtonDown("B"))
            {
                ButtonClickSound.Play();
                MenuMainLoop.ClickedBackButton();
                UpgradesItemAgainButtonActivate();
                return;
            }
        }
        if (TVOptionScreen)
        {
            // The options repeat tick is 12 frames.
            ResponseTimeCount++;
            if (ResponseTimeCount >= 12)
            {
                ResponseTimeCount = 0;
                LeftJoystick.x = Mathf.Clamp(player.GetAxis("Horizontal"), -1, 1);
                LeftJoystick.y = Mathf.Clamp(player.GetAxis("Vertical"), -1, 1);

                if (LeftJoystick.y > 0.75f)
                {
                    // Up moves Tutorial to Close. From Sensitivity, up goes to Tutorial if it is
                    // shown, through OptionsButtonActivate, which also resets the scroll and hides
                    // the dropdown; otherwise it goes to Close.
                    if (SelectionNo == 1)
                    {
                        CloseButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 50)
                    {
                        if (OptionPlayTutorialButtonObj.activeSelf)
                        {
                            OptionsButtonActivate();
                        }
                        else
                        {
                            CloseButtonActivate();
                        }
                        return;
                    }
                    else if (SelectionNo == 20 || SelectionNo == 21)
                    {
                        SensitivityButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 30 || SelectionNo == 31 || SelectionNo == 32)
                    {
                        MusicButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 40)
                    {
                        if (MenuLangaugeDropdown.value > 0)
                        {
                            MenuLangaugeDropdown.Hide();
                            MenuLangaugeDropdown.value--;
                            ButtonSound.Play();
                            return;
                        }
                    }
                }
                else if (LeftJoystick.y < -0.75f)
                {
                    // From Close, down goes to Tutorial through OptionsButtonActivate if Tutorial
                    // is shown; otherwise it goes to Sensitivity.
                    if (SelectionNo == 0)
                    {
                        if (OptionPlayTutorialButtonObj.activeSelf)
                        {
                            OptionsButtonActivate();
                        }
                        else
                        {
                            SensitivityButtonActivate();
                        }
                        return;
                    }
                    else if (SelectionNo == 1)
                    {
                        SensitivityButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 50)
                    {
                        MusicButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 20 || SelectionNo == 21)
                    {
                        if (MenuMainLoop.AndroidVersion == true)
                        {
                            QualityHighButtonActivate();
                        }
                        else
                        {
                            DownArrowButtonActivate();
                        }
                        return;
                    }
                    else if (SelectionNo == 30 || SelectionNo == 31 || SelectionNo == 32)
                    {
                        DownArrowButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 40)
                    {
                        // On the language entry, down raises the dropdown value, stopping at 9.
                        if (MenuLangaugeDropdown.value < 9)
                        {
                            MenuLangaugeDropdown.Hide();
                            MenuLangaugeDropdown.value++;
                            ButtonSound.Play();
                            return;
                        }
                    }
                }
                // Right steps Music to Invert and moves along the quality row. It opens the
                // language dropdown from Tutorial, Invert, Low quality or the scroll.
                if (LeftJoystick.x > 0.5f)
                {
                    if (SelectionNo == 20)
                    {
                        InvertButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 30)
                    {
                        QualityNormButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 31)
                    {
                        QualityLowButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 1)
                    {
                        OptionLanguageButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 21)
                    {
                        OptionLanguageButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 32)
                    {
                        OptionLanguageButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 100)
                    {
                        OptionLanguageButtonActivate();
                        return;
                    }
                }
                else if (LeftJoystick.x < -0.5f)
                {
                    if (SelectionNo == 21)
                    {
                        MusicButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 32)
                    {
                        QualityNormButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 31)
                    {
                        QualityHighButtonActivate();
                        return;
                    }
                    else if (SelectionNo == 40)
                    {
                        // Leaving the dropdown goes back to the scroll if it was opened from
                        // there. Otherwise the options screen resets to its first selection.
                        if (PrevNo == 100)
                        {
                            SelectionNo = 100;
                            MenuLangaugeDropdown.Hide();
                        }
                        else
                        {
                            OptionsButtonActivate();
                        }
                        return;
                    }
                }

            }
            //Sensitivity
            if (SelectionNo == 50)
            {
                // Runs every frame on the last stick sample, 0.00125 per frame, so going from 0.1
                // to 0.9 takes 640 frames. The return skips press handling in that frame.
                if (LeftJoystick.x > 0.5f)
                {
                    SensitivityRight();
                    return;
                }
                else if (LeftJoystick.x < -0.5f)
                {
                    SensitivityLeft();
                    return;
                }
            }
            //Content Slider
            if (SelectionNo == 100)
            {
                // Runs every frame on the last sample, 0.001 per frame, so scrolling from 1 to 0
                // takes 1000 frames. Pushing up when the scroll is already at 1 leaves it and
                // selects High quality.
                if (LeftJoystick.y > 0.75f)
                {
                    if (ContentSlider.value < 1f)
                    {
                        ContentSlider.value += 0.001f;
                    }
                    else
                    {
                        QualityHighButtonActivate();
                    }
                }
                if (LeftJoystick.y < -0.75f && ContentSlider.value > 0)
                {
                    ContentSlider.value -= 0.001f;
                }
            }
            //Pressing
            if (player.GetButtonUp("A"))
            {
                // Arms CanPress on release, the same way as on the menu.
                CanPress = true;
            }
            // Presses need CanPress, so the press that opened the options screen cannot also press
            // Tutorial or Close.
            if (player.GetButtonDown("A") && CanPress)
            {
                if (SelectionNo == 0)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.MoreClosed();
                    return;
                }
                else if (SelectionNo == 1)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.TutorialPlayClicked();
                    return;
                }
                else if (SelectionNo == 20)
                {
                    // Each toggle press calls MenuMainLoop, then flips the matching checkbox.
                    // Setting Toggle.isOn also raises the toggle's onValueChanged event.
                    ButtonClickSound.Play();
                    MenuMainLoop.MusicClicked();
                    if (MusicCheckbox.isOn)
                    {
                        MusicCheckbox.isOn = false;
                    }
                    else
                    {
                        MusicCheckbox.isOn = true;
                    }
                    return;
                }
                else if (SelectionNo == 21)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.InvertYClicked();
                    if (InvertYCheckbox.isOn)
                    {
                        InvertYCheckbox.isOn = false;
                    }
                    else
                    {
                        InvertYCheckbox.isOn = true;
                    }
                    return;
                }
                else if (SelectionNo == 30)
                {
                    // Each quality press flips only its own checkbox. The other two quality
                    // checkboxes are not changed here.
                    ButtonClickSound.Play();
                    MenuMainLoop.QualityHighClicked();
                    if (QualityHighCheckbox.isOn)
                    {
                        QualityHighCheckbox.isOn = false;
                    }
                    else
                    {
                        QualityHighCheckbox.isOn = true;
                    }
                    return;
                }
                else if (SelectionNo == 31)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.QualityNormClicked();
                    if (QualityNormCheckbox.isOn)
                    {
                        QualityNormCheckbox.isOn = false;
                    }
                    else
                    {
                        QualityNormCheckbox.isOn = true;
                    }
                    return;
                }
                else if (SelectionNo == 32)
                {
                    ButtonClickSound.Play();
                    MenuMainLoop.QualityLowClicked();
                    if (QualityLowCheckbox.isOn)
                    {
                        QualityLowCheckbox.isOn = false;
                    }
                    else
                    {
                        QualityLowCheckbox.isOn = true;
                    }
                    return;
                }
            }
            // B closes the options screen through MenuMainLoop, and it too needs CanPress.
            if (player.GetButtonDown("B") && CanPress)
            {
                ButtonClickSound.Play();
                MenuMainLoop.MoreClosed();
                return;
            }
        }
    }
    
    /// <summary>
    /// Enters or resets the options screen. It turns the menu flag off, disarms CanPress and puts
    /// every option button back to "TVNormal" before choosing the first selection.
    /// </summary>
    public void OptionsButtonActivate()
    {
        TVOptionScreen = true;
        TVMenuScreen = false;
        CanPress = false;
        // Puts the scroll at 1. Up from the scroll then leaves it at once, and down scrolls from
        // that end.
        ContentSlider.value = 1;
        MenuLangaugeDropdown.Hide();
        // Shows the TV close button and the down arrow, and hides the up arrow, the regular close
        // button and the three extra views.
        OptionTVCloseButtonObj.SetActive(true);
        OptionDownArrowButtonObj.SetActive(true);
        OptionUpArrowButtonObj.SetActive(false);
        OptionCloseButtonObj.SetActive(false);
        OptionSocialViewObj.SetActive(false);
        OptionMoreGamesViewObj.SetActive(false);
        OptionMerchandiseViewObj.SetActive(false);
        OptionSensitivityButtonAni.CrossFade("TVNormal");
        OptionCloseButtonAni.CrossFade("TVNormal");
        OptionMusicButtonAni.CrossFade("TVNormal");
        OptionInvertButtonAni.CrossFade("TVNormal");
        OptionQualityHighButtonAni.CrossFade("TVNormal");
        OptionQualityNormButtonAni.CrossFade("TVNormal");
        OptionQualityLowButtonAni.CrossFade("TVNormal");
        // Selects Tutorial (1) when its object is shown; otherwise selects Close (0).
        if (OptionPlayTutorialButtonObj.activeSelf)
        {
            OptionPlayTutorialButtonAni.CrossFade("TVHighlight");
            SelectionNo = 1;
        }
        else
        {
            OptionCloseButtonAni.CrossFade("TVHighlight");
            SelectionNo = 0;
        }
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void SensitivityButtonActivate()
    {
        // Starts from MenuMainLoop's stored value, so stepping continues from the current setting.
        SensitivityNo = MenuMainLoop.SensitivityNo;
        OptionSensitivityButtonAni.CrossFade("TVHighlight");
        OptionCloseButtonAni.CrossFade("TVNormal");
        OptionPlayTutorialButtonAni.CrossFade("TVNormal");
        OptionMusicButtonAni.CrossFade("TVNormal");
        SelectionNo = 50;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void SensitivityLeft()
    {
        // The lower clamp keeps the value from going below 0.1. For example, 0.1009 minus 0.00125
        // becomes 0.1.
        SensitivityNo -= 0.00125f;
        if (SensitivityNo < 0.1f)
        {
            SensitivityNo = 0.1f;
        }
        SensitivitySlider.value = SensitivityNo;
    }
    public void SensitivityRight()
    {
        // The upper clamp keeps the value from going above 0.9.
        SensitivityNo += 0.00125f;
        if (SensitivityNo > 0.9f)
        {
            SensitivityNo = 0.9f;
        }
        SensitivitySlider.value = SensitivityNo;
    }
    /// <summary>
    /// Selects the scroll (100). This selection is shown by crossfading OptionUpArrowButtonAni, and
    /// it resets the quality row.
    /// </summary>
    public void DownArrowButtonActivate()
    {
        OptionUpArrowButtonAni.CrossFade("TVHighlight");
        OptionQualityHighButtonAni.CrossFade("TVNormal");
        OptionQualityNormButtonAni.CrossFade("TVNormal");
        OptionQualityLowButtonAni.CrossFade("TVNormal");
        SelectionNo = 100;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void CloseButtonActivate()
    {
        // Resets Tutorial and Sensitivity, the two controls that lead to Close.
        OptionCloseButtonAni.CrossFade("TVHighlight");
        OptionPlayTutorialButtonAni.CrossFade("TVNormal");
        OptionSensitivityButtonAni.CrossFade("TVNormal");
        SelectionNo = 0;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void MusicButtonActivate()
    {
        // Resets every control Music can be reached from: Sensitivity, Tutorial, Invert and the
        // quality row.
        OptionMusicButtonAni.CrossFade("TVHighlight");
        OptionSensitivityButtonAni.CrossFade("TVNormal");
        OptionPlayTutorialButtonAni.CrossFade("TVNormal");
        OptionInvertButtonAni.CrossFade("TVNormal");
        OptionQualityHighButtonAni.CrossFade("TVNormal");
        OptionQualityNormButtonAni.CrossFade("TVNormal");
        OptionQualityLowButtonAni.CrossFade("TVNormal");
        SelectionNo = 20;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void InvertButtonActivate()
    {
        // Invert is reached only from Music, so only Music is reset.
        OptionInvertButtonAni.CrossFade("TVHighlight");
        OptionMusicButtonAni.CrossFade("TVNormal");
        SelectionNo = 21;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void QualityHighButtonActivate()
    {
        // High is reached from Music, Normal or the scroll, so those neighbours are reset.
        OptionQualityHighButtonAni.CrossFade("TVHighlight");
        OptionMusicButtonAni.CrossFade("TVNormal");
        OptionInvertButtonAni.CrossFade("TVNormal");
        OptionQualityNormButtonAni.CrossFade("TVNormal");
        OptionQualityLowButtonAni.CrossFade("TVNormal");
        SelectionNo = 30;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void QualityNormButtonActivate()
    {
        // Selects Normal quality and resets Music, Invert and the other two quality options.
        OptionQualityNormButtonAni.CrossFade("TVHighlight");
        OptionMusicButtonAni.CrossFade("TVNormal");
        OptionInvertButtonAni.CrossFade("TVNormal");
        OptionQualityHighButtonAni.CrossFade("TVNormal");
        OptionQualityLowButtonAni.CrossFade("TVNormal");
        SelectionNo = 31;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void QualityLowButtonActivate()
    {
        // Selects Low quality and resets Music, Invert and the other two quality options.
        OptionQualityLowButtonAni.CrossFade("TVHighlight");
        OptionMusicButtonAni.CrossFade("TVNormal");
        OptionInvertButtonAni.CrossFade("TVNormal");
        OptionQualityHighButtonAni.CrossFade("TVNormal");
        OptionQualityNormButtonAni.CrossFade("TVNormal");
        SelectionNo = 32;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }
    public void OptionLanguageButtonActivate()
    {
        // Opens the dropdown and remembers the selection it came from in PrevNo. Music,
        // Sensitivity and Close are not reset here.
        MenuLangaugeDropdown.Show();
        PrevNo = SelectionNo;
        OptionPlayTutorialButtonAni.CrossFade("TVNormal");
        OptionInvertButtonAni.CrossFade("TVNormal");
        OptionQualityHighButtonAni.CrossFade("TVNormal");
        OptionQualityNormButtonAni.CrossFade("TVNormal");
        OptionQualityLowButtonAni.CrossFade("TVNormal");
        SelectionNo = 40;
        ResponseTimeCount = 0;
        ButtonSound.Play();
    }

    public void ShopMoveLeftContentPane()
    {
        // Stops at product 0. Each step moves the target right by ScrollAmount, and Update eases
        // the content after it.
        if (ShopItemNo > 0)
        {
            ButtonSound.Play();
            ShopEndContentTransform.position = new Vector3(ShopEndContentTransform.position.x + ScrollAmount, ShopEndContentTransform.position.y, ShopEndContentTransform.position.z);
            // Resets all seven products, then highlights the new one.
            for (int i = 0; i < 7; i++)
            {
                ShopItemButtonAni[i].CrossFade("TVNormal");
            }
            ShopItemNo--;
            ShopItemButtonAni[ShopItemNo].CrossFade("TVHighlight");
        }
    }

    public void ShopMoveContentPane()
    {
        // Stops at product 6. For example, with ScrollAmount 395, going from product 0 to 1 moves
        // the target x by -395.
        if (ShopItemNo < 6)
        {
            ButtonSound.Play();
            ShopEndContentTransform.position = new Vector3(ShopEndContentTransform.position.x - ScrollAmount, ShopEndContentTransform.position.y, ShopEndContentTransform.position.z);
            for (int i = 0; i < 7; i++)
            {
                ShopItemButtonAni[i].CrossFade("TVNormal");
            }
            ShopItemNo++;
            ShopItemButtonAni[ShopItemNo].CrossFade("TVHighlight");
        }
    }
    /// <summary>
    /// Returns to the shop list and keeps ShopItemNo and the scroll target. Unlike the first-time
    /// setup, it has no TVVersion check and plays no sound.
    /// </summary>
    public void ShopItemAgainButtonActivate()
    {
        TVShopsScreen = true;
        TVUpgradeScreen = false;
        ShopItemButtonAni[ShopItemNo].CrossFade("TVHighlight");
        ShopBackButtonAni.CrossFade("TVNormal");
        ShopRestoreButtonAni.CrossFade("TVNormal");
        ShopConfirmOn = false;
        SelectionNo = 0;
        ResponseTimeCount = 0;
    }
    /// <summary>
    /// The first-time shop setup. It highlights product 0 and marks the shop as set up; the scroll
    /// target is not moved.
    /// </summary>
    void ShopItemButtonActivate() 
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVShopsScreen = true;
        TVUpgradeScreen = false;
        SelectionNo = 0;
        ResponseTimeCount = 0;
        ShopItemNo = 0;
        for (int i = 0; i < 7; i++)
        {
            ShopItemButtonAni[i].CrossFade("TVNormal");
        }
        ShopItemButtonAni[0].CrossFade("TVHighlight");
        ShopBackButtonAni.CrossFade("TVNormal");
        ShopRestoreButtonAni.CrossFade("TVNormal");
        ShopConfirmOn = false;
        HaveSetupShop = true;
    }
    /// <summary>
    /// Puts up the purchase prompt. Setting ShopConfirmOn locks vertical moves until the list is
    /// selected again.
    /// </summary>
    public void ShopYesButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 300;
        ShopConfirmOn = true;
        ShopYesButtonAni.CrossFade("TVHighlight");
        ShopNoButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Moves within the prompt and leaves ShopConfirmOn as it is.
    /// </summary>
    void ShopNoButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 301;
        ShopNoButtonAni.CrossFade("TVHighlight");
        ShopYesButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Unlike the move methods, it skips null product slots.
    /// </summary>
    void ShopBackButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVShopsScreen = true;
        TVUpgradeScreen = false;
        SelectionNo = 201;
        ResponseTimeCount = 0;
        for (int i = 0; i < 7; i++)
        {
            if (ShopItemButtonAni[i] != null)
            {
                ShopItemButtonAni[i].CrossFade("TVNormal");
            }
        }
        ShopBackButtonAni.CrossFade("TVHighlight");
        ShopRestoreButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Reachable only from Back, and only while the restore button object is active.
    /// </summary>
    void ShopRestoreButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVShopsScreen = true;
        TVUpgradeScreen = false;
        SelectionNo = 202;
        ShopRestoreButtonAni.CrossFade("TVHighlight");
        ShopBackButtonAni.CrossFade("TVNormal");
    }
    public void MoveLeftContentPane(float value)
    {
        // Does nothing at the first filled slot. The target moves right by ScrollAmount for each
        // step.
        if (UpgradeItemNo > UpgradeStartItemNo)
        {
            ButtonSound.Play();
            UpgradesEndContentTransform.position = new Vector3(UpgradesEndContentTransform.position.x + ScrollAmount, UpgradesEndContentTransform.position.y, UpgradesEndContentTransform.position.z);
            bool setNextUp = false;
            // Scans down from the top slot, resets every filled slot, and highlights the first
            // filled slot below the current one. For example, with slots 0, 1 and 4 filled and
            // item 4 highlighted, it lands on 1.
            for (int i = 71; i >= 0; i--)
            {
                if (UpgradesItemButtonAni[i] != null)
                {
                    UpgradesItemButtonAni[i].CrossFade("TVNormal");
                    if (setNextUp == false && i < UpgradeItemNo)
                    {
                        UpgradesItemButtonAni[i].CrossFade("TVHighlight");
                        UpgradeItemNo = i;
                        setNextUp = true;
                    }
                }
            }
        }
    }
    public void MoveContentPane(float value)
    {
        // Does nothing at the last filled slot. The target moves left by ScrollAmount for each
        // step.
        if (UpgradeItemNo < UpgradeEndItemNo)
        {
            ButtonSound.Play();
            UpgradesEndContentTransform.position = new Vector3(UpgradesEndContentTransform.position.x - ScrollAmount, UpgradesEndContentTransform.position.y, UpgradesEndContentTransform.position.z);
            bool setNextUp = false;
            // Scans up and highlights the first filled slot above the current one. For example,
            // with slots 0, 1 and 4 filled, going right from 1 lands on 4.
            for (int i = 0; i < 72; i++)
            {
                if (UpgradesItemButtonAni[i] != null)
                {
                    UpgradesItemButtonAni[i].CrossFade("TVNormal");
                    if (setNextUp == false && i > UpgradeItemNo)
                    {
                        UpgradesItemButtonAni[i].CrossFade("TVHighlight");
                        UpgradeItemNo = i;
                        setNextUp = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns to the upgrades list at UpgradeItemNo without rescanning. It has no TVVersion check
    /// and plays no sound.
    /// </summary>
    void UpgradesItemAgainButtonActivate()
    {
        TVUpgradeScreen = true;
        TVShopsScreen = false;
        TVMenuScreen = false;
        UpgradesItemButtonAni[UpgradeItemNo].CrossFade("TVHighlight");
        UpgradesWatchAdButtonAni.CrossFade("TVNormal");
        UpgradesBackButtonAni.CrossFade("TVNormal");
        UpgradesShopButtonAni.CrossFade("TVNormal");
        UpgradesConfirmOn = false;
        SelectionNo = 0;
        ResponseTimeCount = 0;
    }
    /// <summary>
    /// The first-time setup of the upgrades list. It does not move the scroll target.
    /// </summary>
    void UpgradesItemButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVUpgradeScreen = true;
        TVShopsScreen = false;
        TVMenuScreen = false;
        SelectionNo = 0;
        ResponseTimeCount = 0;
        bool setNextUp = false;
        // The first filled slot becomes both the selection and UpgradeStartItemNo. Each later
        // filled slot overwrites UpgradeEndItemNo, so the last one wins. For example, slots 0, 1
        // and 4 give start 0 and end 4. With a single filled slot, UpgradeEndItemNo keeps its
        // earlier value.
        for (int i = 0; i < 72; i++)
        {
            if (UpgradesItemButtonAni[i] != null)
            {
                if (setNextUp == false)
                {
                    UpgradesItemButtonAni[i].CrossFade("TVHighlight");
                    UpgradeItemNo = i;
                    UpgradeStartItemNo = UpgradeItemNo;
                    setNextUp = true;
                }
                else
                {
                    UpgradesItemButtonAni[i].CrossFade("TVNormal");
                    UpgradeEndItemNo = i;
                }
            }
        }
        UpgradesWatchAdButtonAni.CrossFade("TVNormal");
        UpgradesBackButtonAni.CrossFade("TVNormal");
        UpgradesShopButtonAni.CrossFade("TVNormal");
        UpgradesConfirmOn = false;
        HaveSetupUpgrades = true;
    }
    /// <summary>
    /// Moves the highlight off the list onto Watch Ad, resetting every filled item slot.
    /// </summary>
    void UpgradesWatchAdButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 200;
        ResponseTimeCount = 0;
        UpgradesWatchAdButtonAni.CrossFade("TVHighlight");
        for (int i = 0; i < 72; i++)
        {
            if (UpgradesItemButtonAni[i] != null)
            {
                UpgradesItemButtonAni[i].CrossFade("TVNormal");
            }
        }
        UpgradesBackButtonAni.CrossFade("TVNormal");
        UpgradesShopButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Selects Back (201) and resets every filled item slot.
    /// </summary>
    void UpgradesBackButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVUpgradeScreen = true;
        TVMenuScreen = false;
        SelectionNo = 201;
        ResponseTimeCount = 0;
        for (int i = 0; i < 72; i++)
        {
            if (UpgradesItemButtonAni[i] != null)
            {
                UpgradesItemButtonAni[i].CrossFade("TVNormal");
            }
        }
        UpgradesBackButtonAni.CrossFade("TVHighlight");
        UpgradesWatchAdButtonAni.CrossFade("TVNormal");
        UpgradesShopButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Reachable only by moving right from Back.
    /// </summary>
    void UpgradesShopButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVUpgradeScreen = true;
        TVMenuScreen = false;
        SelectionNo = 202;
        UpgradesShopButtonAni.CrossFade("TVHighlight");
        UpgradesBackButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Public. It is the only method here that sets UpgradesConfirmOn, which locks vertical moves
    /// on the upgrades screen.
    /// </summary>
    public void UpgradesYesButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 300;
        UpgradesConfirmOn = true;
        UpgradesYesButtonAni.CrossFade("TVHighlight");
        UpgradesNoButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Moves within the prompt and leaves UpgradesConfirmOn as it is.
    /// </summary>
    void UpgradesNoButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 301;
        UpgradesNoButtonAni.CrossFade("TVHighlight");
        UpgradesYesButtonAni.CrossFade("TVNormal");
    }

    /// <summary>
    /// Returns to the menu from any screen. It clears the other screen flags, disarms CanPress,
    /// hides the dropdown and resets every menu button before highlighting Play.
    /// </summary>
    public void MenuPlayButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        TVMenuScreen = true;
        TVUpgradeScreen = false;
        TVShopsScreen = false;
        TVOptionScreen = false;
        CanPress = false;
        SelectionNo = 0;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuLangaugeDropdown.Hide();
        MenuPlayButtonAni.CrossFade("TVHighlight");
        MenuQuitButtonAni.CrossFade("TVNormal");
        MenuUpgradesButtonAni.CrossFade("TVNormal");
        MenuMoreButtonAni.CrossFade("TVNormal");
        MenuEasyControlsButtonAni.CrossFade("TVNormal");
        MenuExpertControlsButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Quit is reached only by moving up from Play, so only Play is reset.
    /// </summary>
    void MenuQuitButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 4;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuQuitButtonAni.CrossFade("TVHighlight");
        MenuPlayButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Reached from Play (down) or More (left), so both are reset.
    /// </summary>
    void MenuUpgradesButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 1;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuLangaugeDropdown.Hide();
        MenuUpgradesButtonAni.CrossFade("TVHighlight");
        MenuPlayButtonAni.CrossFade("TVNormal");
        MenuMoreButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Reached from Upgrades (right) or the dropdown (left). Hiding the dropdown covers the second
    /// case.
    /// </summary>
    void MenuMoreButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 2;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuLangaugeDropdown.Hide();
        MenuMoreButtonAni.CrossFade("TVHighlight");
        MenuUpgradesButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// The dropdown has no highlight animation of its own. Opening it is what marks the selection,
    /// and LateUpdate keeps it open.
    /// </summary>
    void MenuLanguageButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 3;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuLangaugeDropdown.Show();
        MenuUpgradesButtonAni.CrossFade("TVNormal");
        MenuMoreButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Reached from Play (left) or Expert (up), so both are reset, along with Upgrades.
    /// </summary>
    void MenuEasyButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 30;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuEasyControlsButtonAni.CrossFade("TVHighlight");
        MenuExpertControlsButtonAni.CrossFade("TVNormal");
        MenuUpgradesButtonAni.CrossFade("TVNormal");
        MenuPlayButtonAni.CrossFade("TVNormal");
    }
    /// <summary>
    /// Reached only from Easy (down). Play and Upgrades are reset as well.
    /// </summary>
    void MenuExpertButtonActivate()
    {
        if (MenuMainLoop.TVVersion == false)
        {
            return;
        }
        SelectionNo = 31;
        ResponseTimeCount = 0;
        ButtonSound.Play();
        MenuExpertControlsButtonAni.CrossFade("TVHighlight");
        MenuEasyControlsButtonAni.CrossFade("TVNormal");
        MenuUpgradesButtonAni.CrossFade("TVNormal");
        MenuPlayButtonAni.CrossFade("TVNormal");
    }
}
