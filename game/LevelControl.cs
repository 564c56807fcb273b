/*
 * Repositions and activates the scene objects for each stage of a multi-stage level, taking every
 * pose from the LevelScript on the same GameObject. Another script sets the static currentState
 * and calls ChangeState, which runs the matching GotoState method; states outside 1 to 3 do
 * nothing. The PlayerPrefs key loadlevel picks between two sets of truck poses, and the static
 * reverse chooses which snow objects appear in state 2.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {

	public GameObject heli;
	public GameObject heliCam;
	public GameObject dummyTruck;
	public GameObject dummyTruck2;
	public GameObject truckPoint;
	public GameObject truckPoint2;
	public GameObject truckParent;
	public GameObject truckCam;
	public GameObject dummyExcav;
	public GameObject truckSnow;
	public GameObject excavPoint;
	public GameObject roadSnow;
	public GameObject excav;
	public GameObject excavCam;
	public GameObject heliLandingPoint;
	public GameObject dummyTruckTrailer;
	public GameObject dummyTrailer;
	public GameObject dummyTrailerSnow;
	public Transform truck;
	public Transform trailer;
	/// <summary>
	/// Static so other scripts can set them without a reference to this component; they keep their
	/// values across scene loads.
	/// </summary>
	public static bool reverse;
	public static int currentState;

	Pause pause;
	LevelScript levelScript;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Caches both components in Awake so they are ready before any other script's Start can call
	/// LevelClear or ChangeState.
	/// </summary>
	void Awake ()
	{
		pause = gameObject.GetComponent<Pause> ();
		levelScript = gameObject.GetComponent<LevelScript> ();
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void LevelClear ()
	{
		pause.Missioncomplete ();
	}

	public void ChangeState ()
	{
		switch (currentState) {
		case 1:
			GotoState1();
			break;
		case 2:
			GotoState2();
			break;
		case 3:
			GotoState3();
			break;
		default:
			break;
		}
	}

	public void GotoState1 ()
	{
		// The helicopter and its landing point get the same pose, so the landing target starts
		// exactly where the helicopter is placed.
		heli.transform.position = levelScript.GetHeliPosition().position;
		heli.transform.rotation = levelScript.GetHeliPosition().rotation;
		
		heliLandingPoint.transform.position = levelScript.GetHeliPosition().position;
		heliLandingPoint.transform.rotation = levelScript.GetHeliPosition().rotation;

		// Only loadlevel 4 uses the first dummy truck and truck point; any other value uses the
		// level 8 poses and the second dummy truck.
		if (PlayerPrefs.GetInt ("loadlevel") == 4) {
			dummyTruck.transform.position = levelScript.GetDummyTruckPosition().position;
			dummyTruck.transform.rotation = levelScript.GetDummyTruckPosition().rotation;

			truckPoint.transform.position = levelScript.GetTruckPoint().position;
			truckPoint.transform.rotation = levelScript.GetTruckPoint().rotation;
			
			dummyTruck.SetActive(true);

		} else {
			dummyTruck2.transform.position = levelScript.GetDummyTruckPosition_level8().position;
			dummyTruck2.transform.rotation = levelScript.GetDummyTruckPosition_level8().rotation;
			
			truckPoint2.transform.position = levelScript.GetTruckPoint_level8().position;
			truckPoint2.transform.rotation = levelScript.GetTruckPoint_level8().rotation;
			
			dummyTruck2.SetActive(true);		
		}

		heli.SetActive (true);
		heliCam.SetActive (true);
	}

	public void GotoState2 ()
	{
		// Here the first truck poses belong to loadlevel 3 rather than 4; any other value falls
		// back to the level 8 poses.
		if (PlayerPrefs.GetInt ("loadlevel") == 3) {
			truckParent.transform.position = levelScript.GetTruckPosition().position;
			truckParent.transform.rotation = levelScript.GetTruckPosition().rotation;
		} else {
			truckParent.transform.position = levelScript.GetTruckPosition_level8().position;
			truckParent.transform.rotation = levelScript.GetTruckPosition_level8().rotation;
		}

		excavPoint.transform.position = levelScript.GetExcavPoint().position;
		excavPoint.transform.rotation = levelScript.GetExcavPoint().rotation;

		roadSnow.transform.position = levelScript.GetRoadSnowPosition().position;
		roadSnow.transform.rotation = levelScript.GetRoadSnowPosition().rotation;

		if (PlayerPrefs.GetInt ("loadlevel") == 3) {
			truckPoint.transform.position = levelScript.GetTruckPoint().position;
			truckPoint.transform.rotation = levelScript.GetTruckPoint().rotation;
		} else {
			truckPoint2.transform.position = levelScript.GetTruckPoint_level8().position;
			truckPoint2.transform.rotation = levelScript.GetTruckPoint_level8().rotation;
		}

		dummyTrailer.transform.position = levelScript.GetDummyTrailerPosition().position;
		dummyTrailer.transform.rotation = levelScript.GetDummyTrailerPosition().rotation;

		truckParent.SetActive (true);	
		truckCam.SetActive (true);
		dummyExcav.SetActive (true);
		dummyTrailer.SetActive (true);

		// Detaching after truckParent is placed and activated leaves the truck and trailer at
		// their new world positions while letting them move independently of the parent.
		truck.parent = null;
		trailer.parent = null;

		// Without reverse the road snow and excavator point appear; with it the snow on the truck
		// and on the dummy trailer appears instead.
		if (!reverse) {
			roadSnow.SetActive (true);
			excavPoint.SetActive (true);
		} else {
			truckSnow.SetActive (true);
			dummyTrailerSnow.SetActive (true);
		}
	}

	public void GotoState3 ()
	{
		// The excavator takes the same pose that state 2 gave its marker point.
		excav.transform.position = levelScript.GetExcavPoint().position;
		excav.transform.rotation = levelScript.GetExcavPoint().rotation;

		roadSnow.transform.position = levelScript.GetRoadSnowPosition().position;
		roadSnow.transform.rotation = levelScript.GetRoadSnowPosition().rotation;
		
		dummyTruckTrailer.transform.position = levelScript.GetDummyTruckTrailerPosition().position;
		dummyTruckTrailer.transform.rotation = levelScript.GetDummyTruckTrailerPosition().rotation;

		excav.SetActive (true);
		excavCam.SetActive (true);
		roadSnow.SetActive (true);
		dummyTruckTrailer.SetActive (true);
	}

}
