using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static readonly Rect Play = new Rect(1280 * 0.87f, 720 * 0.8f, 1280 * 0.13f, 720 * 0.17f);
	static readonly Rect Level1 = new Rect(1280 * 0.03f, 720 * 0.2f, 1280 * 0.1f, 1280 * 0.1f);
	static readonly Rect PlayLevel = new Rect(1280 * 0.735f, 720 * 0.869f, 1280 * 0.265f, 720 * 0.13f);

	[Fact]
	public void PickingLevelOneAndPlayingStoresItAndLoadsSceneTwo()
	{
		Engine.LoadLevel(1);
		Engine.Frame();
		Engine.ClickGui(Play);
		Engine.ClickGui(Level1);
		Assert.Contains("[obj1]", Engine.Shown);
		Engine.ClickGui(PlayLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("loadlevel"));
		Assert.Equal(2, Application.loadedLevel);
	}
}
