// Stand-in for Unity's static services (Time, Input, Screen, Application, PlayerPrefs,
// Resources, Handheld, Social, Debug) and its enums and attributes, written from the scripts'
// calls. Device and service calls only record what was asked in Engine.Asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's static services for the tests, with time, input and screen values read from
	/// internal state instead of from a device.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
		/// <summary>Fixed for the frame when it starts, as Unity does.</summary>
		public static float deltaTime { get; internal set; } = 0.02f;
		/// <summary>
		/// Equals deltaTime here, whereas Unity smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
		/// <summary>
		/// Fixed at 0.02 and read-only here; in Unity it can be set, with 0.02 as its default.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float time => (float)Engine.time;
	}

	public enum KeyCode { None, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
		public int fingerId { get; }
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}

	public static class Input
	{
		// What went down or up since the last frame ended.
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), downs = new HashSet<KeyCode>();
		internal static bool mouse, mouseDown, mouseUp;
		internal static Vector3 mousePos;
		internal static Touch[] touchList = new Touch[0];

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => downs.Contains(key);
		public static bool anyKeyDown => downs.Count > 0 || mouseDown;
		/// <summary>
		/// Only button 0 ever reads as pressed here, while Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static Vector3 mousePosition => mousePos;
		public static Touch[] touches => (Touch[])touchList.Clone();
		public static int touchCount => touchList.Length;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width => Engine.screenWidth;
		public static int height => Engine.screenHeight;
		public static int sleepTimeout { get; set; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, WP8Player }

	public class AsyncOperation
	{
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		public static string loadedLevelName => Engine.loadedLevelName;
		/// <summary>
		/// Always LinuxPlayer here, whatever the build runs on, so code that checks for Android or
		/// WP8Player never takes that branch.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static AsyncOperation LoadLevelAsync(int index) => Engine.RequestLoad(index);
		public static void OpenURL(string url) => Engine.Asked.Add("OpenURL " + url);
		public static void Quit() => Engine.Asked.Add("Quit");
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void DeleteAll() => values.Clear();
		public static void Save() { }
	}

	/// <summary>Reads the Resources folder copied next to the build: .prefab, .png and .wav files, the path in any case.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path, Type systemTypeInstance)
		{
			string ext = systemTypeInstance == typeof(GameObject) ? ".prefab" : systemTypeInstance == typeof(AudioClip) ? ".wav" : typeof(Texture).IsAssignableFrom(systemTypeInstance) ? ".png" : null;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = ext == null ? null : Directory.EnumerateFiles(dir, "*" + ext, SearchOption.AllDirectories)
				.FirstOrDefault(f => string.Equals(Path.GetRelativePath(dir, f), path + ext, StringComparison.OrdinalIgnoreCase));
			if (file == null) return null;
			if (cache.TryGetValue(file, out var o)) return o;
			string name = Path.GetFileName(path);
			if (ext == ".png") o = new Texture2D { name = name };
			else if (ext == ".wav") o = new AudioClip { name = name, length = WavLength(File.ReadAllBytes(file)) };
			else o = ReadPrefab(File.ReadAllText(file));
			return cache[file] = o;
		}

		static float WavLength(byte[] b)
		{
			int byteRate = BitConverter.ToInt32(b, 28);
			for (int i = 12; i + 8 <= b.Length; i += 8 + BitConverter.ToInt32(b, i + 4))
				if (b[i] == 'd' && b[i + 1] == 'a' && b[i + 2] == 't' && b[i + 3] == 'a')
					return (float)BitConverter.ToInt32(b, i + 4) / byteRate;
			return 0;
		}

		static float F(string block, string key) => float.Parse(Regex.Match(block, @"\b" + key + @":\s*(-?[\d.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		static string Id(string block, string key) => Regex.Match(block, key + @":\s*\{fileID:\s*(\d+)\}").Groups[1].Value;

		/// <summary>Unity's YAML prefab: GameObject names, Transform parents and positions, GUITexture insets.</summary>
		static GameObject ReadPrefab(string yaml)
		{
			var docs = Regex.Split(yaml, @"^--- ", RegexOptions.Multiline).Skip(1)
				.Select(d => (cls: Regex.Match(d, @"^!u!(\d+) &(\d+)").Groups[1].Value, id: Regex.Match(d, @"^!u!(\d+) &(\d+)").Groups[2].Value, body: d)).ToList();
			var gos = docs.Where(d => d.cls == "1").ToDictionary(d => d.id, d => new GameObject(Regex.Match(d.body, @"m_Name:\s*(.*)").Groups[1].Value.Trim(), false));
			var transforms = new Dictionary<string, Transform>();
			foreach (var d in docs.Where(d => d.cls == "4"))
			{
				var t = gos[Id(d.body, "m_GameObject")].transform;
				var p = Regex.Match(d.body, @"m_LocalPosition:\s*\{([^}]*)\}").Groups[1].Value;
				t.localPosition = new Vector3(F(p, "x"), F(p, "y"), F(p, "z"));
				transforms[d.id] = t;
			}
			foreach (var d in docs.Where(d => d.cls == "4"))
				if (transforms.TryGetValue(Id(d.body, "m_Father"), out var father)) transforms[d.id].parent = father;
			foreach (var d in docs.Where(d => d.cls == "131"))
			{
				var g = gos[Id(d.body, "m_GameObject")].AddComponent<GUITexture>();
				var r = d.body.Substring(d.body.IndexOf("m_PixelInset:"));
				g.pixelInset = new Rect(F(r, "x"), F(r, "y"), F(r, "width"), F(r, "height"));
			}
			return transforms.Values.First(t => t.parent == null).gameObject;
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large }

	public static class Handheld
	{
		public static void Vibrate() => Engine.Asked.Add("Vibrate");
		/// <summary>
		/// These two are empty here and, unlike Vibrate, leave nothing in Engine.Asked.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback)
		{
			Engine.Asked.Add("Authenticate");
			authenticated = true;
			callback(true);
		}
	}

	/// <summary>A plain stand-in for the sign-in and achievements service: it records and succeeds.</summary>
	public static class Social
	{
		public static LocalUser localUser { get; internal set; } = new LocalUser();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Engine.Asked.Add($"ReportProgress {achievementID} {progress}"); callback(true); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Engine.Asked.Add($"ReportScore {board} {score}"); callback(true); }
		public static void ShowAchievementsUI() => Engine.Asked.Add("ShowAchievementsUI");
		public static void ShowLeaderboardUI() => Engine.Asked.Add("ShowLeaderboardUI");
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.WriteLine(message);
	}

	/// <summary>
	/// The seconds are dropped here; in Unity, yielding this from a coroutine delays the coroutine
	/// by that long.
	/// </summary>
	public class WaitForSeconds { public WaitForSeconds(float seconds) { } }

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
