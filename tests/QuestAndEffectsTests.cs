/*
 * Covers the kill quest and build sites of a normal round, then the fade, scale, typewriter and
 * noise effects on their own. Round saves TutorialNo 1 on an already booted host, after its boot
 * has wiped the saved values, and plays 120 frames. Kill makes the canyon animal count as a given
 * quest animal and kills it directly. The build test also boots new hosts with kept prefs, so
 * saved build state and times carry over as they would across starts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestAndEffectsTests
{
	static Host Round(Host host)
	{
		PlayerPrefs.SetInt("TutorialNo", 1);
		host.Run("click MenuMainLoop.PlayClicked", "frames 120");
		return host;
	}

	/// <summary>
	/// Sets which quest animal the canyon animal counts as, then runs its Die, so either quest
	/// animal can be killed without hunting it.
	/// </summary>
	static void Kill(Host host, int animalQuestNo) =>
		host.Run("set AICanyonCharacterController.AnimalQuestNo " + animalQuestNo, "click AICanyonCharacterController.Die");

	[Fact]
	public void KillQuestCountsKillsAndCompletesWithXpAndNewScrolls()
	{
		var host = Round(new Host());
		var quest = host.Get<Quest>();
		Assert.True(quest.AnimalQuestShowing);
		int award = quest.AnimalQuestAwardAmount;
		Assert.True(award > 0);
		host.Run("set Quest.AnimalQuestKillNo 2");
		// AnimalQuestNo % 2 + 1 swaps 1 and 2, so this kill is of the other animal and leaves the
		// count at 0.
		Kill(host, quest.AnimalQuestNo % 2 + 1);
		Assert.Equal(0, quest.AnimalQuestCurrentKillNo);
		Kill(host, quest.AnimalQuestNo);
		Assert.Equal("1/2 " + quest.Animal_Quest_Name_Str[quest.AnimalQuestNo], quest.AnimalNameLabel.text);
		int xp = PlayerPrefs.GetInt("XPBarNoAmount");
		// The second matching kill finishes the two-kill quest: XP gains the quest award plus the
		// animal's own XpAddValue, and the new scrolls object shows.
		Kill(host, quest.AnimalQuestNo);
		Assert.True(quest.AnimalQuestDone);
		Assert.Equal("New Quest Scroll", quest.AnimalNameLabel.text);
		Assert.Equal(xp + award + host.Get<AICanyonCharacterController>().XpAddValue, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.True(host.Get<AIHumanCharacterController>().QuestNewScrollsObj.activeSelf);
	}

	[Fact]
	public void BuildNowNeedsXpAndTheBuildFinishesOnlyAfterItsTimeThenIsReadBack()
	{
		var host = Round(new Host());
		var quest = host.Get<Quest>();
		host.Run("click Quest.QuestClose", "frames 40");
		// Three units to the right of the first build site, the build window shows Hut 1 for 50
		// XP. With no XP after the fresh boot, Build Now does not start it.
		host.Get<AIHumanCharacterController>().transform.position = quest.BuildTransform[0].position + Vector3.right * 3;
		host.Run("frames 60");
		Assert.True(quest.BuildObj.activeSelf);
		Assert.Equal("Hut 1", quest.BuldNameSmallLabel.text);
		Assert.Equal("-50 XP", quest.BuldCostLabel.text);
		host.Run("click Quest.QuestBuildNow");
		Assert.False(quest.Quest_Build_In_Porgress[0]);
		// With 70 XP the build starts and 70 - 50 = 20 XP is left, but it is not built yet.
		PlayerPrefs.SetInt("XPBarNoAmount", 70);
		host.Run("click Quest.QuestBuildNow", "frames 30");
		Assert.True(quest.Quest_Build_In_Porgress[0]);
		Assert.False(quest.Quest_Build_Built[0]);
		Assert.Equal(20, PlayerPrefs.GetInt("XPBarNoAmount"));
		// Backdating the saved start by two hours makes the next start count the build as
		// finished: it is built, its item is on and Quest_Build_Built0 reads 5. A further start
		// reads it back as built and no longer available, with site 1 still unbuilt.
		PlayerPrefs.SetString("Quest_Date_Time_0", DateTime.Now.AddHours(-2).ToString("yyyyMMddHHmmss"));
		quest = Round(new Host(false)).Get<Quest>();
		Assert.True(quest.Quest_Build_Built[0]);
		Assert.True(quest.BuildItemOn[0].activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("Quest_Build_Built0"));
		quest = Round(new Host(false)).Get<Quest>();
		Assert.True(quest.Quest_Build_Built[0]);
		Assert.False(quest.Quest_Build_Available[0]);
		Assert.False(quest.Quest_Build_Built[1]);
	}

	[Fact]
	public void QuestScrollOverABuildSiteClosesWhenPausedOrDead()
	{
		var host = Round(new Host());
		var quest = host.Get<Quest>();
		// Three kills are needed, so one kill shows the quest scroll without finishing the quest.
		// Over build site 1 the scroll still shows, and pausing or losing 100 health closes it.
		host.Run("click Quest.QuestClose", "frames 40", "set Quest.AnimalQuestKillNo 3");
		host.Get<AIHumanCharacterController>().transform.position = quest.BuildTransform[1].position;
		host.Run("frames 60");
		Kill(host, quest.AnimalQuestNo);
		host.Run("frames 60");
		Assert.True(quest.AnimalQuestShowing);
		host.Run("click NGUIMessages.PauseResumeClicked", "frames 40");
		Assert.False(quest.AnimalQuestShowing);
		Assert.False(quest.QuestObj.activeSelf);
		host.Run("click NGUIMessages.PauseResumeClicked", "frames 60");
		Kill(host, quest.AnimalQuestNo);
		host.Run("frames 60");
		Assert.True(quest.AnimalQuestShowing);
		host.Run("click MainLoop.HealthMinus 100", "frames 40");
		Assert.False(quest.AnimalQuestShowing);
		Assert.False(quest.QuestObj.activeSelf);
	}

	[Fact]
	public void FadesRunOverFramesAndTurnTheCanvasOff()
	{
		var host = new Host();
		var fade = host.Get<Fade>();
		Assert.False(fade.CanvasObj.activeSelf);
		// A fade is halfway after 14 frames and done after 34, when the canvas is turned off
		// again; fade out ends at alpha 1 and fade in at 0.
		host.Run("click MenuMainLoop.FadeOut", "frames 14");
		Assert.InRange(fade.fadeCanvasGroup.alpha, 0.3f, 0.7f);
		Assert.True(fade.CanvasObj.activeSelf);
		host.Run("frames 20");
		Assert.Equal(1f, fade.fadeCanvasGroup.alpha);
		Assert.False(fade.CanvasObj.activeSelf);
		host.Run("click MenuMainLoop.FadeIn", "frames 14");
		Assert.InRange(fade.fadeCanvasGroup.alpha, 0.3f, 0.7f);
		Assert.True(fade.CanvasObj.activeSelf);
		host.Run("frames 20");
		Assert.Equal(0f, fade.fadeCanvasGroup.alpha);
		Assert.False(fade.CanvasObj.activeSelf);
	}

	[Fact]
	public void FadeTweenerFadesInWhenShownAndOutWhenAsked()
	{
		var host = new Host();
		var group = host.Get<FadeTweener>().GetComponent<CanvasGroup>();
		// The tweener starts nearly transparent and fades in by itself within 30 frames. A fade in
		// cut off after 5 frames by a fade out still ends at 0.
		Assert.InRange(group.alpha, 0.01f, 0.2f);
		host.Run("frames 30");
		Assert.Equal(1f, group.alpha);
		host.Run("click FadeTweener.BeginFadeOut", "frames 14");
		Assert.InRange(group.alpha, 0.3f, 0.7f);
		host.Run("frames 20");
		Assert.Equal(0f, group.alpha);
		host.Run("click FadeTweener.BeginFadeIn", "frames 5", "click FadeTweener.BeginFadeOut", "frames 35");
		Assert.Equal(0f, group.alpha);
	}

	[Fact]
	public void TweenScalePingPongsBetweenItsScalesAfterItsWait()
	{
		var host = new Host();
		var scale = host.Get<TweenScale>().transform;
		// Starts at scale 20. After a 15-frame wait, 60 frames stay within 0.9 to 1.1 in x and y,
		// with z at 1, and pass both 0.92 and 1.08.
		Assert.Equal(new Vector3(20, 20, 20), scale.localScale);
		host.Run("frames 15");
		var seen = Enumerable.Range(0, 60).Select(_ => { host.Run("frames 1"); return scale.localScale; }).ToList();
		Assert.All(seen, s => { Assert.InRange(s.x, 0.9f, 1.1f); Assert.Equal(s.x, s.y); Assert.Equal(1f, s.z); });
		Assert.True(seen.Max(s => s.x) > 1.08f && seen.Min(s => s.x) < 0.92f);
	}

	[Fact]
	public void TypeWritterTypesTheLanguagesTextSkipsToTheNextAndWraps()
	{
		var host = new Host();
		var typer = host.Get<TypeWritterTextEffect>();
		// Dropdown value 4 gives the French first line. Each skip starts the next line, typed one
		// letter a frame with the typing sound, and the third skip wraps back to the first line.
		host.Run("set TVControls.MenuLangaugeDropdown.value 4", "click MenuMainLoop.PlayClicked", "frames 120");
		Assert.Equal("Entraînez-vous à bouger", typer.TextOuput.text);
		host.Run("click TypeWritterTextEffect.SkipToNextText", "frames 1");
		Assert.Equal("F", typer.TextOuput.text);
		Assert.True(typer.TypeSound.isPlaying);
		host.Run("frames 5");
		Assert.Equal("Follow", typer.TextOuput.text);
		host.Run("click TypeWritterTextEffect.SkipToNextText", "frames 30");
		Assert.Equal("Shoot the target", typer.TextOuput.text);
		host.Run("click TypeWritterTextEffect.SkipToNextText", "frames 30");
		Assert.Equal("Entraînez-vous à bouger", typer.TextOuput.text);
		// With GameControlUpadate set, turning the tutorial off and on again picks up LanguageNo 5
		// and types the German line.
		PlayerPrefs.SetInt("LanguageNo", 5);
		host.Run("set TypeWritterTextEffect.GameControlUpadate true");
		host.Get<MainLoop>().TutorialObj.SetActive(false);
		host.Get<MainLoop>().TutorialObj.SetActive(true);
		host.Run("frames 30");
		Assert.Equal("Übe das Laufen", typer.TextOuput.text);
		// With MustUpadate false, two quick off-and-on turns still end on the German line.
		host.Run("set TypeWritterTextEffect.MustUpadate false");
		host.Get<MainLoop>().TutorialObj.SetActive(false);
		host.Get<MainLoop>().TutorialObj.SetActive(true);
		host.Run("frames 3");
		host.Get<MainLoop>().TutorialObj.SetActive(false);
		host.Get<MainLoop>().TutorialObj.SetActive(true);
		host.Run("frames 30");
		Assert.Equal("Übe das Laufen", typer.TextOuput.text);
	}

	[Fact]
	public void NoiseMovesSmoothlyWithinMinusOneToOne()
	{
		// With no Host here, the engine is reset directly. Noise is created by name with 1f, and
		// the engine steps one frame before each Update.
		EngineHost.Reset();
		var type = typeof(Quest).Assembly.GetType("Noise");
		var noise = Activator.CreateInstance(type, 1f);
		var update = type.GetMethod("Update");
		var values = Enumerable.Range(0, 300).Select(_ => { EngineHost.Frame(); return (float)update.Invoke(noise, null); }).ToList();
		// All 300 values stay within -1 to 1, neighbours differ by under 0.15 and the span exceeds
		// 0.3.
		Assert.All(values, v => Assert.InRange(v, -1f, 1f));
		Assert.All(values.Zip(values.Skip(1)), p => Assert.True(Math.Abs(p.First - p.Second) < 0.15f));
		Assert.True(values.Max() - values.Min() > 0.3f);
	}
}
