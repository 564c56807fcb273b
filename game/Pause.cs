/*
 * Runs the scene's pause cycle: the Escape key or a released touch on the pause icon calls pause
 * or unpause. Those freeze or restore Time.timeScale, turn the player's RadarSystem and
 * HeliController on or off, and show or hide PauseMenu. GameOver and Missioncomplete open their
 * dialogs and set paused, so OnGUI stops drawing the icon and chooses a branch by Gameover and
 * MissionComplete. Each branch polls PlayerPrefs button flags and sets gameplay_manager bools. The
 * static flags outlive a scene, so Start resets them.
 */
using UnityEngine;

/// <summary>
/// Drives pause, game over and mission complete from one flag, paused; while it is true the pause
/// icon is hidden and OnGUI polls the menu button flags in PlayerPrefs.
/// </summary>
public class Pause : MonoBehaviour
{
	
	public static bool paused;  //pause state
	bool Gameover;	//if player loses, Gameover = true 
	public static bool MissionComplete;	// If player completes mission
	public static bool missionCompleting;
	Texture2D panel;
	Texture2D pauseT;
	public GUIStyle heading;
	public GUIStyle button;
	public GameObject PauseMenu;
	public GameObject GameOverDialog;
	public GameObject MissionCompdialog;
	public GameObject bgBars;
	public AudioClip click;
	
	Rect pauseRect;
	Rect pauseRectN;
	Rect pauseRectP;

		void Awake(){
		//Loading resources and setting button textures
		button.normal.background = Resources.Load("emt@", typeof(Texture2D)) as Texture2D;
		// Awake assigns the button style backgrounds, so they are in place before the first OnGUI
		// call.
		button.hover.background = Resources.Load("emt hor@", typeof(Texture2D)) as Texture2D;

		panel = Resources.Load("box@", typeof(Texture2D)) as Texture2D;
		pauseT = Resources.Load("PAUSE@", typeof(Texture2D)) as Texture2D;
	}


	void Start ()
	{
		//Setting Text size of GUI headings and buttons
		heading.fontSize = (Screen.width * 60) / 1000;
		// Integer arithmetic scales the fonts with screen width. At 1280 pixels wide the heading
		// gets 76 and the buttons 44.
		button.fontSize = (Screen.width * 35) / 1000;

		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The flags are static and survive scene loads, so each new scene starts unpaused with no
		// dialog state.
		paused = false;
		Gameover = false;
		MissionComplete = false;
		missionCompleting = false;

		//Setting position and size of pause icon
		pauseRectN = new Rect(Screen.width*0.7f,Screen.height*0.025f,Screen.width*0.1f,Screen.width*0.1f);
		// A square icon one tenth of the screen width, placed at 70% across and 2.5% down. The
		// pressed and normal rects hold equal values.
		pauseRectP = new Rect(Screen.width*0.7f,Screen.height*0.025f,Screen.width*0.1f,Screen.width*0.1f);
		pauseRect = pauseRectN;

		//Check whether Game Background music is muted/unmuted
		if(PlayerPrefs.GetString("Sound") == "FALSE")
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}

