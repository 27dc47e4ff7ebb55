// Plain stand-in for the Unity engine (not the engine itself): input, saved prefs, the
// application and scene calls, device info and resources, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Input
	{
		static bool down, up;
		static KeyCode key;
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return k == key && k != KeyCode.None; }

		/// <summary>For the host and tests: the pointer goes down at a screen point for the next frame.</summary>
		public static void Press(Vector3 screen) { mousePosition = screen; down = true; }
		/// <summary>For the host and tests: the pointer is at a screen point (still held) for the next frame.</summary>
		public static void Move(Vector3 screen) { mousePosition = screen; }
		/// <summary>For the host and tests: the pointer goes up at a screen point for the next frame.</summary>
		public static void Release(Vector3 screen) { mousePosition = screen; up = true; }
		/// <summary>For the host and tests: a key goes down for the next frame.</summary>
		public static void Key(KeyCode k) { key = k; }
		internal static void EndFrame() { down = up = false; key = KeyCode.None; }
		internal static void Clear() { EndFrame(); mousePosition = Vector3.zero; multiTouchEnabled = true; }
	}

	/// <summary>Kept in memory; safe from the task threads that the cloud calls continue on.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { lock (values) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; } }
		public static void SetInt(string key, int value) { lock (values) values[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { lock (values) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; } }
		public static void SetString(string key, string value) { lock (values) values[key] = value; }
		public static bool HasKey(string key) { lock (values) return values.ContainsKey(key); }
		public static void DeleteAll() { lock (values) values.Clear(); }
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		public static void LoadLevel(int index) { Engine.sceneToLoad = Engine.SceneName(index); }
		public static void LoadLevelAsync(string name) { LoadLevel(name); }
		public static string loadedLevelName { get { return Engine.loadedScene; } }
		public static string persistentDataPath { get { return Path.Combine(Path.GetTempPath(), "game-data"); } }
		public static int streamedBytes { get { return 0; } }
	}

	public static class SystemInfo
	{
		/// <summary>Stable for this machine and user.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string seed = Environment.MachineName + "/" + Environment.UserName;
				using (var sha = System.Security.Cryptography.SHA1.Create())
					return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(seed))).Replace("-", "").ToLowerInvariant();
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>A TextAsset from the Resources folder beside the build, found by name without extension.</summary>
		public static Object Load(string name)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, name + ".*"))
				return new TextAsset { name = name, text = File.ReadAllText(file) };
			return null;
		}
		public static void UnloadUnusedAssets() { }
	}
}
