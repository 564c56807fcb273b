/*
 * Trigger at the trailer spot for the Car-tagged object. Outside levels 12 and 22 it freezes Car
 * and sets car_traila_park, followw, truck_buttons and Counter_arrow 1, which starts
 * main_gameplay's loading step. In levels 12 and 22 it instead freezes Car and hands control and
 * camera to Car2, leaving the loading to park_Car2.
 */
using UnityEngine;

public class park_Car : MonoBehaviour {


    public GameObject car1_camera;
    public GameObject car2_camera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider other)
    {




        
        if (other.gameObject.tag == "Car")
        {
            if(Application.loadedLevel != 12 && Application.loadedLevel != 22)
            {
                // The check on truck_park means a car crossing the spot after unloading does not
                // start loading again.
                if(PlayerPrefs.GetInt("truck_park") == 0)
                {
                    PlayerPrefs.SetInt("Counter_arrow", 1);
                    GameObject.Find("Car").rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    PlayerPrefs.SetInt("car_traila_park", 1);
                    PlayerPrefs.SetInt("followw", 1);
                    PlayerPrefs.SetInt("truck_buttons", 1);
                    print("enter");
                }
            }

            else
            {
                if (PlayerPrefs.GetInt("truck_park") != 1)
                {
                    PlayerPrefs.SetInt("Counter_arrow", 1);
                    print("truck park 1 and freex car");
                    // Either camera may be left unassigned, and the null checks skip it.
                    if(car1_camera != null)
                    {
                        car1_camera.SetActive(false);
                    }

                    if (car2_camera != null)
                    {
                        car2_camera.SetActive(true);
                    }

                    GameObject.Find("Car").rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    print("car1  park ");
                    
                    GameObject.Find("Car").GetComponent<CanControlScript1>().enabled = false;
                    GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled = true;
                   
                }
            }
        }
	}

    void OnTriggerExit(Collider other)
    {
    }
}
