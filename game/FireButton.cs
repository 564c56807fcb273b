using UnityEngine;

/// <summary>
/// The HUD's fire button, and the shooter's shared state read and reset by gameplayGUI: pause,
/// health, the level and objective flags, and the kill and bullet counts that are saved as stats.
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

	void Start () {
		killed = 0;
		Bullets_Counter = 0;
		levelbool = false;
	}

	void Update () {
		// Only in live play: the pause and game-over menus, Escape's included, clear gameplaygui.
		if (Pause || MAX_HEALTH <= 0 || !gameplayGUI.gameplaygui)
			return;
		foreach (Touch tap in Input.touches)
			if (tap.phase == TouchPhase.Began && guiTexture.HitTest(tap.position))
				Fire();
		// Without touches only, so a touch that also moves the mouse does not fire twice.
		if (Input.touchCount == 0 && Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
			Fire();
	}

	/// <summary>
	/// One shot from the main camera through the centre of the screen; an enemy it hits is downed.
	/// </summary>
	void Fire () {
		Bullets_Counter++;
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0)), out hit) && hit.collider is CapsuleCollider)
		{
			// Counted before the collider goes: the level is done when the downed enemy was the last.
			if (hit.transform.parent.GetComponentsInChildren<CapsuleCollider>().Length == 1)
				levelbool = true;
			Destroy(hit.collider);
			killed++;
		}
	}
}
