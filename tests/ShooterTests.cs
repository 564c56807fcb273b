/*
 * Tests a separate shooter game built from two scene builders, Menu for scene 1 and Fight for
 * scenes 2 to 7, which OpenMenu registers together. Shots go through FireButton. ShootAt aims the
 * main camera at a point and taps the fire button's screen spot, so whatever the camera faces is
 * hit. FireButton's static counters and flags carry kills, bullets and pause across frames and
 * scenes, so the constructor clears them as well. Screens are recognised by bracketed texture
 * names such as [bg] or [loader] in Engine.Shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShooterTests : SceneTest
{
	static void Menu()
	{
		var go = new GameObject("Menu");
		go.AddComponent<AudioSource>();
		var menu = go.AddComponent<menuScript>();
		// Each texture is later found in Engine.Shown by its name in brackets.
		menu.myskin = Scenes.Skin(48);
		menu.Profile = Scenes.Tex("profile");
		menu.star = Scenes.Tex("star");
		menu.exit = Scenes.Tex("exit");
		menu.helpscreen = Scenes.Tex("help");
		menu.settings = Scenes.Tex("settings");
	}

	static void Fight()
	{
		var gui = new GameObject("GUI").AddComponent<gameplayGUI>();
		gui.myskin = Scenes.Skin(20);
		// Each GameObject field of the GUI gets a new active object named after the field. The
		// player is then deactivated so the tests can see the script switch it on.
		GiveObjects(gui, true);
		gui.Player.SetActive(false);
		Scenes.Child(gui.Enemies, "Enemy", Enemy1).AddComponent<CapsuleCollider>();
		Scenes.Child(gui.Enemies, "Enemy2", Enemy2).AddComponent<CapsuleCollider>();
		gui.Player_relative = gui.Player.AddComponent<PlayerRelativeControl>();
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		// Viewport position (0.9, 0.2) with a 100-pixel inset centred on it puts the button under
		// Tap(0.9, 0.2).
		gui.FireButtongameobject.transform.position = new Vector3(0.9f, 0.2f, 0);
		gui.FireButtongameobject.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		gui.FireButtongameobject.AddComponent<FireButton>();
	}

	/// <summary>
	/// Both enemies are 20 units ahead and 10 apart, so a ray aimed at one misses the other.
	/// </summary>
	static readonly Vector3 Enemy1 = new Vector3(0, 0, 20), Enemy2 = new Vector3(10, 0, 20);

	static void OpenMenu()
	{
		Engine.AddScene(1, "ShooterMenu", Menu);
		for (int i = 2; i <= 7; i++) Engine.AddScene(i, "Shooter" + i, Fight);
		Engine.LoadLevel(1);
		Engine.Frame();
	}

	static gameplayGUI Play(int scene)
	{
		OpenMenu();
		Engine.LoadLevel(scene);
		Engine.Frame();
		return GameObject.Find("GUI").GetComponent<gameplayGUI>();
	}

	/// <summary>Turns the camera so the point is in the sight, and taps the fire button.</summary>
	static void ShootAt(Vector3 target)
	{
		var camera = Camera.main.transform;
		camera.rotation = Quaternion.LookRotation(target - camera.position);
		Tap(0.9f, 0.2f);
	}

	static void DownAllEnemies()
	{
		ShootAt(Enemy1);
		ShootAt(Enemy2);
	}

	/// <summary>
	/// FireButton's statics outlive each test, so they are cleared after the base reset.
	/// </summary>
	public ShooterTests()
	{
		FireButton.levelbool = FireButton.Pause = false;
		FireButton.killed = FireButton.Bullets_Counter = 0;
	}

	[Fact]
	public void PlayShowsTheProfileAndTheFirstLevelLoadsAfterTheLoadingScreen()
	{
		PlayerPrefs.SetInt("Total_Killed", 100);
		PlayerPrefs.SetFloat("Total_Timer", 3725);
		OpenMenu();
		// Play opens the profile. 3725 seconds is 1 h 2 min 5 s, drawn as "1", "2", "5" just after
		// a "0".
		Click(0.8575f, 0.4935f, 0.14f, 0.06f);
		Engine.Frame(61);
		Assert.Contains("[bg]", Engine.Shown);
		Assert.Contains("PLAYER PROFILE", Engine.Shown);
		Assert.Equal(new[] { "1", "2", "5" }, Engine.Shown.SkipWhile(s => s != "0").Skip(1).Take(3));
		// Three stars in each row; the top row redraws the lower ones at each threshold.
		Assert.Equal(1 + 2 + 3 + 3, Engine.Shown.Count(s => s == "[star]"));

		// This button starts level 1 behind the loader. Escape during loading shows no exit
		// dialog, and scene 2 loads between 294 and 304 frames later.
		Click(0.88f, 0.03f, 0.03f, 0.106f);
		Assert.Contains("[loader]", Engine.Shown);
		Key(KeyCode.Escape);
		Assert.DoesNotContain("[exit]", Engine.Shown);
		Engine.Frame(294);
		Assert.Equal(1, Application.loadedLevel);
		Engine.Frame(10);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ALevelButtonShowsOnlyOnceTheLevelBeforeIsCleared()
	{
		OpenMenu();
		Click(0.8575f, 0.4935f, 0.14f, 0.06f);
		// The level 2 button does nothing until Level1Cleared is "True". After that it loads scene
		// 3 within 310 frames.
		Click(0.76f, 0.15f, 0.0425f, 0.106f);
		Assert.DoesNotContain("[loader]", Engine.Shown);

		PlayerPrefs.SetString("Level1Cleared", "True");
		Click(0.76f, 0.15f, 0.0425f, 0.106f);
		Engine.Frame(310);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void SettingsSwitchMusicAndSoundAndEscapeAsksBeforeQuitting()
	{
		OpenMenu();
		// In settings, the first row toggles music: MusicOn becomes False with volume 0, and a
		// second press brings volume back to 1. The second row sets SoundOn to False.
		Click(0.685f, 0.455f, 0.075f, 0.135f);
		Click(0.37f, 0.45f, 0.25f, 0.07f);
		Engine.Frame();
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Click(0.37f, 0.45f, 0.25f, 0.07f);
		Engine.Frame();
		Assert.Equal(1, AudioListener.volume);
		Click(0.37f, 0.535f, 0.25f, 0.07f);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));

		Click(0.37f, 0.62f, 0.25f, 0.07f);
		Click(0.8575f, 0.4935f, 0.14f, 0.06f);
		// Escape on the profile replaces the background with the exit dialog, whose first row asks
		// to quit.
		Key(KeyCode.Escape);
		Assert.Contains("[exit]", Engine.Shown);
		Assert.DoesNotContain("[bg]", Engine.Shown);
		Click(0.37f, 0.45f, 0.25f, 0.07f);
		Assert.Contains("Quit", Engine.Asked);
	}

	[Fact]
	public void HelpShowsUntilAnyKey()
	{
		OpenMenu();
		Click(0.795f, 0.87f, 0.06f, 0.12f);
		Engine.Frame();
		Assert.Contains("[help]", Engine.Shown);
		// Any key, here A, closes help.
		Key(KeyCode.A);
		Engine.Frame();
		Assert.DoesNotContain("[help]", Engine.Shown);
	}

	[Fact]
	public void AllEnemiesDownSavesTheStatsOnceClearsTheLevelAndLoadsTheNext()
	{
		// Scene 3 holds level 2, so clearing it sets Level2Cleared and leads on to scene 4.
		var gui = Play(3);
		Assert.True(gui.Player.activeSelf);
		Assert.False(gui.AnimationCamera.activeSelf);
		// Starting from 40, one kill is counted in FireButton.killed but nothing is saved. The
		// second kill clears the level, and within 5 frames the 2 kills and 2 bullets are saved
		// along with the clear flags. Scene 4 loads 445 frames later.
		PlayerPrefs.SetInt("Total_Killed", 40);
		ShootAt(Enemy1);
		Assert.Null(gui.Enemies.transform.FindChild("Enemy").GetComponent<CapsuleCollider>());
		Assert.Equal(1, FireButton.killed);
		Assert.False(FireButton.levelbool);
		Assert.Equal("", PlayerPrefs.GetString("Level2Cleared"));
		ShootAt(Enemy2);
		Engine.Frame(5);
		Assert.Equal(42, PlayerPrefs.GetInt("Total_Killed"));
		Assert.Equal(2, PlayerPrefs.GetInt("Total_Bullets_Counter"));
		Assert.Equal("True", PlayerPrefs.GetString("Level2Cleared"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelClear"));
		Engine.Frame(445);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void ATouchShotAtEmptySkyCountsABulletAndDownsNothingAndNoneFiresWhilePaused()
	{
		var gui = Play(2);
		// Aiming at x 5 of 20 puts the ray between the enemies. A Began touch on the button counts
		// one bullet and downs nothing. While paused, a shot counts nothing at all.
		Camera.main.transform.rotation = Quaternion.LookRotation(new Vector3(5, 0, 20));
		Engine.Touches(new Touch(0, new Vector2(W * 0.9f, H * 0.2f), TouchPhase.Began));
		Engine.Frame();
		Engine.Touches();
		Assert.Equal(1, FireButton.Bullets_Counter);
		Assert.Equal(0, FireButton.killed);
		Assert.Equal(2, gui.Enemies.GetComponentsInChildren<CapsuleCollider>().Length);

		Key(KeyCode.Escape);
		ShootAt(Enemy1);
		Assert.Equal(1, FireButton.Bullets_Counter);
		Assert.Equal(0, FireButton.killed);
		Assert.Equal(2, gui.Enemies.GetComponentsInChildren<CapsuleCollider>().Length);
	}

	[Fact]
	public void ClearingTheFirstLevelOpensTheSecond()
	{
		// Scene 2 holds level 1. Clearing it from a Total_Killed of 0 saves 2.
		Play(2);
		DownAllEnemies();
		Assert.Equal("True", PlayerPrefs.GetString("Level1Cleared"));
		Assert.Equal(2, PlayerPrefs.GetInt("Total_Killed"));
	}

	[Fact]
	public void TheLastLevelShowsTheCompleteDialog()
	{
		// Scene 7 is the last level. Clearing it sets GAMECOMPLETE, shows the success dialog and
		// the helicopter sound object, and the dialog's second row returns to scene 1.
		var gui = Play(7);
		DownAllEnemies();
		Assert.Equal("TRUE", PlayerPrefs.GetString("GAMECOMPLETE"));
		Assert.Contains("[success]", Engine.Shown);
		Assert.True(gui.helisound.activeSelf);
		Click(0.37f, 0.535f, 0.25f, 0.07f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GameOverOffersMenuAndRestart()
	{
		var gui = Play(4);
		// Zero health gives game over on the next frame: player control is disabled and GameOver
		// is stored as 1. Restart reloads scene 4 and sets MAX_HEALTH back to 1000.
		FireButton.MAX_HEALTH = 0;
		Engine.Frame();
		Assert.Contains("[gameover]", Engine.Shown);
		Assert.False(gui.Player_relative.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Click(0.37f, 0.535f, 0.25f, 0.07f);
		Engine.Frame();
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1000, FireButton.MAX_HEALTH);
	}

	[Fact]
	public void PauseStopsThePlayTimeAndOffersResumeAndMenu()
	{
		// SoundOn False mutes the listener from the start, and resuming keeps the volume at 0.
		PlayerPrefs.SetString("SoundOn", "False");
		Play(5);
		Assert.Equal(0, AudioListener.volume);
		// About one second of play passes before the pause. 50 more frames while paused leave
		// timer_game unchanged, since timeScale is 0.
		Engine.Frame(50);
		Key(KeyCode.Escape);
		float played = gameplayGUI.timer_game;
		Assert.InRange(played, 0.9f, 1.1f);
		Engine.Frame(50);
		Assert.Contains("[pause]", Engine.Shown);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(played, gameplayGUI.timer_game);

		Click(0.37f, 0.45f, 0.25f, 0.07f);
		Engine.Frame();
		Assert.DoesNotContain("[pause]", Engine.Shown);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);

		// With 7 kills and the pause flag set, the menu row saves the kills to Total_Killed and
		// loads scene 1.
		FireButton.killed = 7;
		FireButton.Pause = true;
		Click(0.37f, 0.535f, 0.25f, 0.07f);
		Assert.Equal(7, PlayerPrefs.GetInt("Total_Killed"));
		Assert.Equal(1, Application.loadedLevel);
	}
}
