/*
 * Runs a loading trip by swapping pre-placed objects with SetActive instead of moving the driven
 * cars. Start clears every key that gameplayftn polls and starts polling it every 0.3 s. Each step
 * runs once under its own flag: the first car is loaded, the second car is loaded, the second car
 * is parked, and the truck is parked. Level 12 takes a longer path in which both cars are loaded
 * before the truck drives, and the second car is unloaded after parking.
 */
using UnityEngine;

public class main_gameplay1 : MonoBehaviour
{



    bool once;
    bool once_truck;
    bool once_car2;
    bool once_CAr22;

    public GameObject before_car_park;
    public GameObject truck_collider;
    public GameObject car_in_trailer;
    public GameObject car2_in_trailer;

    public GameObject park_car1;
    public GameObject park_car1_camera;
    public GameObject after_park_Car;
    public GameObject after_park_Car_camera;

    public GameObject Truck;
    public GameObject truck_camera;
    public GameObject truck_after_parked;
    public GameObject second_park_2nd_trailer;
    public GameObject trailer_first;
    public GameObject trailer_second;

    public GameObject park_car_2;
    public GameObject park_car_2_camera;
    public GameObject after_park_Car2;
    public GameObject after_park_Car2_camera;
    public GameObject after_park_Car2_dummy;


    // Use this for initialization
    void Start()
    {
        once_CAr22 = true;
        once_car2 = true;

        PlayerPrefs.SetInt("car2_parked", 0);

        InvokeRepeating("gameplayftn", 0.3f, 0.3f);
        PlayerPrefs.SetInt("car_traila_park", 0);
        PlayerPrefs.SetInt("car1_trailer_park", 0);
        PlayerPrefs.SetInt("truck_park", 0);

        PlayerPrefs.SetInt("car2_trailer_park", 0);

        once = true;
        once_truck = true;

    }

    // Update is called once per frame
    void Update()
    {

    }

    void ftn11()
    {
    }

    void ftn22()
    {
      
    }


    void gameplayftn()
    {

        // park_Car1 sets car1_trailer_park when the first car reaches the trailer.
        if (PlayerPrefs.GetInt("car1_trailer_park") == 1 && once == true)
        {
            if (Application.loadedLevel != 12)
            {
                Invoke("ftn11", 2f);
                before_car_park.SetActive(false);
                truck_camera.SetActive(true);
                park_car1_camera.SetActive(false);

                GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;
                park_car1.SetActive(false);
                // The driven car is not moved; it is hidden, and the pre-placed car_in_trailer is
                // shown in its place.
                car_in_trailer.SetActive(true);

                Invoke("colliderr", 5f);

                truck_collider.SetActive(true);
                PlayerPrefs.SetInt("followw", 1);
            }
            else
            {
                // In level 12 the truck waits. The first car is swapped into the trailer, and the
                // second car is activated with its control and camera for the player to drive.
                park_car1.SetActive(false);
                car_in_trailer.SetActive(true);
                park_car1_camera.SetActive(false);

                park_car_2.SetActive(true);
                park_car_2.GetComponent<CanControlScript1>().enabled = true;
                park_car_2_camera.SetActive(true);
            }

            once = false;
        }


       

        // park_Car3 sets car2_trailer_park when the second car arrives. The truck then takes over,
        // as in the first branch outside level 12.
        if (PlayerPrefs.GetInt("car2_trailer_park") == 1 && once_car2 == true)
        {


            before_car_park.SetActive(false);
            truck_camera.SetActive(true);
            after_park_Car2_camera.SetActive(false);
            GameObject.Find("truck").GetComponent<CanControlScript>().enabled = true;


            park_car_2.SetActive(false);
            park_car_2_camera.SetActive(false);
            car2_in_trailer.SetActive(true);

            Invoke("colliderr", 5f);

            truck_collider.SetActive(true);
            PlayerPrefs.SetInt("followw", 1);


            once_car2 = false;

        }

        // When car2_parked is 1, the driven second car is frozen, hidden and replaced by
        // after_park_Car2_dummy. The view passes to after_park_Car's camera.
        if (PlayerPrefs.GetInt("car2_parked") == 1 && once_CAr22 == true)
        {
            after_park_Car.SetActive(true);
            after_park_Car_camera.SetActive(true);
            after_park_Car2.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
            after_park_Car2_camera.SetActive(false);
            after_park_Car2.SetActive(false);
            after_park_Car2_dummy.SetActive(true);

            once_CAr22 = false;
        }

        
       





        // park_trailer sets truck_park. The truck and the first trailer are swapped for their
        // parked versions, and the loaded cars are hidden.
        if (PlayerPrefs.GetInt("truck_park") == 1 && once_truck == true)
        {
            if (Application.loadedLevel != 12)
            {
                car_in_trailer.SetActive(false);



                park_car1_camera.SetActive(false);
                after_park_Car.SetActive(true);
                after_park_Car_camera.SetActive(true);


                Truck.SetActive(false);
                truck_camera.SetActive(false);
                truck_after_parked.SetActive(true);
                trailer_first.SetActive(false);
                trailer_second.SetActive(true);
            }
            else
            {
                truck_after_parked.SetActive(true);
                trailer_first.SetActive(false);
                trailer_second.SetActive(true);
                truck_camera.SetActive(false);
                Truck.SetActive(false);
                // Level 12 also shows second_park_2nd_trailer and activates after_park_Car2 with
                // its camera. This is the object that the car2_parked step later freezes and
                // hides.
                second_park_2nd_trailer.SetActive(true);
                car_in_trailer.SetActive(false);
                car2_in_trailer.SetActive(false);
                after_park_Car2.SetActive(true);
                after_park_Car2_camera.SetActive(true);
            }



            once_truck = false;
        }


    }




    /// <summary>
    /// Runs 5 s after either loading step and makes truck_collider non-trigger.
    /// </summary>
    void colliderr()
    {
        truck_collider.GetComponent<BoxCollider>().isTrigger = false;
    }

}
