// Stand-in for the engine's own loop (Unity's part): the scene list, Awake/Start, the frame
// step with its Invokes, level loads, and the host's input. Engine is the only class Unity lacks;
// the example and the tests play the engine through it. Nothing is simulated or drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour target; public string method; public double at; public float repeat;
			public Pending(MonoBehaviour t, string m, double at, float repeat) { target = t; method = m; this.at = at; this.repeat = repeat; }
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static double time;
		internal static int screenWidth = 1280, screenHeight = 720, loadedLevel = -1;
		internal static string loadedLevelName = "";
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static bool building;
		static int pendingLevel = -1;
		static AsyncOperation pendingOp;

		/// <summary>What OnGUI drew in the last frame: label texts and texture names, in order.</summary>
		public static List<string> Shown = new List<string>();
		/// <summary>What the scripts asked of the device and services: URLs, quit, vibrate, Social.</summary>
		public static List<string> Asked = new List<string>();
		public static TextWriter Log = TextWriter.Null;

		/// <summary>Registers the method that builds the scene of a build index.</summary>
		public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);

		/// <summary>Screen size, read by the scripts as they start: set it before a scene is built.</summary>
		public static void SetScreen(int width, int height) { screenWidth = width; screenHeight = height; }

		/// <summary>An empty scene, no scenes registered, cleared input, GUI record, PlayerPrefs and time.</summary>
		public static void Reset()
		{
			Unload();
			scenes.Clear();
			pendingLevel = -1; pendingOp = null; loadedLevel = -1; loadedLevelName = "";
			time = 0; Time.frameCount = 0; Time.timeScale = 1; Time.deltaTime = 0.02f;
			SetScreen(1280, 720);
			Input.held.Clear(); Input.downs.Clear(); Input.mouse = Input.mouseDown = Input.mouseUp = false;
			Input.mousePos = Vector3.zero; Input.touchList = new Touch[0];
			Shown.Clear(); Asked.Clear();
			PlayerPrefs.DeleteAll();
			Resources.cache.Clear();
			Social.localUser = new LocalUser();
			GUI.color = Color.white; GUI.matrix = new Matrix4x4();
		}

		static void Unload()
		{
			foreach (var o in objects)
			{
				o.destroyed = true;
				foreach (var c in o.components) c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
		}

		/// <summary>Loads a registered scene now: the old scene's objects go, the new scene's method runs.</summary>
		public static void LoadLevel(int index)
		{
			Unload();
			loadedLevel = index;
			loadedLevelName = scenes[index].name;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			for (int i = 0; i < objects.Count; i++)
				foreach (var b in objects[i].components.OfType<Behaviour>().ToList()) Awaken(b);
		}

		internal static AsyncOperation RequestLoad(int index)
		{
			pendingLevel = index;
			return pendingOp = new AsyncOperation();
		}

		internal static void Awaken(Behaviour b)
		{
			if (building || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			if (b is MonoBehaviour m)
			{
				m.Call("Awake");
				if (b.enabled) m.Call("OnEnable");
			}
		}

		internal static void Awaken(GameObject go)
		{
			foreach (var b in go.Tree().SelectMany(g => g.components).OfType<Behaviour>().ToList()) Awaken(b);
		}

		static bool Live(MonoBehaviour b) => b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy;

		static void Phase(string message, Func<MonoBehaviour, bool> filter = null)
		{
			var list = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Live).ToList();
			foreach (var b in list)
				if (Live(b) && (filter == null || filter(b))) b.Call(message);
		}

		/// <summary>Runs frames: Start, FixedUpdate, Update, Invokes, LateUpdate, OnGUI, then a pending load.</summary>
		public static void Frame(int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				Time.frameCount++;
				Time.deltaTime = 0.02f * Time.timeScale;
				time += Time.deltaTime;
				Phase("Start", b => { if (b.startDone) return false; b.startDone = true; return true; });
				if (Time.timeScale > 0) Phase("FixedUpdate");
				Phase("Update");
				foreach (var p in invokes.Where(p => p.at <= time + 1e-6).OrderBy(p => p.at).ToList())
				{
					if (p.repeat < 0) invokes.Remove(p); else p.at += p.repeat;
					if (!p.target.destroyed) p.target.Call(p.method);
				}
				Phase("LateUpdate");
				Shown.Clear();
				GUI.used = false;
				Phase("OnGUI");
				Input.downs.Clear();
				Input.mouseDown = Input.mouseUp = false;
				if (pendingLevel >= 0)
				{
					int level = pendingLevel;
					pendingLevel = -1;
					LoadLevel(level);
					if (pendingOp != null) { pendingOp.progress = 0.9f; pendingOp = null; }
				}
			}
		}

		// ---- the player's input, set by the host between frames ----
		public static void Hold(KeyCode key) { if (Input.held.Add(key)) Input.downs.Add(key); }
		public static void Release(KeyCode key) => Input.held.Remove(key);
		/// <summary>Mouse position in screen pixels (y up) and whether button 0 is held.</summary>
		public static void Mouse(Vector2 position, bool held)
		{
			Input.mousePos = position;
			if (held && !Input.mouse) Input.mouseDown = true;
			if (!held && Input.mouse) Input.mouseUp = true;
			Input.mouse = held;
		}
		public static void Touches(params Touch[] touches) => Input.touchList = touches;

		/// <summary>Presses and releases mouse button 0 at a screen point (y up): two frames.</summary>
		public static void Click(Vector2 position)
		{
			Mouse(position, true); Frame();
			Mouse(position, false); Frame();
		}

		/// <summary>Clicks the centre of a GUI rect (y down).</summary>
		public static void ClickGui(Rect r) => Click(new Vector2(r.center.x, screenHeight - r.center.y));
	}
}
