/*
 * Counterpart of park_Car for the Car2-tagged object. Before the truck has parked, it freezes Car2
 * and sets car_traila_park, followw, truck_buttons and Counter_arrow 2, which starts the loading
 * step that main_gameplay polls.
 */
using UnityEngine;

public class park_Car2 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }




    void OnTriggerEnter(Collider other)
    {




        if (other.gameObject.tag == "Car2")
        {
            if (PlayerPrefs.GetInt("truck_park") == 0)
            {
                PlayerPrefs.SetInt("Counter_arrow", 2);
                GameObject.Find("Car2").rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                PlayerPrefs.SetInt("car_traila_park", 1);
                PlayerPrefs.SetInt("followw", 1);
                PlayerPrefs.SetInt("truck_buttons", 1);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {

    }
}
