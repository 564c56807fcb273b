using UnityEngine;

/// <summary>
/// The shooter's shared state, read and reset by gameplayGUI: pause, health, the level and
/// objective flags, and the kill and bullet counts that are saved as stats.
/// </summary>
public class FireButton : MonoBehaviour {
	public static bool Pause;
	public static int MAX_HEALTH;
	public static bool gameover;
	public static bool levelbool;
	public static bool Objective_Bool;
	public static bool pausebool;
	public static int killed;
	public static int Bullets_Counter;
}
