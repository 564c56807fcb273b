using UnityEngine;

/// <summary>
/// Names the player's truck for the tutorial (Level1Script).
/// </summary>
public class GameController : MonoBehaviour {
	public GameObject playerCar;
}
