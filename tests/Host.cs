// Test helper: boots the example's scenes on fresh saved values, and types input into the example's own reader.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Host
{
	public readonly Scenes Scenes;
	public readonly string[] Booted;

	public Host(params string[] flags) : this(true, flags) { }

	/// <summary>
	/// Points the prefs file at one temp file before anything reads it, so PlayerPrefs reloads from
	/// there and tests never write to the working folder. Passing freshPrefs as false keeps the
	/// last host's saved values for a restart.
	/// </summary>
	public Host(bool freshPrefs, params string[] flags)
	{
		Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", Path.Combine(Path.GetTempPath(), "hunt-tests.prefs"));
		EngineHost.Reset();
		if (freshPrefs) PlayerPrefs.DeleteAll();
		Scenes = Scenes.Boot(flags);
		EngineHost.Frame();
		// Boot output is kept in Booted and then cleared, so Shown only sees lines printed after
		// boot.
		Booted = EngineHost.Printed.ToArray();
		EngineHost.Printed.Clear();
	}

	public T Get<T>() where T : MonoBehaviour => Scenes.Get<T>();

	public void Run(params string[] lines)
	{
		foreach (var line in lines) Program.Run(Scenes, line);
	}

	public bool Shown(string text) => EngineHost.Printed.Any(line => line.Contains(text));
}
