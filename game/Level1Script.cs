/*
 * Walks the player through a tutorial in the truck levels. Two seconds after start it prompts the
 * player to start the truck. Once the engine is on, it pauses the game and shows the level's goal
 * until any key is pressed. OnGUI draws the first of three step flags that is set, and Update
 * watches the truck's CanControlScript to clear each flag and restore Time.timeScale. Trailer
 * messages are driven by PlayerPrefs flags that this script clears five seconds later.
 */
using UnityEngine;

public class Level1Script : MonoBehaviour {

	public Texture2D circle;
	private GameObject playerCar;
	private bool startCar;
	private bool fastenSeatBelt;
	private bool destination;
	public GUIStyle textStyle;
	public GameObject destinationGlow;
	private bool lastcheck_bool;
	// Use this for initialization
	void Start () {
			// The object named Truck is used only to allow pausing here; playerCar is replaced
			// further down by the GameController's car, which the other methods use.
			playerCar = GameObject.Find("Truck");
			playerCar.GetComponent<CanControlScript>().allowPause = true;
			lastcheck_bool=true;
			startCar = false;
			fastenSeatBelt = false;
			destination = false;
			// Scene index 22 has the longest goal text, so it gets the smaller font: a
			// 1200-pixel-wide screen gives 30 instead of 50, with integer division truncating the
			// result.
			if(Application.loadedLevel == 22)
			{
				textStyle.fontSize = Screen.width*50/2000;
			}
			else
			{
				textStyle.fontSize = Screen.width*50/1200;
			}
			playerCar = gameObject.GetComponent<GameController>().playerCar;
			Invoke ("StopTime", 2.0f);
	}

	// Update is called once per frame
	void Update () {
		// Update keeps running while Time.timeScale is 0, which lets these checks see the player's
		// action and resume the game.
		if(startCar && playerCar.GetComponent<CanControlScript>().carON)
		{
			// Invoke counts scaled time, which the lines below set back to 1 so the one-second
			// delay can elapse.
			Invoke("ActivateDestination",1.0f);
			startCar = false;
			Time.timeScale = 1f;
		}
		else if(fastenSeatBelt && playerCar.GetComponent<CanControlScript>().seatBelt)
		{
			fastenSeatBelt = false;
			Time.timeScale = 1f;
			Invoke("ActivateDestination",1.0f);
		}
		else if(destination && Input.anyKeyDown)
		{

			destination = false;
			Time.timeScale = 1f;
			playerCar.GetComponent<CanControlScript>().allowPause = true;
		}
	}
	
	/// <summary>
	/// Marks the car as started and shows the first prompt; Time.timeScale is left unchanged.
	/// </summary>
	void StopTime ()
	{
				CanControlScript.started = true;
				startCar = true;
	}
	
	/// <summary>
	/// Freezes the game, shows the seat-belt prompt and lets the car accept the seat belt; Update
	/// resumes time once CanControlScript reports it fastened.
	/// </summary>
	void FastenStBelt ()
	{
		Time.timeScale = 0f;
		fastenSeatBelt = true;
		playerCar.GetComponent<CanControlScript>().allowSeatBelt = true;
	}
	
	void ActivateDestination ()
	{

				// Freezes the game so the goal text stays up; only a key press seen in Update
				// restores time.
				Time.timeScale = 0f;
			destination = true;
	}

