/*
 * Holds the menu controller's state: the build and game flags, links to the round's MainLoop and
 * the shared scripts, the menu, loading and options objects and settings, the per-item shop
 * arrays, the currency-pack product IDs and store-wait counters, and the try-me images. MainLoop
 * reads several of these directly during a round.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuMainLoop : MonoBehaviour
{
	[Header("Version")]
	public bool			FreeVersion;
	public bool			AllUnlockedVersion;
	public bool			AdRemove;
	public bool			AmazonTVVersion;
	public bool			AndroidTVVersion;
	public bool			IOSTVVersion;
	public bool			TVVersion;
	public bool			AndroidVersion;
	public bool			KindleVersion;
	public bool			AmazonVersion;
	public bool			AmazonUnderVersion;
	public bool			IosVersion;
	public bool			IphoneVersion;
	public bool			IpadVersion;
	public bool			UniversalVersion;
	public bool			MacVersion;
	public bool			Win10Version;

	[Header("Game")]
	public bool			ZombieFortress;
	public bool			ZombieDinoGame;
	public bool			ZombieIceAgeGame;
	public bool			ZombieSafariGame;
	public bool			ZombieTrophyGame;
	public bool			AssassinGame;
	public bool			IceAgeGame;
	public bool			Safari2Game;
	public bool			Dino2Game;
	public bool			TrophyHuntGame;
	public bool			DinoSafariGame;
	public bool			Safari4x4Game;

	[Header("Scripts")]
	public MainLoop		OurDinoMainLoop;
	public GameControlScripts GameScript;
	public Etc			OurEtc;
	public Fade			FadeScript;
	/// <summary>
	/// MainLoop.VarInit switches these controls off at the start of a round, and OptionsClicked
	/// focuses their options button on TV builds.
	/// </summary>
	public TVControls	TVControls;
	/// <summary>
	/// MainLoop.PlayDieAd plays its video ad and revives the Ranger when the ad calls back.
	/// </summary>
	public AmazonAds	OurAmazonAds;
	public AmazonIAPEventListener AmazonIAPEventListenerObj;

	[Header("Menu")]
	public bool			MenuScreen;
	public bool			MenuScreenUpdate;
	public bool			LoadScreenUpdate;
	public bool			MainAllLoaded;
	public bool			ScrollIntoMenu;
	public bool			ScrollOpen;
	public bool			ScrollClose;
	/// <summary>
	/// MainLoop.VarInit copies this into its Tutorial flag, and MainLoop.TutorialEnd clears it so
	/// the next start is a real round.
	/// </summary>
	public bool			TutorialSelected;
	public bool			SliderGame;
	public int			TmpLoadValue;
	/// <summary>
	/// MainLoop.OptionsClicked shows this over the paused game.
	/// </summary>
	public GameObject	MenuViewObj;
	public GameObject	GUIMenuViewObj;
	public GameObject	MenuButtonsViewObj;
	public GameObject	MenuCamerasObj;
	public GameObject	MenuSceneItemsObj;
	public GameObject	MenuRangerObj;
	public Animation	MenuRangerAnimation;
	public AudioSource	GunReloadSound;
	public Animation	ScrollMenuAnimation;
	public AudioSource	ScrollMenuSound;
	public GameObject	MenuPlayButtonObj;
	public GameObject	MenuPlayButtonOnlyObj;
	public GameObject	IosPlayButtonObj;
	public GameObject	MenuAwardsButtonObj;
	public GameObject	MenuLeaderButtonObj;
	public GameObject	DesktopPlayButtonObj;
	public GameObject	DesktopQuitButtonObj;
	public GameObject	UpgradeButtonObj;
	public GameObject	MoreButtonObj;
	public GameObject	GUIControlsObj;
	public GameObject	FadeCanvasObj;

	[Header("Loading")]
	public GameObject	LoadingBurnObj;
	public GameObject	LoadingWordObj;

	[Header("Options")]
	public GameObject	GUIMoreViewObj;
	public GameObject	QualityRadioObj;
	public GameObject	PlayTutorialButtonObj;
	public GameObject	KeysCheckboxObj;
	public GameObject	GyroCheckboxObj;
	public bool			GyroAvailable;
	public Slider		SensitivitySliderUI;
	public float		SensitivityNo;
	public AudioSource	MusicTheme;
	public bool			MusicOn;
	public bool			InvertYOn;
	public bool			TVExpertControls;

	[Header("Upgrades")]
	public GameObject	GUIUpgradesViewObj;
	public GameObject	GUIItemsShopViewObj;
	public GameObject	UpgradesConfirmObj;
	public GameObject	ShopBuyAmountObj;
	public int			SungaAmount;
	public int			ShopItemNo;
	/// <summary>
	/// This is the number of entries MainLoop.VarInit reads from ShopSQBought. It must stay within
	/// the length of the 72-entry arrays below and of MainLoop.AnimalsUnlocked.
	/// </summary>
	public int			ShopMaxItems = 72;
	public int			UpgradeAdSungas = 10;
	/// <summary>
	/// All of the shop arrays are sized 72 and are read by the same item number.
	/// </summary>
	public GameObject[]	ShopBuyChoiceObj = new GameObject[72];
	public GameObject[]	ShopSQImageObj = new GameObject[72];
	public GameObject[]	ShopSQDarkImageObj = new GameObject[72];
	public GameObject[]	ShopSQSunga = new GameObject[72];
	public GameObject[]	ShopSQSungaCostObj = new GameObject[72];
	public Text[]		ShopSQSungaPaidLabel = new Text[72];
	public int[]		ShopSQSungaCost = new int[72];
	/// <summary>
	/// MainLoop.VarInit unlocks an item for the round when its entry here is true.
	/// </summary>
	public bool[]		ShopSQBought = new bool[72];

	[Header("Sunga Shop")]
	public bool			SungaShopScene;
	public int			ShopSungaItemNo;
	/// <summary>
	/// This holds seven product IDs, the same count as SungaShopBuyChoiceObj.
	/// </summary>
	public string[]		SungaShopProductID = { "sungas.handful", "sungas.satchel", "sungas.backpack", "sungas.chest", "sungas.cart", "sungas.wagon", "sungas.shed" };
	public GameObject	GUIShopViewObj;
	public GameObject	GUISungaShopViewObj;
	public GameObject	ShopConfirmObj;
	public GameObject	SungaShopButtonObj;
	public GameObject[]	SungaShopBuyChoiceObj = new GameObject[7];
	public GameObject	SungaShopDisclosureObj;
	public GameObject	SungaShopDisabledObj;
	public GameObject	SungaShopFadeObj;
	public GameObject	SungaShopPleaseWaitObj;
	public GameObject	BackButtonDisableObj;
	public GameObject	ShopRestoreIAPButtonObj;
	public bool			ContactingStore;
	public int			ContactingStoreWait;
	public int			ContactingStoreCount;
	public bool			GoldenBoneBuy;

	[Header("Try Me")]
	public GameObject	TryMeObj;
	public Image		TryMeSprite;
	/// <summary>
	/// TryMeReplaceSprite and AmazonTryMe both have 17 entries, and TryMeMax is set one lower, at
	/// 16.
	/// </summary>
	public Sprite[]		TryMeReplaceSprite = new Sprite[17];
	public int			TryMeNo;
	public int			TryMeMax = 16;
	public bool[]		AmazonTryMe = { true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true };
	public int			PrefAmount;

	[Header("Tweet")]
	public GameObject	TweetMessagObj;
	public Text			TweetMessageLabel;

	public int			iLoop;
}
