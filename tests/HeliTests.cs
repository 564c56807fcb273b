/*
 * Checks the helicopter and snow levels by building one scene in code and loading it with a
 * LoadedLevel preference that picks the level. Reaching a goal is faked by sending OnTriggerEnter
 * from a new Player-tagged collider to the Goal object, then running frames so that fades and
 * stage changes finish. Statics such as LevelControl.currentState, Pause.paused and
 * Pause.MissionComplete are read as results, together with PlayerPrefs keys, and Engine.Shown is
 * searched for what a step should or should not display. Timings assume 0.02 s a frame, so 50
 * frames make one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeliTests : SceneTest
{
	/// <summary>
	/// Makes count points named name plus index, with x fixed and y equal to the index:
	/// Points("truck point", 3, 5) gives (5,0,0), (5,1,0) and (5,2,0).
	/// </summary>
	static Transform[] Points(string name, int count, float x) =>
		Enumerable.Range(0, count).Select(i => { var t = new GameObject(name + i).transform; t.position = new Vector3(x, i, 0); return t; }).ToArray();

	/// <summary>The helicopter and snow scene: its stages' objects and points, the goal, the timer.</summary>
	static void Stage()
	{
		var level = new GameObject("Level");
		var script = level.AddComponent<LevelScript>();
		var control = level.AddComponent<LevelControl>();
		var pause = level.AddComponent<Pause>();
		level.AddComponent<LevelTimer>();
		script.heliPosition = Points("heli point", 1, 1)[0];
		script.dummyTruckPosition = Points("dummy truck point", 6, 2);
		script.dummyTruckPosition2 = Points("dummy truck point2 ", 6, 3);
		script.truckPosition = Points("truck position", 3, 4);
		script.truckPoint = Points("truck point", 3, 5);
		script.truckPoint2 = Points("truck point2 ", 3, 6);
		script.excavPoint = Points("excav point", 3, 7);
		script.roadSnowPosition = Points("road snow point", 3, 8);
		script.dummyTruckTrailer = Points("dummy truck trailer point", 3, 9);
		script.dummyTrailerPosition = Points("dummy trailer point", 3, 10);
		script.blackT = Scenes.Tex("black");
		// GiveObjects must fill the control's objects, because heli and truckParent are used below
		// without being set here.
		GiveObjects(control, false);
		control.heli.tag = "Player";
		control.heli.AddComponent<RadarSystem>();
		control.heli.AddComponent<Animation>().CrossFade("Fly", 0, PlayMode.StopAll);
		control.heli.AddComponent<HeliController>().heliAudio = control.heli.AddComponent<AudioSource>();
		control.heli.AddComponent<BoxCollider>();
		control.truck = Scenes.Child(control.truckParent, "truck", Vector3.zero).transform;
		control.trailer = Scenes.Child(control.truckParent, "trailer", Vector3.zero).transform;
		pause.PauseMenu = Obj("pause menu", false);
		pause.GameOverDialog = Obj("game over", false);
		pause.MissionCompdialog = Obj("mission complete", false);
		pause.bgBars = new GameObject("bars");
		new GameObject("Goal").AddComponent<BoxCollider>().gameObject.AddComponent<LandingPoint>();
	}

	static LevelControl Load(int loadedLevel)
	{
		// Set before the load, since this key picks the level that the loaded scene plays.
		PlayerPrefs.SetInt("LoadedLevel", loadedLevel);
		Engine.AddScene(4, "Snow", Stage);
		Engine.LoadLevel(4);
		Engine.Frame();
		return GameObject.Find("Level").GetComponent<LevelControl>();
	}

	static void Reach(int frames = 100)
	{
		// A new Player-tagged object with a BoxCollider is made on every call, so each reach hands
		// the goal a fresh collider; the default 100 frames are two seconds.
		var player = new GameObject("Player") { tag = "Player" };
		GameObject.Find("Goal").SendMessage("OnTriggerEnter", player.AddComponent<BoxCollider>());
		Engine.Frame(frames);
	}

	[Fact]
	public void StageOnePlacesTheHelicopterAndReachingTheGoalFadesAndCompletes()
	{
		var control = Load(1);
		Assert.Equal(1, LevelControl.currentState);
		Assert.True(control.heli.activeSelf && control.heliCam.activeSelf && control.dummyTruck2.activeSelf);
		Assert.Equal(1, control.heli.transform.position.x);
		Assert.Equal(3, control.dummyTruck2.transform.position.x);

		Reach(50);
		// One second after the reach, the black fade texture appears in Engine.Shown, and fifty
		// more frames finish the mission.
		Assert.Contains("[black]", Engine.Shown);
		Engine.Frame(50);
		Assert.True(control.GetComponent<Pause>().MissionCompdialog.activeSelf);
		Assert.True(Pause.MissionComplete);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel2"));
	}

	[Fact]
	public void LevelFourStartsAtStageTwoInReverseAndCompletesAfterIt()
	{
		var control = Load(4);
		Assert.Equal(2, LevelControl.currentState);
		Assert.True(control.truckParent.activeSelf && control.truckSnow.activeSelf && control.dummyTrailerSnow.activeSelf);
		Assert.False(control.roadSnow.activeSelf);
		Assert.Null(control.truck.parent);
		Reach();
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel5"));
	}

	[Fact]
	public void LevelEightRunsItsStagesForwardThenBackAndCompletesAtStageOne()
	{
		var control = Load(8);
		// Level eight climbs through stages 1 to 3 and then comes back down. After the last reach
		// at stage 1, reverse stays set and the mission completes.
		int[] stages = { 1, 2, 3, 2, 1 };
		foreach (int stage in stages)
		{
			control = GameObject.Find("Level").GetComponent<LevelControl>();
			Assert.Equal(stage, LevelControl.currentState);
			Assert.False(Pause.MissionComplete);
			Reach();
			// The extra frame lets any level load requested during the reach finish before the
			// Level is looked up again, because Application.LoadLevel applies only at the frame's
			// end.
			Engine.Frame();
		}
		Assert.True(LevelControl.reverse);
		Assert.True(Pause.MissionComplete);
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel9"));
	}

	[Fact]
	public void LevelSixEndsAfterItsThirdStage()
	{
		var control = Load(6);
		Reach();
		Engine.Frame();
		control = GameObject.Find("Level").GetComponent<LevelControl>();
		Assert.True(control.roadSnow.activeSelf && control.excavPoint.activeSelf);
		Reach();
		Engine.Frame();
		control = GameObject.Find("Level").GetComponent<LevelControl>();
		Assert.Equal(3, LevelControl.currentState);
		Assert.True(control.excav.activeSelf && control.excavCam.activeSelf);
		Assert.False(control.GetComponent<Pause>().bgBars.activeSelf);
		Reach();
		Assert.True(Pause.MissionComplete);
		Assert.Equal("TRUE", PlayerPrefs.GetString("UnlockedLevel7"));
	}

	[Fact]
	public void EscapePausesTheHelicopterAndResumesIt()
	{
		var control = Load(1);
		var pause = control.GetComponent<Pause>();
		Assert.Contains("[PAUSE@]", Engine.Shown);
		Key(KeyCode.Escape);
		Assert.True(Pause.paused);
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.PauseMenu.activeSelf);
		Assert.False(control.heli.GetComponent<RadarSystem>().enabled);
		Assert.False(control.heli.GetComponent<HeliController>().heliAudio.enabled);
		Assert.True(gameplay_manager.pause_bool);
		Assert.DoesNotContain("[PAUSE@]", Engine.Shown);

		Key(KeyCode.Escape);
		Assert.False(Pause.paused);
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.PauseMenu.activeSelf);
		Assert.True(control.heli.GetComponent<HeliController>().enabled);

		// A touch that ends at three quarters of the width, near the top edge (2.5% of the height
		// plus 5% of the width down), pauses the game again, as the assert shows.
		Engine.Touches(new Touch(0, new Vector2(W * 0.75f, H - H * 0.025f - W * 0.05f), TouchPhase.Ended));
		Engine.Frame();
		Assert.True(Pause.paused);
	}

	[Fact]
	public void TheMenuKeysActOnPauseAndGameOver()
	{
		var control = Load(1);
		var pause = control.GetComponent<Pause>();
		pause.pause();
		// The menu and restart buttons are read as PlayerPrefs flags on the next frame;
		// menu_button is cleared before the game-over part so that it does not act a second time.
		PlayerPrefs.SetInt("menu_button", 1);
		Engine.Frame();
		Assert.False(Pause.paused);
		Assert.Equal("TRUE", PlayerPrefs.GetString("RateUs"));

		PlayerPrefs.SetInt("menu_button", 0);
		pause.GameOver();
		Engine.Frame();
		Assert.True(gameplay_manager.gameover_bool);
		PlayerPrefs.SetInt("restart_button", 1);
		Engine.Frame();
		Assert.False(Pause.paused);
		Assert.Equal(0, LevelControl.currentState);
	}

	[Fact]
	public void GameOverCannotOverrideACompletingMissionNorCompletionALoss()
	{
		var control = Load(5);
		var pause = control.GetComponent<Pause>();
		// While missionCompleting is set, GameOver leaves the dialog hidden. Once the game is
		// lost, Missioncomplete neither completes nor unlocks level six, whose key then reads as
		// the empty default.
		Pause.missionCompleting = true;
		pause.GameOver();
		Assert.False(pause.GameOverDialog.activeSelf);

		Pause.missionCompleting = false;
		pause.GameOver();
		Assert.True(pause.GameOverDialog.activeSelf);
		Assert.True(Pause.paused);
		pause.Missioncomplete();
		Assert.False(Pause.MissionComplete);
		Assert.Equal("", PlayerPrefs.GetString("UnlockedLevel6"));
	}

	[Fact]
	public void TheStageIsLostWhenItsSixtySecondsRunOutBeforeTheLandingPointIsReached()
	{
		var pause = Load(1).GetComponent<Pause>();
		// 2990 frames are 59.8 s, so the display has reached 0 while the dialog is still hidden;
		// ten more frames make 60 s and lose the stage.
		Engine.Frame(2990);
		Assert.Contains("0", Engine.Shown);
		Assert.False(pause.GameOverDialog.activeSelf);
		Engine.Frame(10);
		Assert.True(pause.GameOverDialog.activeSelf);
		Assert.True(gameplay_manager.gameover_bool);

		pause = Load(1).GetComponent<Pause>();
		Engine.Frame(2950);
		Reach();
		Assert.True(Pause.MissionComplete);
		Assert.False(pause.GameOverDialog.activeSelf);
	}

	[Fact]
	public void TheTimerCountsDownUntilTheFirstLandingPointAndLevelsScriptPlacesTheGoal()
	{
		var control = Load(1);
		// 25 frames are half a second, and the timer shows 59 by then.
		Engine.Frame(25);
		Assert.Contains("59", Engine.Shown);
		Reach();
		Assert.True(LandingPoint.reachedFirstLP);
		Assert.DoesNotContain("59", Engine.Shown);

		PlayerPrefs.SetString("CurrentLevel", "Level_3");
		Engine.AddScene(5, "Fire", () =>
		{
			var place = new GameObject("Place").AddComponent<LevelsScript>();
			place.fireTransforms = Points("fire point", 10, 1);
			place.landingPointTransforms = Points("landing point", 10, 2);
			place.fire = new GameObject("Fire").transform;
			place.landingPoint = new GameObject("Landing").transform;
		});
		Engine.LoadLevel(5);
		Engine.Frame();
		// Level_3 selects index 2 of both arrays: Points puts index i at y = i, so the fire lands
		// at (1, 2, 0) and the landing point at (2, 2, 0).
		Assert.Equal(new Vector3(1, 2, 0).ToString(), GameObject.Find("Fire").transform.position.ToString());
		Assert.Equal(new Vector3(2, 2, 0).ToString(), GameObject.Find("Landing").transform.position.ToString());
	}
}
