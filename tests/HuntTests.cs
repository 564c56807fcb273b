/*
 * Drives the hunting mode by building its scenes in code and stepping Engine frames: deer spawning
 * and the countdown, the loading screen's gun recommendation and delayed load, and leaderboard and
 * achievement reporting. Each builder registers a scene number with Engine.AddScene and then loads
 * it, so the scripts start up on the next Engine.Frame. The tests read results through
 * GameObject.Find, PlayerPrefs and static flags, and through Engine.Shown and Engine.Asked, which
 * hold the drawn strings and the platform requests.
 */
using UnityEngine;
using Xunit;

public class HuntTests : SceneTest
{
	static LevelControlScript Hunt(float levelTime)
	{
		LevelControlScript hunt = null;
		Engine.AddScene(10, "Hunt", () =>
		{
			hunt = new GameObject("Hunt").AddComponent<LevelControlScript>();
			hunt.levelTime = levelTime;
			var deer = new GameObject("Deer");
			deer.AddComponent<AnimalBehavior>();
			hunt.deer = new[] { deer };
			// Both sides share one route, Bend then End. Whichever side is chosen, the deer ends
			// at (4,0,4), and the first test relies on that position.
			hunt.deerSpawnPoint = new[] { new GameObject("Right").transform, new GameObject("Left").transform };
			var route = new GameObject("Route");
			Scenes.Child(route, "Bend", new Vector3(0, 0, 4));
			Scenes.Child(route, "End", new Vector3(4, 0, 4));
			hunt.runPointsLeft = hunt.runPointsRight = new[] { route.transform };
			new GameObject("Gun").AddComponent<Gun>();
			new GameObject("GamePlay").AddComponent<GamePlayScript>();
		});
		Engine.LoadLevel(10);
		return hunt;
	}

	[Fact]
	public void OnceTheGunIsReadyADeerRunsItsRouteEveryFourSecondsAndTheTimeCountsDown()
	{
		Hunt(60);
		// One frame lets the gun become ready and the first deer spawn as a copy of the template,
		// hence the "(Clone)" name it is found by.
		Engine.Frame();
		var first = GameObject.Find("Deer(Clone)");
		Assert.NotNull(first);
		// After the rename, a later Find for "Deer(Clone)" matches only a fresh spawn.
		first.name = "First";
		Assert.Contains("59", Engine.Shown);
		// 150 frames at the 0.02 s step are three seconds. By then the deer stands at End and no
		// second deer exists. 51 more frames pass the four-second mark.
		Engine.Frame(150);
		Assert.Equal(new Vector3(4, 0, 4).ToString(), first.transform.position.ToString());
		Assert.Null(GameObject.Find("Deer(Clone)"));
		Engine.Frame(51);
		Assert.NotNull(GameObject.Find("Deer(Clone)"));
	}

	[Fact]
	public void NothingSpawnsBeforeTheGunIsReadyAndTheHuntEndsAtZeroAndAgainInTheNextHunt()
	{
		var hunt = Hunt(1);
		var gun = GameObject.Find("Gun");
		// With the gun inactive, the hunt neither spawns deer nor runs its clock. After 100 frames
		// nothing has spawned and the one-second hunt is not over.
		gun.SetActive(false);
		Engine.Frame(100);
		Assert.Null(GameObject.Find("Deer(Clone)"));
		Assert.False(GamePlayScript.gameOver);

		gun.SetActive(true);
		// 49 frames keep the one-second hunt running, and two more cross it. gameOver is then set,
		// levelTime stops at 0 and no "0" is drawn.
		Engine.Frame(49);
		Assert.False(GamePlayScript.gameOver);
		Engine.Frame(2);
		Assert.True(GamePlayScript.gameOver);
		Assert.Equal(0, hunt.levelTime);
		Assert.DoesNotContain("0", Engine.Shown);

		// The test constructor does not run again, so this hunt starts with gameOver still true.
		// Its countdown must still show 1 after a frame and reach 0 once more.
		hunt = Hunt(2);
		Engine.Frame();
		Assert.Contains("1", Engine.Shown);
		Engine.Frame(100);
		Assert.True(GamePlayScript.gameOver);
		Assert.Equal(0, hunt.levelTime);
	}