		void OnGUI()
		{

				GUI.depth = -1;
				if(startCar)
				{

						GUI.DrawTexture(new Rect(Screen.width * 0.55f,Screen.height*0.8f,
				                         Screen.width*0.15f,Screen.height*0.2f),circle);
						GUI.Label(new Rect(Screen.width * 0.25f,Screen.height*0.4f,
				                            Screen.width*0.3f,Screen.height*0.3f),
				          "1) Start Your Truck", textStyle);
				}
				else if(fastenSeatBelt)
				{

						
						GUI.DrawTexture(new Rect(Screen.width * 0.3f,Screen.height*0.8f,
				                         Screen.width*0.15f,Screen.height*0.2f),circle);
						GUI.Label(new Rect(Screen.width * 0.25f,Screen.height*0.4f,
				                            Screen.width*0.3f,Screen.height*0.3f),
				          		"2) Fasten Seat Belt", textStyle);
				}
				else if(destination)
				{
						// The goal text is chosen by scene index in groups of three; any other
						// index draws no text while the game stays frozen until a key is pressed.
						if(Application.loadedLevel == 4 || Application.loadedLevel== 8 || Application.loadedLevel== 12)
						{
								GUI.Label(new Rect(Screen.width * 0.15f,Screen.height*0.35f,
					                            Screen.width*0.3f,Screen.height*0.3f),
					                 			"3) Park Your Truck",textStyle);

								GUI.Label(new Rect(Screen.width * 0.25f,
					                               Screen.height*0.55f, Screen.width*0.3f,
					                               Screen.height*0.3f),
					                  " For Target Follow Arrow",textStyle);
						}
						else if(Application.loadedLevel == 6 || Application.loadedLevel== 10 || Application.loadedLevel== 14)
						{
								GUI.Label(new Rect(Screen.width * 0.15f,Screen.height*0.35f,
				                                   Screen.width*0.3f,Screen.height*0.3f),
				                 					"3) Pick Trailer And Park It",textStyle);
								GUI.Label(new Rect(Screen.width * 0.25f,
				                                   Screen.height*0.55f, Screen.width*0.3f,
				                                   Screen.height*0.3f),
				                  		" For Target Follow Arrow",textStyle);

						}
						else if(Application.loadedLevel == 16 || Application.loadedLevel== 18 || Application.loadedLevel== 20)
						{
								GUI.Label(new Rect(Screen.width * 0.15f,Screen.height*0.35f,
				                                   Screen.width*0.3f,Screen.height*0.3f),
				                 					"3) Park Trailer And Park Truck",textStyle);
									
								GUI.Label(new Rect(Screen.width * 0.25f,
				                                   Screen.height*0.55f, Screen.width*0.3f,
				                                   Screen.height*0.3f),
				                  				" For Target Follow Arrow",textStyle);
						}
						else if(Application.loadedLevel == 22)
						{
								GUI.Label(new Rect(Screen.width * 0.05f,Screen.height*0.35f,
				                                   Screen.width*0.3f,Screen.height*0.3f),
				                 					"3) Pick Trailer and Park it, Pick Another Trailer and Park",textStyle);
									
								GUI.Label(new Rect(Screen.width * 0.25f,
				                                   Screen.height*0.55f, Screen.width*0.3f,
				                                   Screen.height*0.3f),
				                 				 " For Target Follow Arrow",textStyle);
						}
				}
				// OnGUI runs several times per frame, so each call schedules another five-second
				// reset; the message stays until the first of them clears the flag.
				if (PlayerPrefs.GetInt("get_traila") == 1) 
				{
						Invoke("Get_traila",5f);
						GUI.Label(new Rect(Screen.width * 0f,Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f),"Excellent, Now Park Your Trailer ", textStyle);

				}
					
				if (PlayerPrefs.GetInt("Drop_traila") == 1) 
				{
						Invoke("Drop_traila",5f);
						GUI.Label(new Rect(Screen.width * 0f,Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f),"Excellent, Now Get Other Trailer ", textStyle);
				}
				// A value of 2 shows the final instruction; Drop_traila resets either value to 0.
				if (PlayerPrefs.GetInt("Drop_traila") == 2) 
				{
					
						Invoke("Drop_traila",5f);
						GUI.Label(new Rect(Screen.width * 0f,Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f),"Excellent, Now Park your Truck", textStyle);
				}

		}

		void Drop_traila()
		{
				PlayerPrefs.SetInt("Drop_traila", 0);
		}

		void Get_traila()
		{
				PlayerPrefs.SetInt("get_traila", 0);
		}

}
