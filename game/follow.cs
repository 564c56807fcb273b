using UnityEngine;

/// <summary>
/// Empty behaviour with no effect while attached.
/// </summary>
public class follow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
