/*
 * Sets up platform and graphics quality when the loader object wakes, then loads the game's scenes
 * additively in a fixed sequence picked by edition flags set on the component. Awake reads saved
 * preferences to choose a quality level and derives TVVersion from the three TV flags. Start runs
 * as a coroutine that mixes blocking LoadScene calls with asynchronous loads. The shared async
 * field holds the latest asynchronous load, and each yield waits on whatever it holds, which may
 * be an operation from an earlier stage. After each stage one more loading-symbol image is tinted
 * to show progress.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadMainLoop : MonoBehaviour
{
	private void Awake()
	{
		// High background priority favours load speed over frame time while the scenes stream in;
		// a target frame rate of -1 leaves the platform default, and the screen is kept from
		// sleeping.
		Application.backgroundLoadingPriority = ThreadPriority.High;
		Application.targetFrameRate = -1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Only landscape orientations are allowed, and landscape-right only on iPad builds.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = true;
		if (this.IpadVersion)
		{
			Screen.autorotateToLandscapeRight = true;
		}
		else
		{
			Screen.autorotateToLandscapeRight = false;
		}
		// Desktop builds run fullscreen with the cursor hidden and locked.
		if (this.MacVersion || this.Win10Version)
		{
			Screen.fullScreen = true;
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
		}
		base.useGUILayout = false;
		// TVVersion is recomputed here, so any value set on the component is replaced.
		if (this.AndroidTVVersion || this.AmazonTVVersion || this.IOSTVVersion)
		{
			this.TVVersion = true;
		}
		else
		{
			this.TVVersion = false;
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run reads 0 here.
		this.HavePlayedBefore = PlayerPrefs.GetInt("HavePlayedBefore");
		// On a first run quality defaults to level 1; later runs reuse the saved level.
		if (this.HavePlayedBefore == 0)
		{
			this.AndroidQuality = 1;
		}
		else
		{
			this.AndroidQuality = PlayerPrefs.GetInt("AndroidQuality");
		}
		// LowVersion starts true and is cleared only here, so a saved quality of 0 keeps it true,
		// and Start then skips DinoTreeBundle2.
		if (this.AndroidQuality > 0)
		{
			this.LowVersion = false;
		}
		// The level is changed only when it differs, passing false so costly changes are not
		// applied immediately.
		if (QualitySettings.GetQualityLevel() != this.AndroidQuality)
		{
			QualitySettings.SetQualityLevel(this.AndroidQuality, false);
		}
		// Writing the value back stores the first-run default of 1 for later runs.
		PlayerPrefs.SetInt("AndroidQuality", this.AndroidQuality);
		PlayerPrefs.Save();
	}

	private IEnumerator Start()
	{
		// On desktop at resolutions wider than 2048, fullscreen is switched off and on again, with
		// a yield after each switch so that each change gets a frame to take effect; async has not
		// been assigned by Start at this point.
		if (this.MacVersion || this.Win10Version)
		{
			if (Screen.fullScreen)
			{
				if (Screen.currentResolution.width > 2048)
				{
					Screen.fullScreen = false;
					yield return this.async;
					Screen.fullScreen = true;
					yield return this.async;
				}
			}
		}
		// Scenes loaded with LoadScene are not awaited by the coroutine; only operations stored in
		// async are.
		if (this.ZombieGame)
		{
			SceneManager.LoadScene("MapZom9", LoadSceneMode.Additive);
			SceneManager.LoadScene("MapZom13", LoadSceneMode.Additive);
		}
		// Slots 1 to 11 of LoadingSymbolGUIImage are tinted in turn, so the array needs at least
		// 12 entries; slot 0 is never changed here.
		this.LoadingSymbolGUIImage[1].color = this.LoadingSymbolGUIImageColor;
		SceneManager.LoadScene("HunterScene", LoadSceneMode.Additive);
		// The dino-safari and 4x4 editions skip this bundle, leaving async unchanged for the next
		// yield.
		if (!this.DinoSafariGame && !this.Safari4x4Game)
		{
			this.async = SceneManager.LoadSceneAsync("AssassinWaterBundle", LoadSceneMode.Additive);
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[2].color = this.LoadingSymbolGUIImageColor;
		if (!this.DinoSafariGame && !this.Safari4x4Game)
		{
			this.async = SceneManager.LoadSceneAsync("SafariAreaBundle", LoadSceneMode.Additive);
		}
		// In zombie editions MapZom27 replaces SafariAreaBundle in async, so only the zombie map
		// is awaited.
		if (this.ZombieGame)
		{
			this.async = SceneManager.LoadSceneAsync("MapZom27", LoadSceneMode.Additive);
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[3].color = this.LoadingSymbolGUIImageColor;
		if (this.AssassinGame)
		{
			SceneManager.LoadScene("AnimalsSafari", LoadSceneMode.Additive);
			SceneManager.LoadScene("AnimalsIceAge", LoadSceneMode.Additive);
			SceneManager.LoadScene("AnimalsDinosaur", LoadSceneMode.Additive);
		}
		if (this.TrophyHuntGame || this.ZombieTrophyGame)
		{
			SceneManager.LoadScene("AnimalsTrophy", LoadSceneMode.Additive);
		}
		if (this.IceAgeGame || this.ZombieIceAgeGame)
		{
			SceneManager.LoadScene("AnimalsIceAge", LoadSceneMode.Additive);
		}
		if (this.Safari2Game || this.ZombieSafariGame)
		{
			SceneManager.LoadScene("AnimalsSafari", LoadSceneMode.Additive);
		}
		if (this.Dino2Game || this.ZombieDinoGame || this.DinoSafariGame)
		{
			SceneManager.LoadScene("AnimalsDinosaur", LoadSceneMode.Additive);
		}
		if (this.Safari4x4Game)
		{
			SceneManager.LoadScene("Animals4x4Safari", LoadSceneMode.Additive);
		}
		// This stage starts no asynchronous load, so the yield waits on the operation stored in an
		// earlier stage.
		yield return this.async;
		this.LoadingSymbolGUIImage[4].color = this.LoadingSymbolGUIImageColor;
		if (!this.DinoSafariGame && !this.Safari4x4Game && this.ZombieGame)
		{
			this.async = SceneManager.LoadSceneAsync("MapZom24", LoadSceneMode.Additive);
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[5].color = this.LoadingSymbolGUIImageColor;
		if (!this.DinoSafariGame && !this.Safari4x4Game)
		{
			SceneManager.LoadScene("Map16", LoadSceneMode.Additive);
			SceneManager.LoadScene("Map17", LoadSceneMode.Additive);
			SceneManager.LoadScene("Map19", LoadSceneMode.Additive);
			SceneManager.LoadScene("Map20", LoadSceneMode.Additive);
		}
		// TutorialScene is loaded and awaited in every edition.
		this.async = SceneManager.LoadSceneAsync("TutorialScene", LoadSceneMode.Additive);
		yield return this.async;
		this.LoadingSymbolGUIImage[6].color = this.LoadingSymbolGUIImageColor;
		if (this.ZombieGame)
		{
			this.async = SceneManager.LoadSceneAsync("MapZom25", LoadSceneMode.Additive);
			SceneManager.LoadScene("AnimalsZombie", LoadSceneMode.Additive);
		}
		// When both this and the zombie branch run, async ends up holding IceAgeAreaBundle, so
		// MapZom25 is not the load awaited.
		if (!this.DinoSafariGame && !this.Safari4x4Game)
		{
			this.async = SceneManager.LoadSceneAsync("IceAgeAreaBundle", LoadSceneMode.Additive);
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[7].color = this.LoadingSymbolGUIImageColor;
		if (this.DinoSafariGame || this.Safari4x4Game)
		{
			this.async = SceneManager.LoadSceneAsync("DinoTreeBundle1", LoadSceneMode.Additive);
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[8].color = this.LoadingSymbolGUIImageColor;
		if (this.DinoSafariGame || this.Safari4x4Game)
		{
			// The second tree bundle is loaded only when quality is above 0, e.g. saved level 1
			// clears LowVersion and loads it.
			if (!this.LowVersion)
			{
				this.async = SceneManager.LoadSceneAsync("DinoTreeBundle2", LoadSceneMode.Additive);
			}
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[9].color = this.LoadingSymbolGUIImageColor;
		// One of the two dino area bundles is always loaded, so this stage always awaits a fresh
		// operation.
		if (this.DinoSafariGame || this.Safari4x4Game)
		{
			this.async = SceneManager.LoadSceneAsync("Dino4x4AreaBundle", LoadSceneMode.Additive);
		}
		else
		{
			this.async = SceneManager.LoadSceneAsync("DinoAreaBundle", LoadSceneMode.Additive);
		}
		yield return this.async;
		this.LoadingSymbolGUIImage[10].color = this.LoadingSymbolGUIImageColor;
		// ZombieAreaBundle is started but never yielded on before the coroutine ends.
		if (this.ZombieGame)
		{
			this.async = SceneManager.LoadSceneAsync("ZombieAreaBundle", LoadSceneMode.Additive);
		}
		this.LoadingSymbolGUIImage[11].color = this.LoadingSymbolGUIImageColor;
		SceneManager.LoadScene("MenuScene", LoadSceneMode.Additive);
		// Menu bundles are added only in non-zombie editions, one per matching edition flag.
		if (!this.ZombieGame)
		{
			if (this.AssassinGame)
			{
				SceneManager.LoadScene("MenuBundleRangerAssassin", LoadSceneMode.Additive);
			}
			if (this.IceAgeGame)
			{
				SceneManager.LoadScene("MenuBundleRangerIceDuffle", LoadSceneMode.Additive);
			}
			if (this.TrophyHuntGame)
			{
				SceneManager.LoadScene("MenuBundleRangerDuffle", LoadSceneMode.Additive);
			}
			if (this.DinoSafariGame || this.Dino2Game)
			{
				SceneManager.LoadScene("MenuBundleRanger", LoadSceneMode.Additive);
			}
			if (this.Safari2Game || this.Safari4x4Game)
			{
				SceneManager.LoadScene("MenuBundleRanger", LoadSceneMode.Additive);
			}
		}
		yield break;
	}

	/// <summary>
	/// Defaults to true; Awake clears it when the quality level is above 0.
	/// </summary>
	[HideInInspector]
	public bool LowVersion = true;

	[HideInInspector]
	public bool TestSungasXP;

	public bool FreeVersion;

	public bool AllUnlockedVersion;

	public bool AmazonTVVersion;

	public bool AndroidTVVersion;

	public bool IOSTVVersion;

	/// <summary>
	/// Set in Awake from the Android, Amazon and iOS TV flags.
	/// </summary>
	public bool TVVersion;

	public bool AndroidVersion;

	public bool KindleVersion;

	public bool AmazonVersion;

	public bool AmazonUnderVersion;

	public bool IphoneVersion;

	public bool IpadVersion;

	[HideInInspector]
	public bool AppleWatch;

	public bool UniversalVersion;

	public bool GameCenter;

	[HideInInspector]
	public bool MacVersion;

	[HideInInspector]
	public bool Win10Version;

	[HideInInspector]
	public bool BlackBerryVersion;

	[HideInInspector]
	public bool ZombieGame;

	[HideInInspector]
	public bool ZombieFortress;

	[HideInInspector]
	public bool ZombieDinoGame;

	[HideInInspector]
	public bool ZombieIceAgeGame;

	[HideInInspector]
	public bool ZombieSafariGame;

	[HideInInspector]
	public bool ZombieTrophyGame;

	[HideInInspector]
	public bool AssassinGame;

	[HideInInspector]
	public bool IceAgeGame;

	[HideInInspector]
	public bool Safari2Game;

	[HideInInspector]
	public bool Dino2Game;

	[HideInInspector]
	public bool TrophyHuntGame;

	[HideInInspector]
	public bool DinoSafariGame;

	[HideInInspector]
	public bool Safari4x4Game;

	[HideInInspector]
	public bool NightTrophyGame;

	[HideInInspector]
	public bool NightIceAgeGame;

	[HideInInspector]
	public bool NightDinoGame;

	[HideInInspector]
	public bool NightSafariGame;

	[HideInInspector]
	public bool NightZombieGame;

	/// <summary>
	/// Most recent asynchronous scene load; Start yields on it between stages.
	/// </summary>
	public AsyncOperation async;

	/// <summary>
	/// Saved flag read in Awake; 0 means a first run.
	/// </summary>
	private int HavePlayedBefore;

	[Header("GUI")]
	public Image[] LoadingSymbolGUIImage;

	public Color LoadingSymbolGUIImageColor;

	[Header("Player Texture Materials")]
	public Material PlayerMaterial;

	public Material PlayerInvMaterial;

	[Header("Texture Swap")]
	public Material RadarMapMaterial;

	public Material GrassSafariMaterial;

	public Material SpruceMaterial;

	public Material SpruceSnowMaterial;

	public Material FernMaterial;

	public Material FernSnowMaterial;

	public Material TropicalFernMaterial;

	[Header("Safari/Dino/Ice Age - Splat 2")]
	public Material TutorialMaterial;

	public Material IslandDinoMaterial;

	public Material IslandSafariMaterial;

	public Material IslandIceAgeMaterial;

	[HideInInspector]
	public int AndroidQuality;
}