		// State 3 keeps bgBars hidden, and unpause checks the same state before showing them
		// again.
		if(LevelControl.currentState==3)
		{
			bgBars.SetActive(false);
		}

	}

	void Update ()
	{

		// Pause state on Mobile Devices (Android)
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (paused)
			{
				unpause();
			}
			else if(!paused)
			{
				pause();
			}
		}
		foreach (Touch touch in Input.touches) {
			// Touch positions count y from the bottom, while GUI rects count from the top, so y is
			// flipped before the hit test.
			Vector2 touchPos = new Vector2(touch.position.x,Screen.height-touch.position.y);
		   // Every touch sets pauseRect, so with several fingers down the last touch in the list
		   // decides it.
		   if(pauseRect.Contains(touchPos)) {
				pauseRect = pauseRectP;
				// The toggle fires only when a finger lifts inside the icon, not when it lands.
				if(touch.phase==TouchPhase.Ended) {
					if(!paused)
					{
						pause();
					}
					else
					{
						unpause();
					}
				}
			}
			else
				pauseRect = pauseRectN;
		}
		// With no touches the icon goes back to its normal rect.
		if(Input.touchCount==0)
			pauseRect = pauseRectN;
	}

	public void pause()
	{
		// The click plays when the "sound" int is 1, and a missing key counts as 1. It plays even
		// when the guard below blocks the pause.
		if(PlayerPrefs.GetInt("sound",1)==1)
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));

		// Pausing is ignored once the game is lost or the mission is complete, because those
		// states own the screen.
		if(!Gameover && !MissionComplete){
			Time.timeScale = 0;
			paused = true;
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if(player)
			{
				if(player.GetComponent<RadarSystem>())
				{
					player.GetComponent<RadarSystem>().enabled = false;	
				}
				if(player.GetComponent<HeliController> ())
				{
					player.GetComponent<HeliController>().enabled =false;
					player.GetComponent<HeliController>().heliAudio.enabled =false;
				}
			}
			bgBars.SetActive(false);
			AudioListener.pause = true;
			PauseMenu.SetActive(true);
		}
	}
	public void unpause()
	{
		// unpause does nothing while Gameover or MissionComplete is true, so OnGUI clears those
		// flags before calling next, Restart or Menu.
		if(!Gameover && !MissionComplete){
			Time.timeScale = 1;

			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if(player)
			{
				if(player.GetComponent<RadarSystem>())
				{
					player.GetComponent<RadarSystem>().enabled = true;
				}
				if(player.GetComponent<HeliController>())
				{
					player.GetComponent<HeliController>().enabled =true;
					player.GetComponent<HeliController>().heliAudio.enabled =true;
				}
			}
			
			AudioListener.pause = false;
			
			paused = false;	
			PauseMenu.SetActive(false);
			// This matches Start, which keeps bgBars hidden in state 3.
			if(LevelControl.currentState!=3)
			{
				bgBars.SetActive(true);
			}
		}
	}
	public void Resume()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		unpause();
	}
	public void Menu()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		// A zero or missing NeverShowRate sets RateUs to "TRUE".
		if(PlayerPrefs.GetInt("NeverShowRate")==0)
		{
			PlayerPrefs.SetString("RateUs","TRUE");
		}
		unpause();
	}
	public void Restart()
	{
		if(PlayerPrefs.GetInt("sound",1)==1)
			AudioSource.PlayClipAtPoint(click,new Vector3(0,0,0));
		unpause();
		// Runs after unpause and resets LevelControl.currentState to 0.
		LevelControl.currentState = 0;
	}

	public void next()
	{
		unpause();
	}

	public void GameOver()
	{
		// GameOver does not change Time.timeScale. It is blocked after an earlier game over or
		// while missionCompleting is true, and that flag is only reset in Start.
		if(!Gameover && !missionCompleting){
			GameOverDialog.SetActive(true);
			Gameover = true;
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if(player)
			{
				if(player.GetComponent<RadarSystem>())
				{
					player.GetComponent<RadarSystem>().enabled = false;
				}
				if(player.GetComponent<HeliController>())
				{
					player.GetComponent<HeliController>().enabled =false;
					player.GetComponent<HeliController>().heliAudio.enabled =false;
					if(LevelControl.reverse&&LevelControl.currentState==1)
					{
						player.GetComponent<HeliController>().StopAnimation();
					}
				}
				
			}
			bgBars.SetActive(false);
			// Setting paused makes OnGUI show the game-over branch and hides the pause icon.
			paused = true;
		}
	}

	public void Missioncomplete()
	{
		// A mission completed while paused or after a game over is ignored.
		if(!paused && !Gameover){
			Time.timeScale = 0;
			MissionCompdialog.SetActive(true);
			MissionComplete = true;
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if(player)
			{
				if(player.GetComponent<RadarSystem>())
				{
					player.GetComponent<RadarSystem>().enabled = false;
				}
				if(player.GetComponent<HeliController>())
				{
					player.GetComponent<HeliController>().enabled =false;
					player.GetComponent<HeliController>().heliAudio.enabled =false;
					if(LevelControl.reverse&&LevelControl.currentState==1)
					{
						player.GetComponent<HeliController>().StopAnimation();
					}
				}
			}
			// Only the level after LoadedLevel is unlocked. For example, LoadedLevel 3 sets
			// "UnlockedLevel4" to "TRUE", and a value outside 1 to 8 unlocks nothing.
			for(int i=1;i<=8;i++)
			{
				if(PlayerPrefs.GetInt("LoadedLevel")==i)
				{
					PlayerPrefs.SetString("UnlockedLevel"+(i+1).ToString() , "TRUE");
				}
			}
			bgBars.SetActive(false);
			paused = true;
		}
	}

	void OnGUI()
	{

		if(paused){
			if(MissionComplete){
				// OnGUI runs several times a frame, so these flag checks and the print calls
				// repeat until a button handler clears paused.
				gameplay_manager.level_clear_bool = true;

				// Level 8 offers no next button.
				if(PlayerPrefs.GetInt("LoadedLevel")!=8){
					if(PlayerPrefs.GetInt ("next_button") == 1){
						MissionComplete = false;
						next();
					}
				}
				if(PlayerPrefs.GetInt ("restart_button") == 1){
					MissionComplete = false;
					Restart();
				}
				if(PlayerPrefs.GetInt ("menu_button") == 1){
					MissionComplete = false;
					Menu();
				}
			}
				
			else if(Gameover){
				gameplay_manager.gameover_bool = true;


				if(PlayerPrefs.GetInt ("restart_button") == 1){
					Gameover = false;
					Restart();
				}
					
				if(PlayerPrefs.GetInt ("menu_button") == 1){
					Gameover = false;
					Menu();
				}
			}
			else{
				gameplay_manager.pause_bool = true;
				
				print ("pause");
				
				if(PlayerPrefs.GetInt ("resume_button") == 1){
					
					print ("unpause");
					Time.timeScale = 1;
					unpause();
				}
				if(PlayerPrefs.GetInt ("restart_button") == 1){
					gameplay_manager.pause_bool = false;
					Time.timeScale = 1;
					Restart();
				}
				
				if(PlayerPrefs.GetInt ("menu_button") == 1){
					gameplay_manager.pause_bool = false;
					Time.timeScale = 1;
					Menu();
				}
			}	
		}
		else{
			
			// The pause icon is drawn only while nothing is paused.
			GUI.DrawTexture(pauseRect, pauseT);
		}
	}
	
}
