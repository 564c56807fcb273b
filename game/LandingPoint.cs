using UnityEngine;

/// <summary>
/// The stage's goal: the object tagged Player entering its trigger reaches the landing point.
/// </summary>
public class LandingPoint : MonoBehaviour
{
	public static bool reachedFirstLP;

	void Start()
	{
		// Static, so it is cleared on every scene start.
		reachedFirstLP = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			reachedFirstLP = true;
			LevelScript.reached = true;
		}
	}
}
