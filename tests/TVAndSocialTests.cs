/*
 * Checks the social share flows and the TV gamepad navigation of the menu, shop, pause, die and
 * golden bone screens through the same scripted Host. TV tests build the host with the TV flag set
 * and drive it with stick and press commands. They then read SelectionNo, the screen flags and
 * which button animation is highlighted. Selection numbers act as positions within each screen,
 * and some tests depend on a second Host(false) reading back values the first one saved.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class TVAndSocialTests
{
	/// <summary>
	/// Free Android TV flag set; the shop tests expect these same flags to show no ads.
	/// </summary>
	static readonly string[] TV = { "Safari2Game", "AndroidVersion", "FreeVersion", "TVVersion", "AndroidTVVersion" };

	/// <summary>
	/// A button counts as selected while its TVHighlight animation plays, so highlight checks look
	/// at the animation rather than SelectionNo.
	/// </summary>
	static bool Lit(Animation button) => button.IsPlaying("TVHighlight");

	/// <summary>
	/// Starts a TV host, presses A from the initial menu selection and waits 150 frames for the
	/// game screen; the in-game tests start from this state.
	/// </summary>
	static Host InGame()
	{
		var host = new Host(TV);
		host.Run("press A", "frames 150");
		Assert.True(host.Get<TVControlsGame>().TVGameScreen);
		return host;
	}

	[Fact]
	public void TweetAndFacebookPostTheGamesNameAndLink()
	{
		var host = new Host();
		var menu = host.Get<MenuMainLoop>();
		// The tweet dialog text holds the game title and its link; No closes the dialog without
		// posting.
		host.Run("click MenuMainLoop.TweetIconClicked");
		Assert.True(menu.TweetMessagObj.activeSelf);
		Assert.Contains("4x4 Safari 2  http://bit.ly/1fbfbkj", menu.TweetMessageLabel.text);
		host.Run("click MenuMainLoop.TweetNoClicked");
		Assert.False(menu.TweetMessagObj.activeSelf);
		Assert.False(host.Shown("Twitter post"));
		// Yes logs in, then posts the label text with a handle appended; no refusal may be
		// printed.
		host.Run("click MenuMainLoop.TweetIconClicked", "click MenuMainLoop.TweetYesClicked");
		Assert.False(menu.TweetMessagObj.activeSelf);
		Assert.True(host.Shown("Twitter login"));
		Assert.False(host.Shown("refused"));
		Assert.True(host.Shown("Twitter post: " + menu.TweetMessageLabel.text + " @ExampleStudio_Games"));
		// The first share uses the site link; three more shares must reach the store page link and
		// the dawn description, and after a restart the description shown is a different one.
		host.Run("click MenuMainLoop.FBIconClicked");
		Assert.True(host.Shown("Facebook share: contentURL=http://studio.example, title=4x4 Safari 2"));
		host.Run("click AndroidFacebookHost.FacebookYesClicked", "click AndroidFacebookHost.FacebookYesClicked", "click AndroidFacebookHost.FacebookYesClicked");
		Assert.True(host.Shown("Facebook share: contentURL=http://play.google.com/store/apps/details?id=com.examplepublisher.safari2androidfree"));
		Assert.True(host.Shown("description=On the trail at dawn."));
		host = new Host(false);
		host.Run("click AndroidFacebookHost.FacebookYesClicked");
		Assert.True(host.Shown("description=Tracking a kudu."));
		// Different flags change the title and link at the end of the tweet text.
		host = new Host("ZombieFortress", "AmazonVersion", "FreeVersion");
		host.Run("click MenuMainLoop.TweetIconClicked");
		Assert.EndsWith("Zombie Fortress  http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.zombiefortressamazon",
			host.Get<MenuMainLoop>().TweetMessageLabel.text);
	}

	[Fact]
	public void FacebookShareSuccessGivesBonusFailureShowsChoiceAgain()
	{
		var host = new Host();
		var quest = host.Get<Quest>();
		// With a bonus of 30 and no quest award, a successful share adds exactly 30 to
		// XPBarNoAmount, closes the bonus panel and unpauses the game.
		host.Run("set Quest.BonusRewardAmount 30", "set Quest.AnimalQuestAwardAmount 0", "click Quest.FacebookYesClickedUpdate");
		Assert.True(quest.FacebookWaitObj.activeSelf);
		Assert.False(quest.FacebookDecideObj.activeSelf);
		host.Run("click AndroidFacebookHost.FacebookYesClicked");
		Assert.Equal(30, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.False(quest.FacebookBonusObj.activeSelf);
		Assert.False(host.Get<SceneController>().GamePaused);
		// ShareFails is static, so the finally block resets it even if Run throws, and later tests
		// do not inherit failing shares.
		FacebookCombo.ShareFails = true;
		try
		{
			host.Run("click Quest.FacebookYesClickedUpdate", "click AndroidFacebookHost.FacebookYesClicked");
		}
		finally
		{
			FacebookCombo.ShareFails = false;
		}
		// A failed share returns to the decide panel and adds nothing, leaving the value at 30.
		Assert.True(quest.FacebookDecideObj.activeSelf);
		Assert.False(quest.FacebookWaitObj.activeSelf);
		Assert.Equal(30, PlayerPrefs.GetInt("XPBarNoAmount"));
	}

	[Fact]
	public void TVMenuStickMovesHighlightAndButtonsCallTheMenu()
	{
		var host = new Host(TV);
		var tv = host.Get<TVControls>();
		var menu = host.Get<MenuMainLoop>();
		// Stick down from the initial selection moves to 1, the upgrades button.
		host.Run("stick 0 -1");
		Assert.Equal(1, tv.SelectionNo);
		Assert.True(Lit(tv.MenuUpgradesButtonAni));
		Assert.False(Lit(tv.MenuPlayButtonAni));
		host.Run("press A");
		Assert.True(tv.TVUpgradeScreen);
		Assert.True(menu.GUIUpgradesViewObj.activeSelf);
		// B backs out to the menu, and the highlight returns to Play.
		host.Run("press B");
		Assert.True(tv.TVMenuScreen);
		Assert.True(menu.MenuButtonsViewObj.activeSelf);
		Assert.True(Lit(tv.MenuPlayButtonAni));
		// This path ends on selection 3 with the language dropdown at 2; the choice is saved to
		// LanguageNo and read back by a later TV host.
		host.Run("stick 0 -1", "stick 1 0", "stick 1 0", "stick 0 -1", "stick 0 -1");
		Assert.Equal(3, tv.SelectionNo);
		Assert.Equal(2, tv.MenuLangaugeDropdown.value);
		Assert.Equal(2, PlayerPrefs.GetInt("LanguageNo"));
		host.Run("stick -1 0", "stick -1 0", "stick 0 1", "stick 0 1");
		Assert.Equal(4, tv.SelectionNo);
		Assert.True(Lit(tv.MenuQuitButtonAni));
		// B on the quit selection quits instead of backing out.
		host.Run("press B");
		Assert.True(host.Shown("Quit"));
		Assert.Equal(2, new Host(false, TV).Get<TVControls>().MenuLangaugeDropdown.value);
	}

	[Fact]
	public void TVSelectionMovesAcrossUpgradesShopAndOptions()
	{
		var host = new Host(TV);
		var tv = host.Get<TVControls>();
		var menu = host.Get<MenuMainLoop>();
		// Options screen selections step in tens: 1 at the top, 20 on the music button and 40
		// further right.
		host.Run("stick 0 -1", "stick 1 0", "press A");
		Assert.True(tv.TVOptionScreen);
		Assert.Equal(1, tv.SelectionNo);
		host.Run("stick 0 -1 12", "stick 0 -1 12");
		Assert.Equal(20, tv.SelectionNo);
		Assert.True(Lit(tv.OptionMusicButtonAni));
		host.Run("press A");
		Assert.False(menu.MusicOn);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn"));
		host.Run("stick 1 0 12", "stick 1 0 12");
		Assert.Equal(40, tv.SelectionNo);
		host.Run("stick 0 1 12");
		Assert.Equal(0, tv.MenuLangaugeDropdown.value);
		// Eleven more steps leave the dropdown at 9, not 11.
		for (int i = 0; i < 11; i++) host.Run("stick 0 -1 12");
		Assert.Equal(9, tv.MenuLangaugeDropdown.value);
		host.Run("stick -1 0 12", "stick 0 1 12", "press A", "press A");
		Assert.True(tv.TVMenuScreen);
		Assert.False(menu.GUIMoreViewObj.activeSelf);
		// Upgrade selections are in the 200s (200 on watch ad, 202 on the shop button),
		// UpgradeItemNo tracks the highlighted item, and the shop confirm dialog uses 300.
		host.Run("stick 0 -1", "press A", "stick 1 0 12");
		Assert.Equal(1, tv.UpgradeItemNo);
		Assert.True(Lit(tv.UpgradesItemButtonAni[1]));
		Assert.False(Lit(tv.UpgradesItemButtonAni[0]));
		host.Run("stick 0 1 12");
		Assert.Equal(200, tv.SelectionNo);
		Assert.True(Lit(tv.UpgradesWatchAdButtonAni));
		host.Run("stick 0 -1 12", "stick 0 -1 12", "stick 1 0 12");
		Assert.Equal(202, tv.SelectionNo);
		Assert.True(Lit(tv.UpgradesShopButtonAni));
		host.Run("press A", "stick 1 0 12");
		Assert.True(tv.TVShopsScreen);
		Assert.Equal(1, tv.ShopItemNo);
		Assert.True(Lit(tv.ShopItemButtonAni[1]));
		host.Run("press A");
		Assert.Equal(300, tv.SelectionNo);
		Assert.True(menu.ShopConfirmObj.activeSelf);
		// Moving right to No and pressing A closes the dialog, resets the selection to 0 and
		// starts no purchase.
		host.Run("stick 1 0 12", "press A");
		Assert.Equal(0, tv.SelectionNo);
		Assert.False(menu.ShopConfirmObj.activeSelf);
		Assert.False(host.Shown("purchaseProduct"));
	}

	[Fact]
	public void TVInGameShouldersYAndArrow()
	{
		var host = InGame();
		var tvg = host.Get<TVControlsGame>();
		// The right shoulder at the start stays on slot 0; the left shoulder moves to crossbow
		// slot 1.
		host.Run("press RightTopShoulder");
		Assert.Equal(0, tvg.SelectionNo);
		host.Run("press LeftTopShoulder");
		Assert.Equal(1, tvg.SelectionNo);
		Assert.True(Lit(tvg.CrossBowAni) || Lit(tvg.PistolCrossbowAni));
		Assert.False(Lit(tvg.CompoundBowAni) || Lit(tvg.PistolCompoundAni));
		// Y equips the compound bow and sets ArcheryHit; while it is set, the shoulder does not
		// change slot, and B clears it without quitting.
		host.Run("press Y");
		Assert.True(host.Get<WeaponStateController>().CompoundBowOn);
		Assert.True(tvg.ArcheryHit);
		host.Run("press LeftTopShoulder");
		Assert.Equal(1, tvg.SelectionNo);
		host.Run("press B");
		Assert.False(tvg.ArcheryHit);
		Assert.True(tvg.ArcheryCanPress);
		Assert.False(host.Shown("Quit"));
		// Three more left presses reach slot 4, where Y turns night vision on.
		host.Run("press LeftTopShoulder", "press LeftTopShoulder", "press LeftTopShoulder", "press Y");
		Assert.Equal(4, tvg.SelectionNo);
		Assert.True(host.Get<AIHumanCharacterController>().NightVisionOn);
	}

	[Fact]
	public void ShouldersCycleOnlyOwnedItems()
	{
		var host = InGame();
		var tvg = host.Get<TVControlsGame>();
		var ranger = host.Get<AIHumanCharacterController>();
		// Slots whose item object is inactive are skipped: with the whistle and strap off, two
		// left presses go from slot 0 to slot 4.
		ranger.ItemWhistleObj.SetActive(false);
		ranger.ItemStrapObj.SetActive(false);
		host.Run("press LeftTopShoulder", "press LeftTopShoulder");
		Assert.Equal(4, tvg.SelectionNo);
		Assert.True(Lit(tvg.NightGooglesAni));
		host.Run("press RightTopShoulder");
		Assert.Equal(1, tvg.SelectionNo);
		host.Run("press RightTopShoulder");
		Assert.Equal(0, tvg.SelectionNo);
		// With these items off too, left jumps from slot 0 to 7 (the mirror), and Y on slot 8 sets
		// ProxMineActive[1].
		foreach (var item in new[] { ranger.ItemPistolCrossbowObj, ranger.TVNightGooglesButtonObj, ranger.TVCampFireButtonObj, ranger.TVAddLogsButtonObj })
			item.SetActive(false);
		host.Run("press LeftTopShoulder");
		Assert.Equal(7, tvg.SelectionNo);
		Assert.True(Lit(tvg.MirrorAni));
		host.Run("press LeftTopShoulder", "press Y");
		Assert.Equal(8, tvg.SelectionNo);
		Assert.True(ranger.ProxMineActive[1]);
		host.Run("press RightTopShoulder", "press RightTopShoulder");
		Assert.Equal(7, tvg.SelectionNo);
		// With the mirror, mines and medikit off and add logs back on, left goes from 7 to 10 and
		// right then lands on 6, which lights add logs, not gas cans.
		foreach (var item in new[] { ranger.ItemMirrorObj, ranger.ItemMinesObj, ranger.ItemMediKitObj })
			item.SetActive(false);
		ranger.TVAddLogsButtonObj.SetActive(true);
		host.Run("press LeftTopShoulder");
		Assert.Equal(10, tvg.SelectionNo);
		host.Run("press RightTopShoulder");
		Assert.Equal(6, tvg.SelectionNo);
		Assert.True(Lit(tvg.AddLogsAni));
		Assert.False(Lit(tvg.GasCansAni));
	}

	[Fact]
	public void TVPauseScreenChoices()
	{
		var host = InGame();
		var tvg = host.Get<TVControlsGame>();
		var main = host.Get<MainLoop>();
		var pause = host.Get<NGUIMessages>().PauseScreenObj;
		// The pause screen opens on Resume; right moves to 4, whose A hides the tracker, and down
		// and up step between 3 and 4.
		host.Run("click NGUIMessages.PauseResumeClicked");
		Assert.True(tvg.TVPauseScreen);
		Assert.True(Lit(tvg.PauseResumeButtonAni));
		host.Run("stick 1 0");
		Assert.Equal(4, tvg.SelectionNo);
		host.Run("press A");
		Assert.False(main.TrackerObj.activeSelf);
		host.Run("stick 0 -1");
		Assert.Equal(3, tvg.SelectionNo);
		host.Run("stick 0 1");
		Assert.Equal(4, tvg.SelectionNo);
		host.Run("stick 0 -1", "stick -1 0", "stick 0 1");
		Assert.Equal(1, tvg.SelectionNo);
		Assert.True(Lit(tvg.PauseHomeButtonAni));
		// After up and A, the tutorial is off and the pause screen is closed.
		host.Run("stick 0 1", "press A");
		Assert.False(main.Tutorial);
		Assert.False(pause.activeSelf);
		// B on the pause screen resumes the game.
		host.Run("click NGUIMessages.PauseResumeClicked", "press B");
		Assert.False(host.Get<SceneController>().GamePaused);
		// After 60 frames, right then down selects the quest entry; A unpauses the game and opens
		// the quest.
		host.Run("frames 60", "click NGUIMessages.PauseResumeClicked", "stick 1 0", "stick 0 -1");
		Assert.False(host.Get<Quest>().QuestOpening);
		host.Run("press A");
		Assert.False(host.Get<SceneController>().GamePaused);
		Assert.True(host.Get<Quest>().QuestOpening);
		// Options opened from pause return to the pause screen on B, and the next choice, after 60
		// frames, goes to the main menu.
		host.Run("click NGUIMessages.PauseResumeClicked", "stick 0 -1", "stick 0 -1", "press A");
		Assert.True(host.Get<TVControls>().TVOptionScreen);
		Assert.True(host.Get<MenuMainLoop>().GUIMoreViewObj.activeSelf);
		host.Run("press B");
		Assert.True(pause.activeSelf);
		Assert.True(tvg.TVPauseScreen);
		host.Run("stick 0 -1", "press A", "frames 60");
		Assert.True(host.Get<MenuMainLoop>().MenuScreen);
		Assert.True(host.Get<TVControls>().TVMenuScreen);
	}

	[Fact]
	public void DieAndGoldenBoneScreensYesNo()
	{
		var host = InGame();
		var tvg = host.Get<TVControlsGame>();
		var ranger = host.Get<AIHumanCharacterController>();
		// A 100-point health hit opens the die screen on Yes; Yes plus 100 frames revives the
		// ranger and returns to the game screen.
		host.Run("click MainLoop.HealthMinus 100");
		Assert.True(tvg.TVDieScreen);
		Assert.True(Lit(tvg.DieYesButtonAni));
		host.Run("stick 1 0");
		Assert.True(Lit(tvg.DieNoButtonAni));
		host.Run("stick -1 0", "press A", "frames 100");
		Assert.False(ranger.RangerDead);
		Assert.False(ranger.DieScreenObj.activeSelf);
		Assert.True(tvg.TVGameScreen);
		// On the golden bone screen, A starts the ticket purchase, which fails unpaid and keeps
		// the screen open; right then A closes it.
		host.Run("click AIHumanCharacterController.BoneReward");
		Assert.True(tvg.TVGoldenBoneScreen);
		host.Run("press A", "frames 3");
		Assert.True(host.Shown("GoogleIAB.purchaseProduct: golden.ticket"));
		Assert.True(ranger.GoldenBoneScreenObj.activeSelf);
		Assert.True(tvg.TVGoldenBoneScreen);
		host.Run("stick 1 0", "press A");
		Assert.False(ranger.GoldenBoneScreenObj.activeSelf);
		Assert.True(tvg.TVGameScreen);
		// Choosing No on the die screen returns to the main menu.
		host.Run("click MainLoop.HealthMinus 100", "stick 1 0", "press A");
		Assert.True(host.Get<MenuMainLoop>().MenuScreen);
		Assert.True(host.Get<TVControls>().TVMenuScreen);
	}
}
