/*
 * Trigger where the trailer is parked. When a Player-tagged object enters, it sets Counter_arrow
 * (3 in levels 12 and 22, otherwise 2) and clears carON on Car2 or Car. It then sets truck_park,
 * which main_gameplay and main_gameplay1 poll to unload.
 */
using UnityEngine;

public class park_trailer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            if (Application.loadedLevel == 12 || Application.loadedLevel == 22)
            {
                PlayerPrefs.SetInt("Counter_arrow", 3);
            }
            else
            {
                PlayerPrefs.SetInt("Counter_arrow", 2);
            }

            if (Application.loadedLevel == 22 || Application.loadedLevel == 12)
            {
                GameObject.Find("Car2").GetComponent<CanControlScript1>().carON = false;
            }
            else
            {
                GameObject.Find("Car").GetComponent<CanControlScript1>().carON = false;
            }

            PlayerPrefs.SetInt("truck_park", 1);
            
        }
    }
}
