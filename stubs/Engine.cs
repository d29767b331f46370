// Stand-in for Unity's engine services: Time, PlayerPrefs, Application (the build's scene list),
// Input, Screen, AudioListener, Debug, Resources, GUI, WaitForSeconds and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
		internal static float time;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public enum RuntimePlatform { WindowsEditor, WP8Player, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>The game's build list, one scene a line, shipped beside the scripts.</summary>
		static readonly List<string> scenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ScenesInBuild.txt"))
			.Where(l => l.Trim().Length > 0).Select(l => l.Trim()).ToList();

		public static RuntimePlatform platform = RuntimePlatform.WP8Player;
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }

		/// <summary>Loads at the end of the frame: every object not kept goes.</summary>
		public static void LoadLevel(string name) => World.pendingLevel = name;

		internal static void SetLevel(string name)
		{
			loadedLevelName = name;
			loadedLevel = scenes.IndexOf(name);
		}
	}

	public static class Input
	{
		/// <summary>Axis values, set by the host.</summary>
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		/// <summary>What was logged since the last reset.</summary>
		public static readonly List<string> log = new List<string>();

		public static void Log(object message)
		{
			log.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		/// <summary>A file of that name in the game's Resources folder, or null.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, path + ".*").Any())
				return null;
			return new T { name = path };
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		/// <summary>The draws of the current frame's GUI pass.</summary>
		public static readonly List<(Rect rect, Texture texture, Color color)> draws = new List<(Rect, Texture, Color)>();
		public static void DrawTexture(Rect position, Texture image) => draws.Add((position, image, color));
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
