/*
 * Counterpart of park_Car1 for the Car2-tagged object. It plays the reached sound, calls buttonss
 * on that object, and sets park, car2_trailer_park, door_close and Counter_arrow 2, which drive
 * main_gameplay1's second-car loading step.
 */
using UnityEngine;

public class park_Car3 : MonoBehaviour
{

    AudioClip enter_area;
    // Use this for initialization
    void Start()
    {
        enter_area = Resources.Load("Sounds/reached", typeof(AudioClip)) as AudioClip;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Car2")
        {
            PlayerPrefs.SetInt("park", 1);
            audio.PlayOneShot(enter_area);
            PlayerPrefs.SetInt("car2_trailer_park", 1);
            other.gameObject.GetComponent<CanControlScript1>().buttonss();
            PlayerPrefs.SetInt("Counter_arrow", 2);
            PlayerPrefs.SetInt("door_close", 1);
        }
    }

    void OnTriggerExit(Collider other)
    {

    }
}
