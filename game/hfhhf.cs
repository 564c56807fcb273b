using UnityEngine;

/// <summary>
/// Moves the object forward along its own axis every frame.
/// </summary>
public class hfhhf : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


        // Multiplying by deltaTime gives 10 units per second at any frame rate.
        transform.Translate(Vector3.forward * Time.deltaTime * 10);
	}
}