	/// <summary>
	/// Builds a loading scene at the given number and an empty scene after it, so the script's load
	/// of the following scene has a target. The guns and the text start inactive so the test can
	/// see which ones the script turns on.
	/// </summary>
	static LoadingScreenScript Loading(int scene)
	{
		Engine.AddScene(scene, "Loading", () =>
		{
			var loading = new GameObject("Loading").AddComponent<LoadingScreenScript>();
			loading.loadingText = new GameObject("Loading text");
			loading.loadingText.SetActive(false);
			loading.guns = new GameObject[3];
			for (int i = 0; i < 3; i++) { loading.guns[i] = new GameObject("Gun" + i); loading.guns[i].SetActive(false); }
		});
		Engine.AddScene(scene + 1, "Next", () => { });
		Engine.LoadLevel(scene);
		Engine.Frame();
		return GameObject.Find("Loading").GetComponent<LoadingScreenScript>();
	}

	[Fact]
	public void TheLoadingScreenRecommendsAGunThenLoadsTheHuntThreeSecondsLater()
	{
		// The loading screen shows this stored objective once a gun is chosen.
		PlayerPrefs.SetString("MissionObjective", "Hunt 3 deer");
		var loading = Loading(9);
		// Scene 9 recommends gun 1. No gun is stored yet, so the choice panel with <CHOOSE>
		// appears.
		Assert.True(loading.guns[1].activeSelf);
		Assert.Contains("The Recommended Gun For this Hunt is", Engine.Shown);
		Assert.Contains("<CHOOSE>", Engine.Shown);

		// This click stores gun 1, hides the choice and shows the loading text. At 145 frames
		// scene 9 is still loaded; by 150 frames, three seconds, scene 10 is.
		Click(0.35f, 0.75f, 0.3f, 0.1f);
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
		Assert.True(loading.loadingText.activeSelf);
		Assert.False(loading.guns[1].activeSelf);
		Assert.Contains("Hunt 3 deer", Engine.Shown);
		Engine.Frame(145);
		Assert.Equal(9, Application.loadedLevel);
		Engine.Frame(5);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void LaterHuntsNeedGunTwoAndTheRightGunLoadsAtOnce()
	{
		// Gun 1 is stored while scene 17 recommends gun 2, so the panel shows. The click leaves
		// the stored gun at 1 but still starts loading.
		PlayerPrefs.SetInt("Gun", 1);
		var loading = Loading(17);
		Assert.True(loading.guns[2].activeSelf);
		Click(0.35f, 0.875f, 0.3f, 0.1f);
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Gun"));
		Assert.True(loading.loadingText.activeSelf);

		// In scene 12 the stored gun 1 needs no recommendation, so that line is never drawn.
		Loading(12);
		Assert.DoesNotContain("The Recommended Gun For this Hunt is", Engine.Shown);
	}

	/// <summary>
	/// Three frames are enough for sign-in and the progress and score reports to be requested.
	/// </summary>
	static void Board()
	{
		Engine.AddScene(1, "Board", () =>
		{
			var board = new GameObject("Board").AddComponent<LeaderboardAchievement>();
			board.level1ClearedAID = "level1";
			board.level2ClearedAID = "level2";
			board.level10ClearedAID = "level10";
			board.HeadShotsLID = "headshots";
		});
		Engine.LoadLevel(1);
		Engine.Frame(3);
	}

	[Fact]
	public void SignsInOnceReportsEachAchievementOnceAndPostsTheScore()
	{
		// UnlockedLevel2 leads to the level1 report and GAMECOMPLETE to level10, and HeadShots is
		// posted as the headshots score.
		PlayerPrefs.SetString("UnlockedLevel2", "TRUE");
		PlayerPrefs.SetString("GAMECOMPLETE", "TRUE");
		PlayerPrefs.SetInt("HeadShots", 14);
		Board();
		Assert.Equal(new[] { "Authenticate", "ReportProgress level1 100", "ReportProgress level10 100", "ReportScore headshots 14" }, Engine.Asked);

		// On the second load nothing already reported is asked again, sign-in included. Only the
		// new UnlockedLevel3 adds level2, while the score is posted on every load.
		Engine.Asked.Clear();
		PlayerPrefs.SetString("UnlockedLevel3", "TRUE");
		Board();
		Assert.Equal(new[] { "ReportProgress level2 100", "ReportScore headshots 14" }, Engine.Asked);
	}

	[Fact]
	public void TheButtonsOpenTheAchievementsAndTheLeaderboard()
	{
		Board();
		// Both buttons are squares sized by screen width. The test checks only that both UIs were
		// requested, not which rect opened which.
		Engine.ClickGui(new Rect(W * 0.025f, H * 0.8f, W * 0.05f, W * 0.05f));
		Engine.ClickGui(new Rect(W * 0.025f, H * 0.7f, W * 0.05f, W * 0.05f));
		Assert.Contains("ShowAchievementsUI", Engine.Asked);
		Assert.Contains("ShowLeaderboardUI", Engine.Asked);
	}
}
