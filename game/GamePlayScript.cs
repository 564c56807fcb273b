using UnityEngine;

/// <summary>
/// The hunt's shared state: paused, cleared, over.
/// </summary>
public class GamePlayScript : MonoBehaviour {
	public static bool pause;
	public static bool levelClear;
	public static bool gameOver;

	void Start () {
		// Static, so they are cleared on every scene start.
		pause = false;
		levelClear = false;
		gameOver = false;
	}
}
