using UnityEngine;

/// <summary>Each test starts from an empty scene and empty PlayerPrefs, with the truck game's scenes registered.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Scenes.Register();
	}

	protected static float W => Screen.width;
	protected static float H => Screen.height;
}
