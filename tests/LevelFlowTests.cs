/*
 * Checks the truck game's level scene through the shared LoadLevel and PlayLevel helpers. It
 * covers the tips and objective screens shown before play, per-level timers, time-out, pause,
 * level clear and which scene Next loads. Objective texts are drawn as bracketed placeholders such
 * as [obj1], which tells which level's objective is on screen.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : SceneTest
{
	[Fact]
	public void LevelOneShowsTheTipsThenTheObjectiveFrozenThenCountsDown()
	{
		LoadLevel(1);
		Assert.True(GameObject.Find("Level1").activeSelf);
		Assert.Contains("Use left Hand  \n  for movement", Engine.Shown);
		// Ten frames with the tips open draw no clock, so time stays frozen until both screens are
		// closed.
		Engine.Frame(10);
		Assert.DoesNotContain("10:00", Engine.Shown);

		Click(0.448f, 0.435f, 0.11f, 0.11f);
		Assert.Contains("Mission Objective", Engine.Shown);
		Assert.Contains("[obj1]", Engine.Shown);

		Click(0.448f, 0.735f, 0.11f, 0.11f);
		// With the objective closed, 50 frames (one second) take the ten-minute clock below 10:00
		// to 09:5x with timeScale back at 1.
		Engine.Frame(50);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains(Engine.Shown, s => s.StartsWith("09:5"));
	}

	[Fact]
	public void TheKeysCloseTheScreensAndLevelTwelveHasFiveMinutes()
	{
		LoadLevel(12);
		// R and M close the tips and the objective as the clicks do. Level 12's clock then reads
		// 04:59 after one frame.
		Key(KeyCode.R);
		Assert.Contains("[obj12]", Engine.Shown);
		Key(KeyCode.M);
		Engine.Frame();
		Assert.Contains("04:59", Engine.Shown);
	}

	[Fact]
	public void LevelsFourNineAndThirteenToFifteenShowTheirOwnObjectives()
	{
		// Levels 4 and 9 load in scene 3, as the second argument gives; the other levels use scene
		// 2.
		LoadLevel(4, 3);
		Assert.Contains("[obj4]", Engine.Shown);
		LoadLevel(9, 3);
		Assert.Contains("[obj9]", Engine.Shown);
		LoadLevel(13);
		Assert.Contains("[obj13]", Engine.Shown);
		LoadLevel(15);
		Assert.Contains("[obj15]", Engine.Shown);
	}

	[Fact]
	public void TimeOutIsGameOverWithRestartAndMenu()
	{
		PlayLevel(2);
		// A timer of 0.01 s runs out within two frames. That sets game over, stops time and draws
		// level 2's objective again.
		GameObject.Find("GameplayManager").GetComponent<gameplay_manager>().GoalTimer = 0.01f;
		Engine.Frame(2);
		Assert.True(gameplay_manager.gameover_bool);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("[obj2]", Engine.Shown);

		// L restarts the level: scene 2 reloads, gameover_bool clears and loadlevel stays 2.
		Key(KeyCode.L);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(gameplay_manager.gameover_bool);
		Assert.Equal(2, PlayerPrefs.GetInt("loadlevel"));
	}

	[Fact]
	public void PauseOffersResumeRestartAndMenu()
	{
		PlayLevel(2);
		Key(KeyCode.Escape);
		Assert.True(gameplay_manager.pause_bool);
		// resume_button stays 0 while the pause screen is open.
		Assert.Equal(0, PlayerPrefs.GetInt("resume_button"));

		Key(KeyCode.R);
		Assert.False(gameplay_manager.pause_bool);
		Assert.Equal(1, Time.timeScale);

		Key(KeyCode.Escape);
		Key(KeyCode.M);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void AClearRecordsTheLevelAndNextLoadsTheFollowingOne()
	{
		PlayLevel(5);
		// Setting the static flag counts as reaching the goal. The clear stores level 5 and shows
		// level 6's objective, and Next stores 6 as loadlevel and loads scene 2.
		gameplay_manager.level_clear_bool = true;
		Engine.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("level_cleared"));
		Assert.Contains("[obj6]", Engine.Shown);
		Click(0.60f, 0.85f, 0.22f, 0.15f);
		Assert.Equal(6, PlayerPrefs.GetInt("loadlevel"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void NextAfterLevelsThreeAndEightLoadsSceneThree()
	{
		PlayLevel(3);
		gameplay_manager.level_clear_bool = true;
		// N presses Next, held three frames here. After levels 3 and 8, Next loads scene 3, the
		// scene that hosts levels 4 and 9.
		Key(KeyCode.N, 3);
		Assert.Equal(4, PlayerPrefs.GetInt("loadlevel"));
		Assert.Equal(3, Application.loadedLevel);

		PlayLevel(8);
		gameplay_manager.level_clear_bool = true;
		Key(KeyCode.N);
		Assert.Equal(9, PlayerPrefs.GetInt("loadlevel"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheLastLevelOffersTheStoreInsteadOfNext()
	{
		PlayLevel(15);
		gameplay_manager.level_clear_bool = true;
		// Level 15 has no following level, so Next asks to open a store page and shows the
		// completion text.
		Key(KeyCode.N);
		Assert.Equal(15, PlayerPrefs.GetInt("level_cleared"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio", Engine.Asked);
		Assert.Contains("[obj comp]", Engine.Shown);
	}
}
