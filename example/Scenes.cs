/*
 * Builds the game's scenes in code for the Engine stub. Register maps build index 1 to the menu
 * and both 2 and 3 to the same Level builder. Each builder creates GameObjects, adds components
 * and sets their public fields directly, as a saved scene would hand them over. LoadLevel runs a
 * builder with a building flag set that makes Awaken return early, then wakes the Behaviours
 * afterwards, so fields are all in place before any script runs. Skin, Tex and Child are helpers
 * shared by the builders and by Vehicle.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The truck game's scenes, built in code as the engine would load them: 1 the menu, 2 and 3 the
/// level scene. The objects carry the scripts and what the scripts use, nothing more.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene(1, "Menu", Menu);
		Engine.AddScene(2, "Level", Level);
		// Index 3 builds exactly the same objects as index 2; only the scene name differs.
		Engine.AddScene(3, "Level2", Level);
	}

	public static GUISkin Skin(int styles)
	{
		// Every slot gets its own GUIStyle, so customStyles[0] to customStyles[styles-1] are never
		// null. Skin(35) gives indices 0 to 34.
		var skin = new GUISkin { customStyles = new GUIStyle[styles] };
		for (int i = 0; i < styles; i++) skin.customStyles[i] = new GUIStyle();
		return skin;
	}

	/// <summary>
	/// The name is what GUI.DrawTexture records in Engine.Shown, as "[Main_bg]" for example.
	/// </summary>
	public static Texture2D Tex(string name) => new Texture2D { name = name };

	public static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		var go = new GameObject(name);
		// Parenting comes before localPosition, so the position is measured from the parent.
		go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}

	static void Menu()
	{
		// The music source lives on its own object, handed to the menu script through its music
		// field.
		var music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		var go = new GameObject("MenuScene");
		go.AddComponent<AudioSource>();
		var menu = go.AddComponent<menu_scene>();
		menu.music = music;
		menu.menu_Skin = Skin(35);
		menu.Main_bg = Tex("Main_bg");
		menu.setting_bg = Tex("setting_bg");
		menu.select_bg = Tex("select_bg");
		menu.objective_bg = Tex("objective_bg");
		menu.loading_bg = Tex("loading_bg");
		menu.loading_bar = Tex("loading_bar");
	}

	/// <summary>A vehicle with its controls and all they use: wheels, halos, smoke, sounds, a body.</summary>
	public static T Vehicle<T>(string name, string tag) where T : CanControlScript, new()
	{
		// The tag is set at creation; Level passes "Player", the tag LandingPoint's trigger checks
		// for.
		var truck = new GameObject(name) { tag = tag };
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		truck.AddComponent<BoxCollider>();
		Child(truck, "CarAudio", Vector3.zero).AddComponent<AudioSource>();
		var control = truck.AddComponent<T>();
		control.skin = Skin(1);
		control.steeringWheelTexture = Tex("SteeringWheel");
		// Both halos sit behind the body, at z -4, one on each side.
		control.halo1 = Child(truck, "Halo1", new Vector3(-1, 1, -4));
		control.halo2 = Child(truck, "Halo2", new Vector3(1, 1, -4));
		control.halo1.AddComponent<Halo>();
		control.halo2.AddComponent<Halo>();
		control.smoke = Child(truck, "Smoke", new Vector3(0, 2, 2)).AddComponent<ParticleEmitter>();
		control.rearSmoke = Child(truck, "RearSmoke", new Vector3(0, 1, -4)).AddComponent<ParticleEmitter>();
		// Colliders and wheel meshes share spots: front pair at z 3, rear pair at z -3, x at ±1.
		control.FL = Child(truck, "FL", new Vector3(-1, 0, 3)).AddComponent<WheelCollider>();
		control.FR = Child(truck, "FR", new Vector3(1, 0, 3)).AddComponent<WheelCollider>();
		control.RL = Child(truck, "RL", new Vector3(-1, 0, -3)).AddComponent<WheelCollider>();
		control.RR = Child(truck, "RR", new Vector3(1, 0, -3)).AddComponent<WheelCollider>();
		control.FL_Transform = Child(truck, "FL_Wheel", new Vector3(-1, 0, 3)).transform;
		control.FR_Transform = Child(truck, "FR_Wheel", new Vector3(1, 0, 3)).transform;
		control.RL_Transform = Child(truck, "RL_Wheel", new Vector3(-1, 0, -3)).transform;
		control.RR_Transform = Child(truck, "RR_Wheel", new Vector3(1, 0, -3)).transform;
		// Only the two front wheel meshes start turned 270 degrees about y; the rear ones keep
		// zero.
		control.FL_Transform.localEulerAngles = control.FR_Transform.localEulerAngles = new Vector3(0, 270, 0);
		return control;
	}

	static void Level()
	{
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();

		var manager = new GameObject("GameplayManager").AddComponent<gameplay_manager>();
		manager.gameplay_skin = Skin(11);
		// Fifteen level objects, each kept inactive.
		var levels = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			levels[i] = new GameObject("Level" + (i + 1));
			levels[i].SetActive(false);
			// Fields are found by name, so i = 0 sets level1_prefab. If a name has no matching
			// field, GetField returns null and SetValue throws.
			typeof(gameplay_manager).GetField("level" + (i + 1) + "_prefab").SetValue(manager, levels[i]);
		}

		var truck = Vehicle<CanControlScript>("Truck", "Player").gameObject;

		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		var chase = camera.AddComponent<CarCameraScript_truck>();
		// The chase target and BusView are both the truck's own transform.
		chase.car = chase.BusView = truck.transform;
		chase.DriverView = Child(truck, "DriverView", new Vector3(-1, 3, 2)).transform;
		chase.before_Driver_look_at = Child(truck, "LookAhead", new Vector3(0, 0, 20)).transform;
		chase.firstCamDistance = 10;

		var tutorial = new GameObject("Tutorial");
		tutorial.AddComponent<GameController>().playerCar = truck;
		tutorial.AddComponent<Level1Script>().circle = Tex("circle");

		var canvas = new GameObject("ParkCanvas");
		var fill = Child(canvas, "Fill", Vector3.zero);
		fill.AddComponent<Image>();
		fill.AddComponent<fillthisimage2>();
		var zone = new GameObject("ParkingZone");
		// The zone sits 60 units down z from the origin, where the truck is left.
		zone.transform.position = new Vector3(0, 0, 60);
		// As a trigger, the zone reports entry instead of blocking the truck.
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.AddComponent<AudioSource>();
		// The canvas, with its Fill image child, is handed to levelcomplete.
		zone.AddComponent<levelcomplete>().canvas = canvas;
	}
}
