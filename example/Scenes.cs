// The host's part of the scenes: builds the boot, menu and game objects with the game's own classes and joins them
// as the scenes would (each script field gets the scene's one object of that type, objects of the same field name are
// one object, the animals sit under the AnimalsObj that messages go to), then sets the inspector values the jobs need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scenes
{
	public static readonly string[] DefaultFlags = { "Safari2Game", "AndroidVersion", "FreeVersion" };

	public readonly Dictionary<Type, MonoBehaviour> Scripts = new Dictionary<Type, MonoBehaviour>();
	readonly Dictionary<string, object> shared = new Dictionary<string, object>();

	public T Get<T>() where T : MonoBehaviour => (T)Scripts[typeof(T)];

	public MonoBehaviour Find(string typeName) =>
		Scripts.Values.FirstOrDefault(s => s.GetType().Name == typeName) ?? throw new ArgumentException("no script " + typeName);

	// The boot scene: LoadMainLoop applies the display and quality settings and loads the other scenes.
	public static Scenes Boot(params string[] flags)
	{
		if (flags.Length == 0) flags = DefaultFlags;
		var scenes = new Scenes();
		EngineHost.BeginScene();
		var loader = scenes.Add<LoadMainLoop>("LoadMainLoop", null);
		loader.LoadingSymbolGUIImage = new Image[12];
		loader.LoadingSymbolGUIImageColor = Color.white;
		scenes.Join(flags);
		EngineHost.EndScene();
		EngineHost.Frames(12);
		scenes.Load(flags);
		return scenes;
	}

	// The menu and game scenes that LoadMainLoop has loaded.
	void Load(string[] flags)
	{
		EngineHost.BeginScene();
		var animals = new GameObject("AnimalsObj");
		shared["AnimalsObj"] = animals;
		var ranger = Add<AIHumanCharacterController>("Ranger", null);
		shared["RangerTransform"] = ranger.transform;
		foreach (var type in new[] { typeof(MenuMainLoop), typeof(TVControls), typeof(Etc), typeof(Fade), typeof(MainLoop),
			typeof(Quest), typeof(TVControlsGame), typeof(AndroidFacebookHost), typeof(SceneController), typeof(ShooterGameCamera),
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
		Add<AHorseCharacterController>("Horse", animals.transform);
		Add<ADunkleFishCharacterController>("DunkleFish", animals.transform);
		Add<AICanyonCharacterController>("CanyonAnimal", animals.transform);
		Add<CanyonRun>("CanyonRun", null).gameObject.AddComponent<Collider>().isTrigger = true;
		Add<CanyonRunOff>("CanyonRunOff", null).gameObject.AddComponent<Collider>().isTrigger = true;
		var jeep = new GameObject("Jeep");
		jeep.tag = "JeepCanyon";
		jeep.transform.position = new Vector3(0, 0, -100);
		jeep.AddComponent<Collider>();
		var lake = new GameObject("Lake");
		lake.tag = "Water";
		lake.transform.position = new Vector3(60, -1, 60);
		lake.AddComponent<Collider>().size = new Vector3(40, 1, 40);
		Join(flags);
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
	// that type, fields of one name share one object, and every other object field a blank placeholder.
	void Join(string[] flags)
	{
		foreach (var script in Scripts.Values)
		{
			foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (field.FieldType == typeof(bool) && flags.Contains(field.Name)) field.SetValue(script, true);
				if (field.GetValue(script) != null) continue;
				if (Scripts.TryGetValue(field.FieldType, out var other)) field.SetValue(script, other);
				else if (field.IsPublic && shared.TryGetValue(field.Name, out var same) && field.FieldType.IsInstanceOfType(same))
					field.SetValue(script, same);
			}
			EngineHost.FillEmpty(script);
			foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.FieldType.IsArray && field.GetValue(script) is Array items && shared.TryGetValue(field.Name, out var same) && same is Array first && first.GetType() == items.GetType())
					Array.Copy(first, items, Math.Min(first.Length, items.Length));
				else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsArray)
					shared.TryAdd(field.Name, field.GetValue(script));
		}
	}

	// The inspector values the jobs need that a blank object doesn't give.
	void Settings()
	{
		var menu = Get<MenuMainLoop>();
		var main = Get<MainLoop>();
		var ranger = Get<AIHumanCharacterController>();
		var scene = Get<SceneController>();
		Get<Fade>().CanvasObj = menu.FadeCanvasObj;
		for (int i = 1; i < 4; i++)
		{
			ranger.ProxMineTransform[i] = scene.ProxMineTrans[i];
			Get<ADunkleFishCharacterController>().ProxMineTrans[i] = scene.ProxMineTrans[i];
		}
		ranger.ItemPistolObj.SetActive(false);
		ranger.ItemPistolCompoundObj.SetActive(false);
		Get<AndroidFacebookHost>().PostMessagesString = new[] { "Out hunting!", "Just bagged a trophy!" };
		var quest = Get<Quest>();
		quest.BuildMax = 2;
		for (int i = 0; i < 2; i++)
		{
			quest.BuildTransform[i].position = new Vector3(20 + 10 * i, 0, 0);
			quest.Quest_Build_Name_Str[i] = "Hut " + (i + 1);
			quest.Quest_Build_Time_Int[i] = 2;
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
		scene.CanyonSpawnMax = scene.CanyonSvannahMax = 2;
		for (int i = 0; i < 2; i++)
		{
			scene.CanyonSpawnTransform[i].position = new Vector3(-40 - 10 * i, 0, 40);
			scene.CanyonSvannahTransform[i].position = new Vector3(40 + 10 * i, 0, 80);
		}
		var fish = Get<ADunkleFishCharacterController>();
		for (int i = 0; i < fish.AnimalSpawnTransfom.Length; i++)
			fish.AnimalSpawnTransfom[i].position = new Vector3(60 + i % 3, -0.5f, 60 + i % 5);
		var horse = Get<AHorseCharacterController>();
		horse.HorseTrans.position = new Vector3(10, 0, 10);
		Get<CanyonRun>().transform.position = new Vector3(0, 0, -50);
		Get<CanyonRunOff>().transform.position = new Vector3(0, 0, 50);
	}
}
