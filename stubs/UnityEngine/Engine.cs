// Stands in for the Unity engine's global services: Time, PlayerPrefs (kept in a file), Application, Screen, Cursor, QualitySettings, SystemInfo, Debug and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// A fixed 1/30 second every frame in this stub, whereas Unity reports the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 30f;
		public static float time => (float)EngineHost.time;
	}

	// Ints, floats and strings kept in a file: $UNITY_PREFS_FILE, else "playerprefs.txt" in the current folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath => Environment.GetEnvironmentVariable("UNITY_PREFS_FILE") is string p && p != "" ? p : "playerprefs.txt";

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				loadedFrom = FilePath;
				values = new Dictionary<string, object>();
				if (File.Exists(loadedFrom))
					foreach (var line in File.ReadAllLines(loadedFrom))
					{
						var parts = line.Split('\t');
						if (parts.Length != 3) continue;
						var key = Unescape(parts[1]);
						if (parts[0] == "int") values[key] = int.Parse(parts[2], CultureInfo.InvariantCulture);
						else if (parts[0] == "float") values[key] = float.Parse(parts[2], CultureInfo.InvariantCulture);
						else values[key] = Unescape(parts[2]);
					}
				return values;
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				var c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv =>
				(kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + Escape(kv.Key) + "\t" +
				(kv.Value is string s ? Escape(s) : ((IFormattable)kv.Value).ToString(kv.Value is float ? "R" : null, CultureInfo.InvariantCulture))));
		}
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		/// <summary>
		/// Only prints the address here; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.Print("OpenURL: " + url);
		/// <summary>
		/// Here Quit only saves the prefs and prints, and the program keeps running; Unity closes
		/// the player.
		/// </summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.Print("Quit");
		}
	}

	public enum ThreadPriority { BelowNormal = 1, High = 4 }

	public struct Resolution
	{
		public int width;
	}

	// A 1920x1080 display.
	public static class Screen
	{
		public static Resolution currentResolution => new Resolution { width = 1920 };
		public static int width => currentResolution.width;
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; } = -2;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static CursorLockMode lockState { get; set; }
	}

	public static class QualitySettings
	{
		static int level;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
	}

	// A machine without a gyroscope.
	public static class SystemInfo
	{
		public static bool supportsGyroscope => false;
	}

	// The developer's log: standard error, not what a person is shown.
	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
			EngineHost.Print("LoadScene: " + sceneName + " (" + mode + ")");

		/// <summary>
		/// Prints the load at once through LoadScene and hands back a new operation, unlike Unity,
		/// which loads the scene over later frames.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			LoadScene(sceneName, mode);
			return new AsyncOperation();
		}
	}
}
