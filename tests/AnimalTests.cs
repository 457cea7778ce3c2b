/*
 * Checks the three animals (the rideable horse, the fish and the canyon animal) by booting a Host,
 * starting a non-tutorial round through Round and then driving it with the host's script lines and
 * frame steps. Positions go into those lines as text built by At. Waits for a state go through
 * Until, which steps one frame at a time and fails the test if the state never comes. Each test
 * owns its host, and every boot wipes the saved values, so values such as the XP total are read
 * just before the action they measure.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class AnimalTests
{
	/// <summary>
	/// Marks the horse's shop item as bought or not before Play. TutorialNo 1 is saved only after
	/// new Host, because the host's boot deletes all saved values; with it set, Play starts a
	/// normal round, which the assert checks. The ranger is placed at rangerAt before Play, and 120
	/// frames let the round come up.
	/// </summary>
	static Host Round(bool horseBought, string rangerAt = "0,0,0")
	{
		var host = new Host();
		host.Get<MenuMainLoop>().ShopSQBought[host.Get<AHorseCharacterController>().AnimalShopNo] = horseBought;
		PlayerPrefs.SetInt("TutorialNo", 1);
		host.Run("move Ranger " + rangerAt, "click MenuMainLoop.PlayClicked", "frames 120");
		Assert.False(host.Get<MainLoop>().Tutorial);
		return host;
	}

	/// <summary>
	/// Builds the "x,0,z" text that move lines take, with y always 0. The invariant culture keeps
	/// the decimal mark a dot, so it cannot be confused with the commas between the parts. Example:
	/// v = (10.5, 2, 30) and dz = -20 give "10.5,0,10".
	/// </summary>
	static string At(Vector3 v, float dx = 0, float dz = 0) =>
		string.Format(CultureInfo.InvariantCulture, "{0},0,{1}", v.x + dx, v.z + dz);

	/// <summary>
	/// Runs at most frames single frames and stops as soon as done holds; done is tested once more
	/// after the loop, so a timeout fails the test. Example: with frames = 120 and the state
	/// reached on the fifth frame, only five frames run.
	/// </summary>
	static void Until(Host host, Func<bool> done, int frames = 600)
	{
		for (int i = 0; i < frames && !done(); i++) host.Run("frames 1");
		Assert.True(done());
	}

	static Vector3 Ranger(Host host) => host.Get<SceneController>().RangerTransform.position;

	[Fact]
	public void HorseComesOnWhistleCarriesTheRangerAndSetsHimDownOnGround()
	{
		var host = Round(true);
		var horse = host.Get<AHorseCharacterController>();
		Assert.True(horse.HorseObj.activeSelf);
		Assert.Same(horse.AnimalMaterial, horse.HorseRenderer.material);
		// Moving the ranger 90 units south hides the horse within two frames.
		host.Run("move Ranger 0,0,-90", "frames 2");
		Assert.False(horse.HorseObj.activeSelf);
		// Right after the whistle the horse's collider object is on; its fade then reaches 1 and
		// it is ridden with no further move, with the ranger, camera and horse all agreeing on
		// HorseRide.
		host.Run("click AHorseCharacterController.Whistle");
		Assert.True(horse.HorseColObj.activeSelf);
		Until(host, () => horse.AnimalFadeDead >= 1f);
		Assert.Same(horse.AnimalMaterial, horse.HorseRenderer.material);
		Until(host, () => horse.HorseRide);
		Assert.True(host.Get<AIHumanCharacterController>().HorseRide && host.Get<ShooterGameCamera>().HorseRide);
		host.Run("frames 40");
		var start = horse.HorseTrans.position;
		// Driving the stick moves the horse more than 5 units, and a sideways stick changes its
		// heading.
		host.Run("stick 0 1 30");
		Assert.True(Vector3.Distance(start, horse.HorseTrans.position) > 5);
		var heading = horse.HorseDirX;
		host.Run("stick 1 0 10");
		Assert.NotEqual(heading, horse.HorseDirX);
		// Pressing A dismounts: after 40 frames neither riding nor dismounting is set, and the
		// ranger stands at the horse's exit point at height -0.8, to three decimals.
		host.Run("press A", "frames 40");
		Assert.False(horse.HorseRide || horse.HorseDisMount);
		Assert.Equal(-0.8f, Ranger(host).y, 3);
		Assert.Equal(horse.HumanExitPosition.position, Ranger(host));
		Assert.False(host.Get<AIHumanCharacterController>().HorseRide);
	}

	[Fact]
	public void HorseNeedsItsUpgradeShowsNearTheRangerAndMountsOnlyClose()
	{
		// Without the shop item the horse is neither on nor shown; a second host is then booted
		// with the item bought.
		var host = Round(false);
		var horse = host.Get<AHorseCharacterController>();
		Assert.False(horse.HorseOn || horse.HorseObj.activeSelf);
		host = Round(true);
		horse = host.Get<AHorseCharacterController>();
		// The horse is hidden 200 units away and shown one frame after the ranger returns,
		// starting with its fade below 0.2 and rising to 1.
		host.Run("move Ranger 0,0,-200", "frames 2");
		Assert.False(horse.HorseObj.activeSelf);
		host.Run("move Ranger 0,0,0", "frames 1");
		Assert.True(horse.HorseObj.activeSelf);
		Assert.True(horse.AnimalFadeDead < 0.2f);
		Until(host, () => horse.AnimalFadeDead >= 1f);
		var at = horse.HorseTrans.position;
		// With the ranger 20 units south of it, the horse moves more than a unit toward him in z
		// within ten frames.
		host.Run("move Ranger " + At(at, 0, -20), "frames 10");
		Assert.True(horse.HorseTrans.position.z < at.z - 1);
		// Mounting needs the ranger close: 3 units to the side of the horse is not enough, 1 unit
		// is.
		host.Run("move Ranger " + At(horse.HorseTrans.position, 3), "frames 5");
		Assert.False(horse.HorseRide);
		host.Run("move Ranger " + At(horse.HorseTrans.position, 1), "frames 1");
		Assert.True(horse.HorseRide);
	}

	[Fact]
	public void HorseDiesToMinesAndShotsThenFadesAndRespawns()
	{
		var host = Round(true);
		var horse = host.Get<AHorseCharacterController>();
		var ranger = host.Get<AIHumanCharacterController>();
		// With a prox mine laid before the whistle, the ridden horse starts dying within 120
		// frames. One frame later the ranger is dead, mine slot 1 is off and the ride has ended.
		host.Run("click AIHumanCharacterController.UseProxMine", "click AHorseCharacterController.Whistle");
		Until(host, () => horse.HorseRide);
		Until(host, () => horse.AnimalDying, 120);
		host.Run("frames 1");
		Assert.True(ranger.RangerDead);
		Assert.False(ranger.ProxMineActive[1] || horse.HorseRide);
		// After the death ad and 100 frames the horse goes dead. Within 80 frames it is back
		// within a unit of (0,0,20) and fades in fully, and a shot fired with the aimer at the
		// origin then sets it dying.
		host.Run("click MainLoop.PlayDieAd", "frames 100");
		Until(host, () => horse.AnimalDead, 60);
		Until(host, () => !horse.AnimalDead, 80);
		Assert.True(Vector3.Distance(new Vector3(0, 0, 20), horse.HorseTrans.position) < 1);
		Until(host, () => horse.AnimalFadeDead >= 1f, 30);
		host.Run("move GunAimer 0,0,0", "click GunAimer.Fire");
		Assert.True(horse.AnimalDying);
	}

	[Fact]
	public void FishSpawnsAwaySwimsAndBitesARangerInWaterThenDiesToAnArrow()
	{
		// The ranger starts at (30,0,60), and the fish's chosen spawn point is at least 15 units
		// from him; 30 frames later the fish has moved.
		var host = Round(false, "30,0,60");
		var fish = host.Get<ADunkleFishCharacterController>();
		Assert.True(Vector3.Distance(fish.AnimalSpawnTransfom[fish.SpawnNo].position, new Vector3(30, 0, 60)) >= 15);
		var start = fish.AnimalTransform.position;
		host.Run("frames 30");
		Assert.NotEqual(start, fish.AnimalTransform.position);
		var p = fish.AnimalTransform.position;
		Assert.Equal(100, host.Get<AIHumanCharacterController>().Health);
		// Puts the ranger 5 units from the fish on the side toward x = 60, where its bite drops
		// his health below 100 within 120 frames.
		host.Run("move Ranger " + At(p, p.x < 60 ? 5 : -5));
		Until(host, () => host.Get<AIHumanCharacterController>().Health < 100, 120);
		Assert.True(fish.AnimalAttack);
		int xp = PlayerPrefs.GetInt("XPBarNoAmount");
		// The bow fired from 8 units south of the fish kills it at once. The 15 XP is saved
		// immediately, while AnimalKills32 only reads 1 after 35 more frames.
		host.Run("click AIHumanCharacterController.UseCompoundBow", "move Ranger " + At(fish.AnimalTransform.position, 0, -8),
			"click AIHumanCharacterController.ArrowTouchScreen");
		Assert.True(fish.AnimalDying);
		Assert.Equal(xp + 15, PlayerPrefs.GetInt("XPBarNoAmount"));
		host.Run("frames 35");
		Assert.Equal(1, PlayerPrefs.GetInt("AnimalKills32"));
	}

	[Fact]
	public void FishLeavesARangerOnLandAndDiesToShotsMinesAndGas()
	{
		var host = Round(false, "60,0,60");
		var fish = host.Get<ADunkleFishCharacterController>();
		var p = fish.AnimalTransform.position;
		host.Run("move Ranger " + At(p, p.x < 60 ? 5 : -5));
		Until(host, () => fish.AnimalAttack, 60);
		// A shift of 38 - p.x puts the ranger at x = 38 whatever the fish's x; for example, a fish
		// at x = 55 gives a shift of -17. That ends the attack within five frames and keeps it
		// ended 30 frames later.
		host.Run("move Ranger " + At(p, 38 - p.x), "frames 5");
		Assert.False(fish.AnimalAttack);
		host.Run("frames 30");
		Assert.False(fish.AnimalAttack);
		int xp = PlayerPrefs.GetInt("XPBarNoAmount");
		// A shot aimed 10 units south of the fish starts its death.
		host.Run("move GunAimer " + At(fish.AnimalTransform.position, 0, -10), "click GunAimer.Fire");
		Assert.True(fish.AnimalDying);
		// Each item waits until the fish is back: not dead or dying, its object on and its fade at
		// 1. The ranger then uses a MediKit, is set 3 units from the fish toward x = 60 and uses
		// the item there.
		foreach (var item in new[] { "UseProxMine", "UseGasCanister" })
		{
			Until(host, () => !fish.AnimalDead && !fish.AnimalDying && fish.AnimalObj.activeSelf && fish.AnimalFadeDead >= 1f, 300);
			p = fish.AnimalTransform.position;
			host.Run("click AIHumanCharacterController.UseMediKit", "move Ranger " + At(p, p.x < 60 ? 3 : -3), "click AIHumanCharacterController." + item);
			Until(host, () => fish.AnimalDying, 300);
		}
		// Three kills (shot, mine and gas) give AnimalKills32 = 3 and 3 × 15 = 45 XP, and the mine
		// slot ends off.
		host.Run("frames 35");
		Assert.Equal(3, PlayerPrefs.GetInt("AnimalKills32"));
		Assert.Equal(xp + 45, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.False(host.Get<AIHumanCharacterController>().ProxMineActive[1]);
	}

	[Fact]
	public void CanyonRunStartsWithTheJeepAndAKillGivesBoneQuestAndXp()
	{
		var host = Round(false);
		var canyon = host.Get<AICanyonCharacterController>();
		// The canyon animal stays hidden until the jeep is moved to z = -50, which on the next
		// frame shows it running.
		Assert.False(canyon.AnimalObj.activeSelf);
		host.Run("move Jeep 0,0,-50", "frames 1");
		Assert.True(canyon.AnimalObj.activeSelf && canyon.AnimaCanyonRun);
		var savannah = host.Get<SceneController>().CanyonSvannahTransform[0].position;
		float before = Vector3.Distance(canyon.AnimalTransform.position, savannah);
		// After 60 frames it is more than 3 units nearer the first savannah point. The quest is
		// then set to animal 1, with five kills to make and none made.
		host.Run("frames 60", "set Quest.AnimalQuestNo 1", "set Quest.AnimalQuestKillNo 5", "set Quest.AnimalQuestCurrentKillNo 0");
		Assert.True(Vector3.Distance(canyon.AnimalTransform.position, savannah) < before - 3);
		int xp = PlayerPrefs.GetInt("XPBarNoAmount");
		host.Run("click AIHumanCharacterController.UsePistol");
		// Three pistol shots, each aimed 20 units south of the animal's current spot, kill it. The
		// kill shows the bone and golden bone screen, counts one quest kill and gives 20 XP;
		// AnimalKills12 is saved 35 frames later.
		for (int shot = 0; shot < 3; shot++)
			host.Run("move GunAimer " + At(canyon.AnimalTransform.position, 0, -20), "click GunAimer.Fire");
		Assert.True(canyon.AnimalDying);
		var ranger = host.Get<AIHumanCharacterController>();
		Assert.True(ranger.BoneObj.activeSelf && ranger.GoldenBoneScreenObj.activeSelf);
		Assert.Equal(1, host.Get<Quest>().AnimalKilledNo);
		Assert.Equal(1, host.Get<Quest>().AnimalQuestCurrentKillNo);
		Assert.Equal(xp + 20, PlayerPrefs.GetInt("XPBarNoAmount"));
		host.Run("frames 35");
		Assert.Equal(1, PlayerPrefs.GetInt("AnimalKills12"));
		// Moving the jeep to z = 50 turns the animal off and hides it on the next frame.
		host.Run("move Jeep 0,0,50", "frames 1");
		Assert.False(canyon.AnimalOn || canyon.AnimalObj.activeSelf);
	}

	[Fact]
	public void CanyonAnimalCountsHitsAndRunsOnlyOnNearMisses()
	{
		var host = Round(false);
		var canyon = host.Get<AICanyonCharacterController>();
		host.Run("move Jeep 0,0,-50");
		// Waits up to 900 frames for the animal to stand idle; gas used by the ranger does not
		// kill it.
		Until(host, () => canyon.AnimalIdle, 900);
		host.Run("click AIHumanCharacterController.UseGasCanister");
		Assert.False(canyon.AnimalDying);
		var p = canyon.AnimalTransform.position;
		// Hits add up without killing: an arrow from 30 units south adds 0.75 and a pistol shot
		// from 20 units south adds 1, giving 1.75.
		host.Run("click AIHumanCharacterController.UseCompoundBow", "move Ranger " + At(p, 0, -30), "click AIHumanCharacterController.ArrowTouchScreen");
		Assert.Equal(0.75f, canyon.AnimalHitCount);
		host.Run("click AIHumanCharacterController.UsePistol", "move GunAimer " + At(p, 0, -20), "click GunAimer.Fire");
		Assert.Equal(1.75f, canyon.AnimalHitCount);
		Assert.False(canyon.AnimalDying);
		// Only near misses scare it: a shot aimed 40 units to the side leaves it idle, one 10
		// units to the side sets it running, and 10 frames later it has moved.
		host.Run("move GunAimer " + At(p, 40, -300), "click GunAimer.Fire");
		Assert.True(canyon.AnimalIdle);
		host.Run("move GunAimer " + At(p, 10, -300), "click GunAimer.Fire");
		Assert.True(canyon.AnimalRun && !canyon.AnimalIdle);
		host.Run("frames 10");
		Assert.NotEqual(p, canyon.AnimalTransform.position);
	}

	[Fact]
	public void EveryAnimalStandsStillWhilePausedAndGoesOnAfter()
	{
		var host = Round(true, "30,0,40");
		var horse = host.Get<AHorseCharacterController>();
		var fish = host.Get<ADunkleFishCharacterController>();
		var canyon = host.Get<AICanyonCharacterController>();
		// The horse is whistled and the jeep brought so all three animals are active; after 30
		// frames the pause button sets AnimalPause on each.
		host.Run("move Jeep 0,0,-50", "click AHorseCharacterController.Whistle", "frames 30", "click NGUIMessages.PauseResumeClicked");
		Assert.True(horse.AnimalPause && fish.AnimalPause && canyon.AnimalPause);
		var at = new[] { horse.HorseTrans.position, fish.AnimalTransform.position, canyon.AnimalTransform.position };
		host.Run("frames 30");
		// Thirty paused frames leave all three positions unchanged, and the canyon animal's Run
		// animation plays at speed 0. After resuming, 10 frames move the horse again.
		Assert.Equal(at, new[] { horse.HorseTrans.position, fish.AnimalTransform.position, canyon.AnimalTransform.position });
		Assert.Equal(0f, canyon.AnimalAnimation["Run"].speed);
		host.Run("click NGUIMessages.PauseResumeClicked", "frames 10");
		Assert.False(horse.AnimalPause || fish.AnimalPause || canyon.AnimalPause);
		Assert.NotEqual(at[0], horse.HorseTrans.position);
	}
}
