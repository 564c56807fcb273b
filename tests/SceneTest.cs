using System.Linq;
using UnityEngine;

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, with the truck game's scenes
/// registered, and with the scripts' static flags as a fresh program has them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Scenes.Register();
		gameplay_manager.mission_objective = gameplay_manager.control_bool = false;
		gameplay_manager.pause_bool = gameplay_manager.gameover_bool = gameplay_manager.level_clear_bool = false;
		CanControlScript.started = false;
		levelcomplete.timer = 0;
		Pause.paused = Pause.MissionComplete = Pause.missionCompleting = false;
		LevelControl.currentState = 0;
		LevelControl.reverse = false;
		LevelScript.reached = LandingPoint.reachedFirstLP = false;
		Gun.allowShoot = GamePlayScript.pause = GamePlayScript.levelClear = GamePlayScript.gameOver = false;
		AudioListener.volume = 1;
	}

	protected static GameObject Obj(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>Gives each public GameObject field of a script a new object of the field's name.</summary>
	protected static void GiveObjects(MonoBehaviour script, bool active)
	{
		foreach (var f in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(script, Obj(f.Name, active));
	}

	protected static float W => Screen.width;
	protected static float H => Screen.height;

	/// <summary>Clicks the centre of a GUI rect given in screen fractions (y down).</summary>
	protected static void Click(float x, float y, float w, float h) => Engine.ClickGui(new Rect(W * x, H * y, W * w, H * h));

	/// <summary>Clicks a screen point given in fractions (y up), where the HUD buttons are.</summary>
	protected static void Tap(float x, float y) => Engine.Click(new Vector2(W * x, H * y));

	protected static void Key(KeyCode key, int frames = 1)
	{
		Engine.Hold(key);
		Engine.Frame(frames);
		Engine.Release(key);
	}

	/// <summary>Loads the level scene of the truck game for a level, its screens not yet closed.</summary>
	protected static CanControlScript LoadLevel(int level, int scene = 2)
	{
		PlayerPrefs.SetInt("loadlevel", level);
		Engine.LoadLevel(scene);
		Engine.Frame();
		return GameObject.Find("Truck").GetComponent<CanControlScript>();
	}

	/// <summary>Loads a level and closes its objective, so live play runs.</summary>
	protected static CanControlScript PlayLevel(int level)
	{
		var truck = LoadLevel(level);
		Key(KeyCode.M);
		return truck;
	}
}
