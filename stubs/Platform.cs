// Stand-in for the game engine (UnityEngine): saved preferences (in memory), time, the log and the device.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Always one fixed step of 0.02 s, unlike Unity, where deltaTime outside FixedUpdate is
		/// the measured time of the last frame.
		/// </summary>
		public static float deltaTime => Engine.step;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier => Environment.MachineName;
	}
}
