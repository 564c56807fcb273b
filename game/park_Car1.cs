/*
 * Trigger at the first car's trailer spot, used with main_gameplay1. When a Car-tagged object
 * enters, it plays the reached sound, calls the car's buttonss, and sets park, car1_trailer_park,
 * Counter_arrow 1 and door_close. main_gameplay1 and materialss poll these keys.
 */
using UnityEngine;

public class park_Car1 : MonoBehaviour {

    AudioClip enter_area;

	// Use this for initialization
	void Start () {
        enter_area = Resources.Load("Sounds/reached", typeof(AudioClip)) as AudioClip;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Car")
        {
            audio.PlayOneShot(enter_area);
            PlayerPrefs.SetInt("park", 1);
            PlayerPrefs.SetInt("car1_trailer_park", 1);
            other.gameObject.GetComponent<CanControlScript1>().buttonss();
            PlayerPrefs.SetInt("Counter_arrow", 1);
            PlayerPrefs.SetInt("door_close", 1);
        }
    }

    void OnTriggerExit(Collider other)
    {

    }
}
