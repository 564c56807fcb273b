using UnityEngine;

/// <summary>
/// Marks the loaded scene as level 1 under the Level key.
/// </summary>
public class levelcount : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.SetString("Level", "1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
