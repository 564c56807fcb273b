/*
 * Switches play between a car and a truck across one loading trip. Start clears car_traila_park
 * and truck_park and begins polling gameplayftn. When a car reaches the trailer, the first step
 * parents the car (both cars in levels 12 and 22) to Trailer, turns off its physics, and hands
 * control to the truck through ftn11. When the trailer is parked, the second step reverses this
 * and returns control to the car through ftn22. Cameras and helper objects are switched along the
 * way.
 */
using UnityEngine;

public class main_gameplay : MonoBehaviour {


    public GameObject car_trailer;
    public GameObject park_car;

    public GameObject before_car_park;
    public GameObject truck_collider;

    public GameObject car_Camera;
    public GameObject truck_camera;

    bool once;
    bool once_truck;

    public GameObject car2_Cam;



	// Use this for initialization
	void Start () {
        // Polls every 0.3 seconds, after the keys are cleared, so values from an earlier run
        // cannot fire a step.
        InvokeRepeating("gameplayftn", 0.3f, 0.3f);
        PlayerPrefs.SetInt("car_traila_park", 0);
        PlayerPrefs.SetInt("truck_park", 0);

        once = true;
        once_truck = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  
    /// <summary>
    /// Called 1 s after the car reaches the trailer. It moves control from the car (Car2 in levels
    /// 12 and 22) to the truck.
    /// </summary>
    void ftn11()
    {
        if (Application.loadedLevel != 12 && Application.loadedLevel != 22)
        {
            GameObject.Find("Car").GetComponent<CanControlScript1>().enabled = false;
        }
        else
        {
            print("car2_cam false");
            GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled = false;
        }
        GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;
    }

    /// <summary>
    /// Called 1 s after the truck parks. It returns control to the car with carON cleared and its
    /// constraints lifted, and it disables truck control.
    /// </summary>
    void ftn22()
    {
        if (Application.loadedLevel != 12 && Application.loadedLevel != 22)
        {
            GameObject.Find("Car").GetComponent<CanControlScript1>().enabled = true;
            GameObject.Find("Car").GetComponent<CanControlScript1>().carON = false;
            GameObject.Find("Car").rigidbody.constraints = RigidbodyConstraints.None;
        }
        else
        {
            print("ftn 222");
            GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled = true;
            GameObject.Find("Car2").GetComponent<CanControlScript1>().carON = false;
            GameObject.Find("Car2").rigidbody.constraints = RigidbodyConstraints.None;
        }
        GameObject.Find("truck").GetComponent<CanControlScript>().enabled = false;
    }



    /// <summary>
    /// Runs each step once, guarded by once and once_truck, which Start sets.
    /// </summary>
    void gameplayftn()
    {

        // park_Car and park_Car2 set car_traila_park to 1 when a car reaches the trailer spot.
        if (PlayerPrefs.GetInt("car_traila_park") == 1 && once == true)
        {
            Invoke("ftn11", 1.0f);
            truck_camera.SetActive(true);
            before_car_park.SetActive(false);

            // truck_collider is switched on now, and colliderr makes it non-trigger 5 s later.
            Invoke("colliderr", 5f);

            truck_collider.SetActive(true);
            PlayerPrefs.SetInt("door_close", 1);

            if (Application.loadedLevel != 12 && Application.loadedLevel != 22)
            {
                car_Camera.SetActive(false);
            }
            else
            {
                // In levels 12 and 22 the second car is loaded too: it is parented to Trailer,
                // made kinematic, given a trigger collider and no gravity, so it moves with the
                // trailer without physics.
                GameObject.Find("Car2").transform.parent = GameObject.Find("Trailer").transform;
                GameObject.Find("Car2").GetComponent<CanControlScript1>().enabled = false;
                GameObject.Find("Car2").rigidbody.isKinematic = true;
                GameObject.Find("Car2").GetComponent<BoxCollider>().isTrigger = true;
                GameObject.Find("Car2").rigidbody.useGravity = false;
                car2_Cam.SetActive(false);
            }
            GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;
            GameObject.Find("truck").rigidbody.constraints = RigidbodyConstraints.None;
            // Car is parented and made kinematic in every level, so it rides on Trailer while the
            // truck drives.
            GameObject.Find("Car").rigidbody.constraints = RigidbodyConstraints.None;
            GameObject.Find("Car").GetComponent<BoxCollider>().isTrigger = true;
            GameObject.Find("Car").transform.parent = GameObject.Find("Trailer").transform;
            GameObject.Find("Car").rigidbody.isKinematic = true;
            GameObject.Find("Car").rigidbody.useGravity = false;
            GameObject.Find("truck").GetComponent<BoxCollider>().isTrigger = false;
            once = false;
        }







        // park_trailer sets truck_park to 1 when the Player-tagged object reaches its spot, and
        // this step unloads the cars.
        if (PlayerPrefs.GetInt("truck_park") == 1 && once_truck == true)
        {
            Invoke("ftn22", 1.0f);
            GameObject.Find("truck").GetComponent<BoxCollider>().isTrigger = true;
            // Freezing the truck and making its collider a trigger stops it once the cars are
            // released.
            GameObject.Find("truck").rigidbody.constraints = RigidbodyConstraints.FreezeAll;

            if (Application.loadedLevel != 12 && Application.loadedLevel != 22)
            {
                GameObject.Find("Car").GetComponent<BoxCollider>().isTrigger = false;
                // Unparenting the car, making it non-kinematic and restoring gravity undo the
                // loading done in the first step.
                GameObject.Find("Car").transform.parent = null;
                GameObject.Find("Car").rigidbody.isKinematic = false;
                GameObject.Find("Car").rigidbody.useGravity = true;
                car_Camera.SetActive(true);
            }
            else
            {

                // Levels 12 and 22 hide both park markers under Trailer/before car park and
                // release Car2 as well.
                GameObject.Find("Trailer").transform.FindChild("before car park").FindChild("park car").gameObject.SetActive(false);
                GameObject.Find("Trailer").transform.FindChild("before car park").FindChild("park car 2").gameObject.SetActive(false);
                GameObject.Find("Car").GetComponent<BoxCollider>().isTrigger = false;
                GameObject.Find("Car").transform.parent = null;
                GameObject.Find("Car").rigidbody.isKinematic = false;
                GameObject.Find("Car").rigidbody.useGravity = true;

                GameObject.Find("Car2").GetComponent<BoxCollider>().isTrigger = false;
                GameObject.Find("Car2").transform.parent = null;
                GameObject.Find("Car2").rigidbody.isKinematic = false;
                GameObject.Find("Car2").rigidbody.useGravity = true;
                car2_Cam.SetActive(true);
            }
            truck_camera.SetActive(false);
            before_car_park.SetActive(true);
            truck_collider.SetActive(false);

            PlayerPrefs.SetInt("open_gate", 1);


            once_truck = false;
        }
    }




	/// <summary>
	/// Scheduled 5 s after loading. It makes truck_collider a solid, non-trigger collider.
	/// </summary>
	void colliderr()
	{
       truck_collider.GetComponent<BoxCollider>().isTrigger = false; 
	}
}
