using UnityEngine;
using UnityEngine.UI;

public class PickPartyPersons : MonoBehaviour 
{
	private float time;

	// Use this for initialization
	void Start ()
	{
		time = 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnCollisionEnter(Collision other)
	{
		// Case-sensitive exact match, so the object's tag must read "Majic".
		if(other.gameObject.tag == "Majic")
		{
		}
	}
}
