// Stand-in for Unity's runtime services: Time, Debug, Application (scene loads go through Host),
// PlayerPrefs (typed values in memory), Input and Touch (what the host set), Screen, SystemInfo
// (the device's figures, set by the host), QualitySettings, SerializeField, and Social, a sign-in
// service that signs nobody in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Application
	{
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Host.requested = index; }

		public static int levelCount { get { return Host.SceneCount; } }

		public static void Quit() { Host.Quitting = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		/// <summary>
		/// An axis that was never set reads 0 here, while Unity throws an ArgumentException for an
		/// axis missing from its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0f; }

		public static Touch[] touches { get { return Host.Touches; } }
	}

	public static class Screen
	{
		public static int height { get; set; } = 720;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// Width and fullscreen are ignored and height changes at once, while Unity applies the
			// switch when the current frame ends.
			Screen.height = height;
		}
	}

	public static class SystemInfo
	{
		public static int processorFrequency { get; set; } = 2000;
		public static int systemMemorySize { get; set; } = 2048;
		public static int graphicsMemorySize { get; set; } = 512;
	}

	public static class QualitySettings
	{
		static int level;

		public static string[] names { get; } = { "Low", "Medium", "High" };

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(names.Length - 1, index)); }

		public static int GetQualityLevel() { return level; }
	}

	public class LocalUser
	{
		public bool authenticated { get { return false; } }

		public void Authenticate(Action<bool> callback) { callback(false); }
	}

	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }

		public static void ShowLeaderboardUI() { Debug.Log("Leaderboard: nobody is signed in"); }
	}
}
