/*
 * Exercises the truck game's main menu in scene 1: the level grid, the settings sound toggle and
 * the rate, share and quit buttons. OpenGrid loads the menu and clicks the grid button.
 * PlaySelected clicks the play button for whichever level was picked last.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static void OpenGrid()
	{
		Engine.LoadLevel(1);
		Engine.Frame();
		Click(0.87f, 0.8f, 0.13f, 0.17f);
	}

	static void PlaySelected() => Click(0.735f, 0.869f, 0.265f, 0.13f);

	[Fact]
	public void PickingLevelOneAndPlayingStoresItAndLoadsSceneTwo()
	{
		OpenGrid();
		// The first grid cell, a square sized by screen width, selects level 1 and shows its
		// objective.
		Engine.ClickGui(new Rect(W * 0.03f, H * 0.2f, W * 0.1f, W * 0.1f));
		Assert.Contains("[obj1]", Engine.Shown);
		PlaySelected();
		Assert.Equal(1, PlayerPrefs.GetInt("loadlevel"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ALevelOpensOnlyOnceTheOneBeforeIsClearedAndLevelFourPlaysInSceneThree()
	{
		var level4 = new Rect(W * 0.41f, H * 0.2f, W * 0.1f, W * 0.1f);
		// With level_cleared at 2 the fourth cell does nothing. Once it is 3 the same click
		// selects level 4, so the value is read at click time, and playing that level loads scene
		// 3.
		PlayerPrefs.SetInt("level_cleared", 2);
		OpenGrid();
		Engine.ClickGui(level4);
		Assert.DoesNotContain("[obj4]", Engine.Shown);

		PlayerPrefs.SetInt("level_cleared", 3);
		Engine.ClickGui(level4);
		Assert.Contains("[obj4]", Engine.Shown);
		PlaySelected();
		Assert.Equal(4, PlayerPrefs.GetInt("loadlevel"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void SettingsToggleTheSoundAndItsMusic()
	{
		Engine.LoadLevel(1);
		Engine.Frame();
		var music = GameObject.Find("Music");
		Click(0.43f, 0.85f, 0.22f, 0.12f);
		// Each press flips Sound between FALSE and TRUE. It also sets the listener volume to 0 or
		// 1 and turns the music object off or on.
		Click(0.4f, 0.415f, 0.2f, 0.2f);
		Assert.Equal("FALSE", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(music.activeSelf);

		Click(0.4f, 0.415f, 0.2f, 0.2f);
		Assert.Equal("TRUE", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(music.activeSelf);
	}

	[Fact]
	public void AStoredMuteHoldsWhenTheMenuOpens()
	{
		// The stored FALSE must take effect at start-up, before any click.
		PlayerPrefs.SetString("Sound", "FALSE");
		Engine.LoadLevel(1);
		Engine.Frame();
		Assert.Equal(0, AudioListener.volume);
		Assert.False(GameObject.Find("MenuScene").GetComponent<menu_scene>().music.activeSelf);
	}

	[Fact]
	public void RateShareAndQuitAskTheDevice()
	{
		Engine.LoadLevel(1);
		Engine.Frame();
		Click(0.64f, 0.85f, 0.22f, 0.12f);
		Click(0.215f, 0.85f, 0.22f, 0.14f);
		Click(0.003f, 0.85f, 0.22f, 0.12f);
		// Each button asks the device exactly once, in click order: store link, share link, then
		// quit.
		Assert.Equal(3, Engine.Asked.Count);
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/developer", Engine.Asked[0]);
		Assert.StartsWith("OpenURL https://www.facebook.com/sharer", Engine.Asked[1]);
		Assert.Equal("Quit", Engine.Asked[2]);
	}
}
