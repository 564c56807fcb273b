using UnityEngine;

/// <summary>
/// Keeps the Enter key at 1 while an object tagged Player is inside this trigger.
/// </summary>
public class in_trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Cleared on scene start so a flag left from an earlier scene is ignored.
        PlayerPrefs.SetInt("Enter", 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    //On entering the trigger of tag player, flag that the player is inside
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("Enter", 1);
        }
    }

    //Clear the flag if player goes out of the trigger
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("Enter", 0);
        }
    }
}
