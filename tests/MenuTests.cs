/*
 * Boots hosts with platform flags and drives the menu through the host's script lines. The tests
 * check the boot settings and scene order, the round that Play starts, the options and where they
 * are saved, the music fade, quitting and the TV pause menu. Several tests boot a second host with
 * freshPrefs false to see that a saved value is applied at the next start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Flags for a boot as the TV build; tests with them drive parts of the menu with A, B and the
	/// stick.
	/// </summary>
	static readonly string[] TV = { "Safari2Game", "AndroidVersion", "FreeVersion", "TVVersion", "AndroidTVVersion" };

	[Fact]
	public void BootAppliesSettingsAndLoadsScenesInOrder()
	{
		// Non-default values are set first so the asserts show that boot changed them:
		// sleepTimeout -2 becomes -1, portrait and landscape-right rotation are turned off, and
		// quality 5 becomes 1, which is also saved.
		Screen.sleepTimeout = -2;
		Screen.autorotateToPortrait = Screen.autorotateToLandscapeRight = true;
		QualitySettings.SetQualityLevel(5);
		var host = new Host();
		// Substring(11) drops "LoadScene: ", and only " (Additive)" is cut, so a scene loaded as
		// Single would keep " (Single)" and not match this list.
		Assert.Equal(new[] { "HunterScene", "AssassinWaterBundle", "SafariAreaBundle", "AnimalsSafari", "Map16", "Map17", "Map19",
			"Map20", "TutorialScene", "IceAgeAreaBundle", "DinoAreaBundle", "MenuScene", "MenuBundleRanger" },
			host.Booted.Where(l => l.StartsWith("LoadScene: ")).Select(l => l.Substring(11).Replace(" (Additive)", "")));
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.False(Screen.autorotateToPortrait || Screen.autorotateToLandscapeRight);
		Assert.True(Screen.autorotateToLandscapeLeft);
		Assert.Equal(ThreadPriority.High, Application.backgroundLoadingPriority);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("AndroidQuality"));
		var loader = host.Get<LoadMainLoop>();
		// The first loading symbol differs in color from the set color, while the next 11 have it.
		Assert.NotEqual(loader.LoadingSymbolGUIImageColor, loader.LoadingSymbolGUIImage[0].color);
		Assert.All(loader.LoadingSymbolGUIImage.Skip(1).Take(11), i => Assert.Equal(loader.LoadingSymbolGUIImageColor, i.color));
		Assert.True(host.Get<MenuMainLoop>().MenuScreen);
	}

	[Fact]
	public void SavedQualityIsAppliedAtNextStart()
	{
		var host = new Host();
		// High quality is level 2. The level is then changed by hand, and a restart with kept
		// prefs sets it back to the saved 2.
		host.Run("click MenuMainLoop.QualityHighClicked");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		QualitySettings.SetQualityLevel(1);
		new Host(false);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.Equal(2, PlayerPrefs.GetInt("AndroidQuality"));
	}

	[Theory]
	[InlineData("Safari2Game")]
	[InlineData("Safari4x4Game")]
	public void PlayStartsATutorialRound(string game)
	{
		// Fresh prefs hold no TutorialNo, so Play here starts the tutorial with either game flag.
		var host = new Host(game, "AndroidVersion", "FreeVersion");
		var menu = host.Get<MenuMainLoop>();
		menu.ShopSQBought[host.Get<AHorseCharacterController>().AnimalShopNo] = true;
		// Play first plays ScrollClose, then ScrollOpen 35 frames later. Thirty frames after that,
		// the menu, its view and its cameras are off and the horse is on.
		host.Run("frames 30", "click MenuMainLoop.PlayClicked", "frames 10");
		Assert.True(menu.ScrollMenuAnimation.IsPlaying("ScrollClose"));
		host.Run("frames 35");
		Assert.True(menu.ScrollOpen && menu.ScrollMenuAnimation.IsPlaying("ScrollOpen"));
		host.Run("frames 30");
		Assert.False(menu.MenuScreen || menu.MenuViewObj.activeSelf || menu.MenuCamerasObj.activeSelf);
		Assert.True(host.Get<AHorseCharacterController>().HorseOn);
		Assert.True(host.Get<MainLoop>().Tutorial);
		Assert.True(host.Get<MainLoop>().TutorialObj.activeSelf);
	}

	[Fact]
	public void SavedTutorialNoPicksTheRound()
	{
		var host = new Host();
		// Set after boot because the host deletes saved values. Language 3 then shows the kill
		// quest title in that language, for quest animal 1 or 2, whose name ends the label.
		PlayerPrefs.SetInt("TutorialNo", 1);
		host.Run("click MenuMainLoop.LanguageChanged 3", "frames 30", "click MenuMainLoop.PlayClicked", "frames 80");
		var quest = host.Get<Quest>();
		Assert.Equal("Busca : Matar", quest.AnimalQuestTitleLabel.text);
		Assert.False(host.Get<MainLoop>().Tutorial);
		Assert.True(quest.QuestObj.activeSelf && quest.AnimalQuestObj.activeSelf);
		Assert.InRange(quest.AnimalQuestNo, 1, 2);
		Assert.EndsWith(quest.Animal_Quest_Name_Str[quest.AnimalQuestNo], quest.AnimalNameLabel.text);
		// Back at the menu, the tutorial Play saves TutorialNo 0 and runs the tutorial.
		host.Run("click MainLoop.GameFadeOut", "frames 60", "frames 30", "click MenuMainLoop.TutorialPlayClicked", "frames 80");
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialNo"));
		Assert.True(host.Get<MainLoop>().Tutorial);
	}

	[Fact]
	public void TVHomeReturnsToTheMenu()
	{
		var host = new Host(TV);
		var menu = host.Get<MenuMainLoop>();
		// On TV, A starts play. After the tutorial ends, a pause menu item chosen with the stick
		// and A starts a fade out, and 30 frames later the menu is back and the quest is over.
		host.Run("frames 30", "press A", "frames 80", "click MainLoop.TutorialEnd", "frames 30", "click NGUIMessages.PauseResumeClicked", "stick 0 -1", "press A", "frames 20");
		Assert.True(host.Get<Fade>().fadeCanvasGroup.alpha > 0.5f);
		Assert.False(menu.MenuScreen);
		host.Run("frames 30");
		Assert.True(menu.MenuScreen && menu.MenuViewObj.activeSelf && menu.MenuCamerasObj.activeSelf);
		Assert.False(host.Get<NGUIMessages>().PauseScreenObj.activeSelf || host.Get<MainLoop>().GameGUIObj.activeSelf);
		Assert.True(host.Get<Quest>().GameOver);
	}

	[Fact]
	public void OptionsAreChangedAndSaved()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		host.Run("click MenuMainLoop.MoreClicked");
		Assert.True(menu.GUIMoreViewObj.activeSelf);
		Assert.False(menu.MenuButtonsViewObj.activeSelf);
		// The slider is set directly and is found saved after the options close, along with music
		// off, inverted Y and low quality (level 0).
		menu.SensitivitySliderUI.value = 0.8f;
		host.Run("click MenuMainLoop.MusicClicked", "click MenuMainLoop.InvertYClicked", "click MenuMainLoop.QualityLowClicked", "click MenuMainLoop.MoreClosed");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("ControlsSlider"));
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("InvertY"));
		Assert.Equal(0, PlayerPrefs.GetInt("AndroidQuality"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.False(menu.GUIMoreViewObj.activeSelf);
		Assert.True(menu.MenuButtonsViewObj.activeSelf);
	}

	[Fact]
	public void OptionsInGameReturnToThePausedGame()
	{
		var host = new Host(TV);
		var menu = host.Get<MenuMainLoop>();
		var pause = host.Get<NGUIMessages>().PauseScreenObj;
		// In a paused TV game, Options shows the menu's options view and hides the pause screen.
		// Closing them saves the TV slider and returns to the pause screen with the game still
		// paused.
		host.Run("frames 30", "click MenuMainLoop.PlayClicked", "frames 80", "click NGUIMessages.PauseResumeClicked", "click MainLoop.OptionsClicked");
		Assert.True(menu.GUIMoreViewObj.activeSelf && menu.MenuViewObj.activeSelf);
		Assert.False(pause.activeSelf);
		host.Get<TVControls>().SensitivitySlider.value = 0.3f;
		host.Run("frames 1", "click MenuMainLoop.MoreClosed");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("ControlsSlider"));
		Assert.False(menu.GUIMoreViewObj.activeSelf || menu.MenuViewObj.activeSelf || menu.MenuScreen);
		Assert.True(pause.activeSelf && host.Get<SceneController>().GamePaused);
		Assert.True(host.Get<TVControlsGame>().TVPauseScreen);
	}

	[Fact]
	public void MusicFadesInAndStopsWhenOff()
	{
		var host = new Host();
		var music = host.Get<MenuMainLoop>().MusicTheme;
		// After 70 frames the theme plays at about 0.71 volume. Switching music off fades it below
		// 0.5 within 30 frames and stops it at volume 0 within 40 more.
		host.Run("frames 70");
		Assert.True(music.isPlaying);
		Assert.InRange(music.volume, 0.7f, 0.72f);
		host.Run("click MenuMainLoop.MusicClicked", "frames 30");
		Assert.True(music.isPlaying && music.volume < 0.5f);
		host.Run("frames 40");
		Assert.False(music.isPlaying);
		Assert.Equal(0f, music.volume);
		// A restart with kept prefs remembers that music is off, so 30 frames later the theme has
		// not started.
		music = new Host(false).Get<MenuMainLoop>().MusicTheme;
		EngineHost.Frames(30);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void QuitFromTheDesktopButtonOrTVB()
	{
		var host = new Host();
		// Both paths end in Application.Quit, which the stub reports by printing Quit.
		host.Run("click MenuMainLoop.DesktopQuitClicked");
		Assert.True(host.Shown("Quit"));
		host = new Host(TV);
		host.Run("frames 30", "press B");
		Assert.True(host.Shown("Quit"));
	}
}
