using UnityEngine;

/// <summary>
/// The hunter's gun; the hunt waits until it is ready.
/// </summary>
public class Gun : MonoBehaviour {

	public static bool allowShoot;

	void Start () {
		allowShoot = true;
	}
}
