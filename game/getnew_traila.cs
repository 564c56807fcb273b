using UnityEngine;

/// <summary>
/// Empty behaviour with no effect while attached.
/// </summary>
public class getnew_traila : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
