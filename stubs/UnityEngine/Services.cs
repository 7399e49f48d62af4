// Stand-in for the Unity engine (not Unity): logging, time, the screen, the application,
// PlayerPrefs (kept in memory), scenes and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		internal static float s_time;
		internal static int s_frameCount;

		public static float time { get { return s_time; } }
		/// <summary>
		/// deltaTime ignores any time scale in this stub and equals unscaledDeltaTime, unlike
		/// Unity, where Time.timeScale scales it.
		/// </summary>
		public static float deltaTime { get { return EngineHost.TimeStep; } }
		public static float unscaledDeltaTime { get { return EngineHost.TimeStep; } }
		public static int frameCount { get { return s_frameCount; } }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub; Unity gives true when running in the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> s_values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return s_values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return s_values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value) { s_values[key] = value; }
		public static void SetFloat(string key, float value) { s_values[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { s_values.Clear(); }
	}

	/// <summary>
	/// Loads what the game ships under its Resources folder: a text file is a TextAsset and a
	/// prefab a blank placeholder GameObject.
	/// </summary>
	public static class Resources
	{
		/// <summary>
		/// The folder read; Game/Resources, found from the working folder upward.
		/// </summary>
		public static string Root = FindRoot();

		public static Object Load(string path)
		{
			if (Root == null)
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(Root, "*", SearchOption.AllDirectories))
			{
				string relative = Path.GetRelativePath(Root, file).Replace('\\', '/');
				if (relative.Substring(0, relative.Length - Path.GetExtension(relative).Length) != path)
				{
					continue;
				}
				if (Path.GetExtension(file) == ".prefab")
				{
					GameObject prefab = new GameObject(Path.GetFileNameWithoutExtension(file));
					EngineHost.s_objects.Remove(prefab);
					return prefab;
				}
				return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
			}
			return null;
		}

		public static void UnloadUnusedAssets() { }

		private static string FindRoot()
		{
			for (string dir = Directory.GetCurrentDirectory(); dir != null; dir = Path.GetDirectoryName(dir))
			{
				string candidate = Path.Combine(dir, "Game", "Resources");
				if (Directory.Exists(candidate))
				{
					return candidate;
				}
			}
			return null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		private static string s_activeScene = "BootScene";

		public static Scene GetActiveScene() { return new Scene { name = s_activeScene }; }

		/// <summary>
		/// This stub only records the name, unlike Unity, which loads the scene and destroys the
		/// previous scene's objects.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			s_activeScene = sceneName;
		}
	}
}
