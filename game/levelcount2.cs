using UnityEngine;

/// <summary>
/// Marks the loaded scene as level 2 under the Level key.
/// </summary>
public class levelcount2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.SetString("Level", "2");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
