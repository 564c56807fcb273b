using UnityEngine;

public class RotateCar : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Fixed step per frame, so spin speed follows frame rate rather than time.
		transform.Rotate (0.0f,0.099999994f,0.0f);
	}
}
