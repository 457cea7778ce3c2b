// The host's part of the scenes: builds the boot, menu and game objects with the game's own classes and joins them
// as the scenes would (each script field gets the scene's one object of that type, objects of the same field name are
// one object, the animals sit under the AnimalsObj that messages go to), then sets the inspector values the game reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scenes
{
	/// <summary>
	/// Boot uses these when no flags are given. Join then sets to true every bool field, public or
	/// not, whose name matches a flag.
	/// </summary>
	public static readonly string[] DefaultFlags = { "Safari2Game", "AndroidVersion", "FreeVersion" };

	/// <summary>
	/// One script per type. Adding the same type again replaces the entry, and Join links a field
	/// only when its declared type is exactly a key here.
	/// </summary>
	public readonly Dictionary<Type, MonoBehaviour> Scripts = new Dictionary<Type, MonoBehaviour>();
	/// <summary>
	/// Maps a field name to the object first seen under that name on a root-level script. Load
	/// seeds AnimalsObj and RangerTransform before any script registers.
	/// </summary>
	readonly Dictionary<string, object> shared = new Dictionary<string, object>();

	/// <summary>
	/// Throws KeyNotFoundException for a type that was never added.
	/// </summary>
	public T Get<T>() where T : MonoBehaviour => (T)Scripts[typeof(T)];

	/// <summary>
	/// Matches the simple class name and takes the first hit, so console commands reach scripts by
	/// names like MainLoop.
	/// </summary>
	public MonoBehaviour Find(string typeName) =>
		Scripts.Values.FirstOrDefault(s => s.GetType().Name == typeName) ?? throw new ArgumentException("no script " + typeName);

	// The boot scene: LoadMainLoop applies the display and quality settings and loads the other scenes.
	public static Scenes Boot(params string[] flags)
	{
		// Main passes an empty array when there are no command-line arguments.
		if (flags.Length == 0) flags = DefaultFlags;
		var scenes = new Scenes();
		EngineHost.BeginScene();
		var loader = scenes.Add<LoadMainLoop>("LoadMainLoop", null);
		// These twelve slots are all null. Because the field is already set before Join, Join
		// leaves it alone.
		loader.LoadingSymbolGUIImage = new Image[12];
		loader.LoadingSymbolGUIImageColor = new Color(1f, 0.8f, 0.2f);
		// Scripts holds only the loader here, so only its flags and links are resolved.
		scenes.Join(flags);
		EngineHost.EndScene();
		EngineHost.Frames(12);
		scenes.Load(flags);
		return scenes;
	}

	// The menu and game scenes that LoadMainLoop has loaded (the game scene's TVControlsGame before MenuScene's TVControls, as loaded).
	void Load(string[] flags)
	{
		EngineHost.BeginScene();
		var animals = new GameObject("AnimalsObj");
		// A public field named AnimalsObj that can hold a GameObject gets this object in Join.
		// Messages sent to it then reach the animals parented below.
		shared["AnimalsObj"] = animals;
		var ranger = Add<AIHumanCharacterController>("Ranger", null);
		// GameControlScripts.RangerTransform, for example, is a public Transform and receives the
		// ranger's transform through this entry.
		shared["RangerTransform"] = ranger.transform;
		foreach (var type in new[] { typeof(TVControlsGame), typeof(MenuMainLoop), typeof(TVControls), typeof(Etc), typeof(Fade), typeof(MainLoop),
			typeof(Quest), typeof(AndroidFacebookHost), typeof(SceneController), typeof(ShooterGameCamera),
			typeof(GunAimer), typeof(WeaponStateController), typeof(AnimalSFXController), typeof(CarMain), typeof(BikeMain),
			typeof(NGUIMessages), typeof(NightVisionEffect), typeof(AIZipLineController), typeof(LanguageChange) })
			Add(type, type.Name, null);
		var area = Add<GameControlScripts>("AreaParts", null);
		area.gameObject.tag = "AreaParts";
		new GameObject("TutorialTrees").tag = "TutorialTrees";
		var fader = new GameObject("FadeTweener");
		fader.AddComponent<CanvasGroup>();
		Add(typeof(FadeTweener), fader);
		Add(typeof(TweenScale), new GameObject("TweenScale"));
		Add(typeof(TypeWritterTextEffect), new GameObject("TypeWritterTextEffect"));
		// Join never registers the fields of parented scripts as shared. Each animal's model,
		// collider and attack fields therefore stay its own.
		Add<AHorseCharacterController>("Horse", animals.transform);
		Add<ADunkleFishCharacterController>("DunkleFish", animals.transform);
		Add<AICanyonCharacterController>("CanyonAnimal", animals.transform);
		Add<CanyonRun>("CanyonRun", null).gameObject.AddComponent<Collider>().isTrigger = true;
		Add<CanyonRunOff>("CanyonRunOff", null).gameObject.AddComponent<Collider>().isTrigger = true;
		var jeep = new GameObject("Jeep");
		jeep.tag = "JeepCanyon";
		// The jeep starts behind both canyon triggers, which Settings places at z -50 and z 50.
		jeep.transform.position = new Vector3(0, 0, -100);
		jeep.AddComponent<Collider>();
		var lake = new GameObject("Lake");
		lake.tag = "Water";
		lake.transform.position = new Vector3(60, -1, 60);
		lake.AddComponent<Collider>().size = new Vector3(40, 1, 40);
		var ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0, -1.5f, 0);
		ground.AddComponent<Collider>().size = new Vector3(1000, 1, 1000);
		// This runs once every object exists, so a field of any added script type can resolve. The
		// loader is visited again, but its already-set fields are skipped.
		Join(flags);
		// Settings dereferences fields that Join has filled, such as menu.FadeCanvasObj, so it
		// must come after Join.
		Settings();
		EngineHost.EndScene();
	}

	T Add<T>(string name, Transform parent) where T : MonoBehaviour => (T)Add(typeof(T), name, parent);

	MonoBehaviour Add(Type type, string name, Transform parent)
	{
		var obj = new GameObject(name);
		if (parent != null) obj.transform.SetParent(parent);
		return Add(type, obj);
	}

	MonoBehaviour Add(Type type, GameObject obj)
	{
		var script = (MonoBehaviour)obj.AddComponent(type);
		Scripts[type] = script;
		return script;
	}

	// Inspector: the chosen version and game flags on every script, each script field set to the scene's script of
	// that type, fields of one name share one object (each animal keeps its own body), and every other object field a blank placeholder.
	void Join(string[] flags)
	{
		foreach (var script in Scripts.Values)
		{
			foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				// Bool fields are never null, so this line is the only change they get. It runs
				// again on every Join call.
				if (field.FieldType == typeof(bool) && flags.Contains(field.Name)) field.SetValue(script, true);
				if (field.GetValue(script) != null) continue;
				// Only an exact type match counts: a field declared as a base class gets nothing
				// here.
				if (Scripts.TryGetValue(field.FieldType, out var other)) field.SetValue(script, other);
				else if (field.IsPublic && shared.TryGetValue(field.Name, out var same) && field.FieldType.IsInstanceOfType(same))
					field.SetValue(script, same);
			}
			EngineHost.FillEmpty(script);
			// This second pass covers public fields only. If an array of the same name and type
			// was registered earlier, its elements are copied into this script's own array, up to
			// the shorter length. Otherwise a root-level script registers its Unity object or
			// array under the field name, and the first one is kept. A later script whose field of
			// that name is still null then gets the same reference in its first pass.
			foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.FieldType.IsArray && field.GetValue(script) is Array items && shared.TryGetValue(field.Name, out var same) && same is Array first && first.GetType() == items.GetType())
					Array.Copy(first, items, Math.Min(first.Length, items.Length));
				else if (script.transform.parent == null && (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsArray))
					shared.TryAdd(field.Name, field.GetValue(script));
		}
	}

	// The inspector values the game reads that a blank object doesn't give.
	void Settings()
	{
		var menu = Get<MenuMainLoop>();
		var main = Get<MainLoop>();
		var ranger = Get<AIHumanCharacterController>();
		var scene = Get<SceneController>();
		// Fade and the menu now toggle one canvas object.
		Get<Fade>().CanvasObj = menu.FadeCanvasObj;
		menu.FadeCanvasObj.SetActive(false);
		Get<TVControls>().SensitivitySlider = menu.SensitivitySliderUI;
		// Choosing a language saves LanguageNo, which LanguageChange.UpdateMe uses as its index.
		Get<TVControls>().MenuLangaugeDropdown.onValueChanged.AddListener(menu.LanguageChanged);
		// Costs cycle through 50, 100, 150 and 200. Item 5, for example, costs 50 * (1 + 5 % 4) =
		// 100. This needs at least ShopMaxItems entries in the array.
		for (int i = 0; i < menu.ShopMaxItems; i++)
			menu.ShopSQSungaCost[i] = 50 * (1 + i % 4);
		foreach (var choice in menu.SungaShopBuyChoiceObj)
			choice.SetActive(false);
		menu.SungaShopFadeObj.SetActive(false);
		menu.SungaShopPleaseWaitObj.SetActive(false);
		for (int i = 1; i < 4; i++)
		{
			// The ranger and the fish share the scene's mine transforms for indices 1 to 3. Slot 0
			// keeps whatever Join gave it.
			ranger.ProxMineTransform[i] = scene.ProxMineTrans[i];
			Get<ADunkleFishCharacterController>().ProxMineTrans[i] = scene.ProxMineTrans[i];
			Get<ADunkleFishCharacterController>().ProxMineObj[i] = scene.ProxMineTrans[i].gameObject;
		}
		ranger.ItemPistolObj.SetActive(false);
		ranger.ItemPistolCompoundObj.SetActive(false);
		Get<TVControlsGame>().SecondMinNo = 7;
		Get<TVControlsGame>().SecondMaxNo = 9;
		Get<AndroidFacebookHost>().PostMessagesString = new[] { "Out hunting!", "Just bagged a trophy!", "On the trail at dawn.",
			"Tracking a kudu.", "Quest complete!", "Built a new hut.", "Night vision on.", "Riding out on my horse.",
			"Crossed the canyon.", "A zebra herd in sight.", "Fishing at the lake.", "New weapon unlocked!",
			"Camp fire is lit.", "Back at base camp.", "Who's coming hunting?" };
		var quest = Get<Quest>();
		// Two huts, at x 20 and x 30, each costing 50 and taking 3600 seconds, shown as "1hr 0m".
		quest.BuildMax = 2;
		quest.BuildItemsOn = quest.BuildIBaughtPickAxe = true;
		for (int i = 0; i < quest.BuildMax; i++)
		{
			quest.BuildTransform[i].position = new Vector3(20 + 10 * i, 0, 0);
			quest.Quest_Build_Name_Str[i] = "Hut " + (i + 1);
			quest.Quest_Build_Time_Int[i] = 3600;
			quest.Quest_Build_Time_Str[i] = "1hr 0m";
			quest.Quest_Build_Cost_Int[i] = 50;
			quest.Quest_Build_Available[i] = true;
		}
		quest.AnimalQuestOnMin = 0;
		quest.AnimalQuestOnMax = 3;
		for (int i = 0; i < 3; i++)
		{
			quest.AnimalQuestOn[i] = true;
			quest.Animal_Quest_Name_Str[i] = new[] { "Zebra", "Kudu", "Buffalo" }[i];
		}
		// Awards grow with the index: 1 gives 10 to 20, and 5 gives 50 to 100. Index 0 is left
		// unset.
		for (int i = 1; i < 6; i++)
		{
			quest.AnimalQuestAwardMin[i] = 10 * i;
			quest.AnimalQuestAwardMAx[i] = 20 * i;
		}
		ranger.QuestNewScrollsObj.SetActive(false);
		var scale = Get<TweenScale>();
		scale.Speed = 0.5f;
		scale.StartScale = 0.9f;
		scale.EndScale = 1.1f;
		scale.StartWait = 0.5f;
		var typer = Get<TypeWritterTextEffect>();
		// The typewriter sits under the tutorial object, so hiding that object hides it too.
		typer.transform.SetParent(main.TutorialObj.transform);
		main.TutorialObj.SetActive(false);
		typer.MustUpadate = true;
		typer.TextOuput = Get<LanguageChange>().LanguageLabel;
		// UpdateMe indexes this array by text number, so only text number 0 is in range.
		Get<GameControlScripts>().LanguageTexts = new[] { Get<LanguageChange>() };
		typer.OriginalText = new[] { "", "Follow the stars", "Shoot the target" };
		// There are nine texts, so a saved LanguageNo from 0 to 8 is in range for
		// LanguageChange.UpdateMe.
		Get<LanguageChange>().LanguageText = new[] { "Practice moving", "练习移动", "移動の練習", "Pratique mover-se", "Entraînez-vous à bouger",
			"Übe das Laufen", "Esercitati a muoverti", "Practica moverte", "Тренируйся двигаться" };
		// Four transforms of each kind are placed even though the spawn maximum is 2. Canyon
		// spawns sit at x -40 to -70, z 40; savannah points at x 0 to 30, z 60.
		scene.CanyonSpawnMax = 2;
		scene.CanyonSvannahMax = 4;
		for (int i = 0; i < 4; i++)
		{
			scene.CanyonSpawnTransform[i].position = new Vector3(-40 - 10 * i, 0, 40);
			scene.CanyonSvannahTransform[i].position = new Vector3(10 * i, 0, 60);
		}
		// Fish and canyon animals come with every game (shop no 0 unlocked in MainLoop's inspector); the horse is upgrade 3.
		main.AnimalsUnlocked[0] = true;
		var fish = Get<ADunkleFishCharacterController>();
		(fish.AnimalNavMeshAgent, fish.AnimalRigidbody) = Body(fish.AnimalTransform, fish.AnimalObj, fish.AnimalColObj, fish.AnimalAttackTransform);
		fish.AnimalColTrans = fish.AnimalColObj.transform;
		// Body has parented this point under the fish's root, so it sits 3 ahead of that root.
		fish.AnimalAttackTransform.localPosition = new Vector3(0, 0, 3);
		fish.AnimalNo = 32;
		fish.AnimalUniqueNo = 321;
		fish.SpawnMax = 30;
		fish.AnimalSpawnDistance = 15;
		fish.AnimalAttackDistance = 3;
		fish.AnimalKillDistance = 2;
		fish.AnimalAttackDamage = 25;
		fish.AnimalSwimSlowSpeed = 1;
		fish.AnimalSwimFastSpeed = 3;
		fish.XpAddValue = 15;
		// The Dino Safari and 4x4 Safari games spawn the fish at points 40 to 69.
		fish.AnimalSpawnTransfom = Enumerable.Range(0, 70).Select(i => new GameObject("AnimalSpawnTransfom").transform).ToArray();
		fish.SpawnOldSafariInLake = new bool[70];
		// The points form 30 spots in 6 columns of 7 and 5 rows of 9, and i and i + 30 share a
		// spot. For i = 45, i % 30 = 15, so x = 42 + 3 * 7 = 63 and z = 42 + 2 * 9 = 60. All
		// points fall within 42 to 78 on x and z, around the lake at 60,60.
		for (int i = 0; i < fish.AnimalSpawnTransfom.Length; i++)
			fish.AnimalSpawnTransfom[i].position = new Vector3(42 + i % 30 % 6 * 7, -0.5f, 42 + i % 30 / 6 * 9);
		var canyon = Get<AICanyonCharacterController>();
		(canyon.AnimalNavMeshAgent, canyon.AnimalRigidbody) = Body(canyon.AnimalTransform, canyon.AnimalObj, canyon.AnimalColObj);
		canyon.AnimalColTrans = canyon.AnimalColObj.transform;
		canyon.AnimalTypeNo = 12;
		canyon.AnimalQuestNo = 1;
		canyon.XpAddValue = 20;
		var horse = Get<AHorseCharacterController>();
		(horse.AnimalNavMeshAgent, horse.HorseRigidbody) = Body(horse.HorseTrans, horse.HorseObj, horse.HorseColObj,
			horse.HorseLookAt, horse.HorseFaceAssassin, horse.HorseAttackTransform, horse.HorseMountPosition);
		// The face and attack points are both 10 ahead of the horse's root, where Body has
		// parented them.
		horse.HorseFaceAssassin.localPosition = horse.HorseAttackTransform.localPosition = new Vector3(0, 0, 10);
		horse.HorseStartTransform.position = horse.HorseTrans.position = new Vector3(0, 0, 20);
		horse.HumanTransform = ranger.transform;
		horse.AnimalShopNo = 3;
		horse.HorseCurrentFocus = 0.1f;
		horse.HorseWalkSpeed = 2;
		horse.HorseRunSpeed = 8;
		// Bit 0 only, which is the Default layer.
		horse.DismountLayerMask = 1;
		horse.EnterCounterObj.SetActive(false);
		// A jeep driving from z -100 towards +z crosses CanyonRun before CanyonRunOff.
		Get<CanyonRun>().transform.position = new Vector3(0, 0, -50);
		Get<CanyonRunOff>().transform.position = new Vector3(0, 0, 50);
	}

	// An animal as its prefab joins it: the agent moves the root, which carries the model (with the collider and its
	// rigidbody) and the other parts.
	static (NavMeshAgent, Rigidbody) Body(Transform root, GameObject model, GameObject collider, params Transform[] parts)
	{
		// The root carries the model and the model carries the collider, so the agent moving the
		// root moves both.
		model.transform.SetParent(root);
		collider.transform.SetParent(model.transform);
		foreach (var part in parts) part.SetParent(root);
		// A 1 by 2 by 2 box. The rigidbody goes on this collider object, not on the root.
		collider.AddComponent<Collider>().size = new Vector3(1, 2, 2);
		return (root.gameObject.AddComponent<NavMeshAgent>(), collider.AddComponent<Rigidbody>());
	}
}
