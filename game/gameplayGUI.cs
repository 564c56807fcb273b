/*
 * Runs the in-game overlay for a level scene. Start resets shared static flags and PlayerPrefs
 * keys, Update adds up play time and catches Escape, and OnGUI draws the end-of-level, game-over
 * and pause screens with their buttons. State passes to other scripts through static fields on
 * FireButton and on this class, and through PlayerPrefs keys. When the Enemies object has no
 * CapsuleCollider left beneath it and FireButton.levelbool is set, the level's stats are saved
 * once and the level is marked cleared. Scenes 3 to 6 then show a nine-second loading screen and
 * load the next scene index, and scene 7 shows a completion panel.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gameplayGUI : MonoBehaviour
{	
	/// <summary>
	/// Screen width and height in pixels, captured in Start; GUI rects are fractions of these.
	/// </summary>
	private	float	SW;
	private	float	SH;	

	public GUISkin myskin;

	/// <summary>
	/// Set by Update while Escape is held, and cleared only by the Resume button, so the pause
	/// panel stays up between the two.
	/// </summary>
	private bool escape;
	private bool level2;
	private bool gamecomplete;
	private bool levelcomplete;

	private int adcount;
	private int pauseadcount;
	private int gameoveradcount;
	private int nextleveladcount;

	public GameObject AnimationCamera;
	
	public GameObject FireButtongameobject;
	public GameObject soldiertargethud;
	public GameObject startapache;
	
	public GameObject Player;
	public GameObject Soldier;
	
	/// <summary>
	/// Filled by LoadResources from the Resources folder; each stays null if its asset is not found
	/// there.
	/// </summary>
	private	Texture	CompleteTexture;
	private	Texture	PauseTexture;
	private	Texture	GameOverTexture;
	public	GameObject	Enemies;	
	private	Texture	LoadingTexture;
	private	Texture Loader;
	private Texture	box;
	/// <summary>
	/// Progress-bar step count, raised every tenth frame on a loading screen; the bar is Counter*50
	/// pixels wide.
	/// </summary>
	private	int	Counter;
	[System.NonSerialized]
	static	int	rotationAngle;
	[System.NonSerialized]
	static	int	rotationAngle2;
	private	bool	boxbool1;
	private	bool	boxbool2;
	/// <summary>
	/// Seconds spent on a loading screen, added only on Repaint events so each frame counts once;
	/// at 9 the next scene loads.
	/// </summary>
	private	float	time;

	public	bool	skipbool;
	public	GameObject	helisound;
	
	[System.NonSerialized]
	public	static	bool	gameplaygui = true;
	
	public	bool	JoyStickBool;
	
	/// <summary>
	/// One-shot guards so the GameOver, LevelClear and Pause keys are set to 1 once; pausebool1 is
	/// re-armed when play resumes.
	/// </summary>
	public	bool	gameoverbool;
	public	bool	levelclearbool;
	public	bool	pausebool1;
	
	[System.NonSerialized]
	public static	bool	restart_bool;		
	
	private	 bool	Death_Bool;
	[System.NonSerialized]
	public	static	float	timer_game;	
	/// <summary>
	/// Guards the stats write. Level clear, death and Quit all share it, so only the first of them
	/// per scene load adds to the running totals.
	/// </summary>
	private bool once;
	
	public PlayerRelativeControl Player_relative;
	
	public virtual	void	  Start()
	{
			// Screen size is read once, here and not in a constructor, where Unity forbids it;
			// every GUI rect in this class scales from SW and SH.
			SW = Screen.width;
			SH = Screen.height;

			// Invoke cannot run before Start returns, so DeactivateCameraAnimation's
			// SetActive(true) and JoyStickBool = true win over the false values set below.
			Invoke("DeactivateCameraAnimation", 0);
			
			once = true;
			// Update only accepts Escape while this key is "FALSE".
			PlayerPrefs.SetString("GAMEOVER","FALSE");
			Player_relative.enabled = true;
			Death_Bool = true;
			timer_game = 0;
		
		FireButton.Pause = false;
		
		gameoverbool = true;
		levelclearbool = true;
		pausebool1 = true;
		
		helisound.SetActive(false);
		JoyStickBool = false;
		helisound.SetActive(false);
		PlayerPrefs.SetString("PausePressed","False");
		PlayerPrefs.SetString("GAMECOMPLETE","FALSE");
		skipbool = false;
	
		Soldier.SetActive(false);
		startapache.SetActive(false);
		
		soldiertargethud.SetActive(false);
		
		FireButtongameobject.SetActive(false);
		if (Application.loadedLevel == 2)
		{
		}
		
		// Any value other than exactly "True", including a key that was never set, mutes all
		// audio.
		if(PlayerPrefs.GetString("SoundOn")=="True")
			AudioListener.volume = 1;
		else
			AudioListener.volume = 0;
		
		time = 0;
		// OnGUI shows game over once this falls to 0 or below, and Update stops the timer then.
		FireButton.MAX_HEALTH = 1000;	
		// timeScale outlasts a scene load, so a Restart from the pause panel, where it is 0, needs
		// this reset.
		Time.timeScale = 1;
		rotationAngle = 0;
		rotationAngle2 = 0;
        boxbool1 = false;
		boxbool2 = false;
		
		LoadResources();
		
		adcount = 1;
		pauseadcount = 1;
		gameoveradcount = 1;
		nextleveladcount = 1;
		
		// These flags go to 1 the first time the matching panel shows.
		PlayerPrefs.SetInt("Pause",0);
		PlayerPrefs.SetInt("GameOver",0);
		PlayerPrefs.SetInt("LevelClear",0);
		
		levelcomplete = false;
		gamecomplete = false;
		
		// 1 while play is running, and 0 while the pause or game-over panel is up.
		PlayerPrefs.SetInt("GamePlayGuiFlag",1);
		
		escape = false;
		gameplaygui = true;
	}
	
	public virtual void Update()
	{
		// Time.deltaTime is scaled, so while timeScale is 0 the timer stops even without these
		// checks.
		if(FireButton.MAX_HEALTH>0 && escape==false && FireButton.Pause==false)
			timer_game = Time.deltaTime + timer_game ;
		
		// Escape is ignored once any end state is reached, so the pause panel cannot open over the
		// game-over or level-clear screens.
		if(FireButton.gameover==false && FireButton.levelbool==false && FireButton.Objective_Bool==false && PlayerPrefs.GetString("GAMEOVER")=="FALSE" )
		{
			if(Input.GetKey(KeyCode.Escape))
				escape = true;
		}
	}
	
	public virtual void OnGUI()
	{
		
		// OnGUI runs more than once per frame (Layout and Repaint events), so each branch below
		// runs several times per frame. In scene 2 a clear only saves stats and sets
		// Level1Cleared; nothing here shows a loading screen or loads a scene.
		if(Application.loadedLevel == 2 && Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length==0 && FireButton.levelbool==true)
		{

			if(once)
            {
                // Example: killed 4 with Total_Killed 10 stores Killed = 4 and Total_Killed = 14;
                // bullets and Total_Timer add up the same way.
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			
			
			restart_bool = true;
			
			PlayerPrefs.SetString("Level1Cleared","True");
		}
		// Scene 3 cleared: save stats, set the LevelClear key once, then show the loading screen
		// until time reaches 9 and load scene 4.
		if(Application.loadedLevel == 3 && Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length==0 && FireButton.levelbool==true)
		{

			if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			restart_bool = true;
			
			if(levelclearbool)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				levelclearbool=false;
				Debug.Log("the level clear ad is here");
			}
			
			PlayerPrefs.SetString("Level2Cleared","True");
			boxbool1 = true;
			// Counting only on Repaint makes time advance by one deltaTime per frame instead of
			// once per GUI event.
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			FireButtongameobject.SetActive(false);
			
			GUI.DrawTexture(new Rect(SW*0,SH*0,SW,SH),LoadingTexture);
			// At 60 fps this fires about six times a second, so the bar grows by about 300 pixels
			// a second.
			if(Time.frameCount%10==0 && Event.current.type==EventType.Repaint)
			Counter++;
			// Drawn along the bottom 2.5% of the screen, from the left edge.
			GUI.DrawTexture(new Rect(SW*0,SH*0.975f,SW*0+Counter*50,SH*0.025f),Loader);
			
			
			// LoadLevel runs on each call while time is at or past 9, until the new scene replaces
			// this one.
			if(time >=9)
			{
				Application.LoadLevel(4);
			}
			
		}
		// Same sequence as scene 3: Level3Cleared, then scene 5 loads.
		if(Application.loadedLevel == 4 && Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length==0 && FireButton.levelbool==true)
		{

			if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			restart_bool = true;
			
			if(levelclearbool)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				levelclearbool=false;
				Debug.Log("the level clear ad is here");
			}
			
			PlayerPrefs.SetString("Level3Cleared","True");
			boxbool1 = true;
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			FireButtongameobject.SetActive(false);
			
			GUI.DrawTexture(new Rect(SW*0,SH*0,SW,SH),LoadingTexture);
			if(Time.frameCount%10==0 && Event.current.type==EventType.Repaint)
			Counter++;
			GUI.DrawTexture(new Rect(SW*0,SH*0.975f,SW*0+Counter*50,SH*0.025f),Loader);
			
			
			if(time >=9)
			{
				Application.LoadLevel(5);
			}
			
		}
		
		// Same sequence: Level4Cleared, then scene 6 loads.
		if(Application.loadedLevel == 5 && Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length==0 && FireButton.levelbool==true)
		{

			if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			restart_bool = true;
			
			if(levelclearbool)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				levelclearbool=false;
				Debug.Log("the level clear ad is here");
			}
			
			PlayerPrefs.SetString("Level4Cleared","True");
			boxbool1 = true;
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			FireButtongameobject.SetActive(false);
			
			GUI.DrawTexture(new Rect(SW*0,SH*0,SW,SH),LoadingTexture);
			if(Time.frameCount%10==0 && Event.current.type==EventType.Repaint)
			Counter++;
			GUI.DrawTexture(new Rect(SW*0,SH*0.975f,SW*0+Counter*50,SH*0.025f),Loader);
			
			
			if(time >=9)
			{
				Application.LoadLevel(6);
			}
		}
		
		// Same sequence: Level5Cleared, then scene 7 loads.
		if(Application.loadedLevel == 6 && Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length==0 && FireButton.levelbool==true)
		{

			if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			restart_bool = true;
			
			if(levelclearbool)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				levelclearbool=false;
				Debug.Log("the level clear ad is here");
			}
			
			PlayerPrefs.SetString("Level5Cleared","True");
			boxbool1 = true;
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			FireButtongameobject.SetActive(false);
			
			GUI.DrawTexture(new Rect(SW*0,SH*0,SW,SH),LoadingTexture);
			if(Time.frameCount%10==0 && Event.current.type==EventType.Repaint)
			Counter++;
			GUI.DrawTexture(new Rect(SW*0,SH*0.975f,SW*0+Counter*50,SH*0.025f),Loader);
			
			
			if(time >=9)
			{
				Application.LoadLevel(7);
			}
		}


		// Final scene: sets GAMECOMPLETE and shows the completion panel, with no loading screen or
		// automatic scene change.
		if(Application.loadedLevel == 7 && Enemies.GetComponentsInChildren(typeof(CapsuleCollider)).Length==0 && FireButton.levelbool==true)
		{
			if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			restart_bool = true;
			
			PlayerPrefs.SetString("GAMECOMPLETE","TRUE");
			
			if(levelclearbool)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				levelclearbool=false;
				Debug.Log("the level clear ad is here");
			}
			
			helisound.SetActive(true);
			FireButton.pausebool = false;
			PlayerPrefs.SetString("Level6Cleared","True");
			GUI.DrawTexture(new Rect(SW*0.24f,SH*0.225f,SW*0.525f,SH*0.66f),CompleteTexture);
			
			// Style 19 reloads scene 7, which is this scene, and style 18 loads scene 1; the same
			// styles do the same on the other panels.
			if (GUI.Button (new Rect(SW*0.37f,SH*0.45f,SW*0.25f,SH*0.07f),"" ,myskin.customStyles[19])) 
			{
				PlayerPrefs.Save();
				Application.LoadLevel(7);
			}
			if (GUI.Button (new Rect(SW*0.37f,SH*0.535f,SW*0.25f,SH*0.07f),"",myskin.customStyles[18])) 
			{
				Application.LoadLevel(1);
			}

		}

		// Set by the loading-screen branches and Level2Loading; it draws a spinning box icon near
		// the top-right corner.
		if(boxbool1==true)
        {
            GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));

            rotationAngle += 5;

			Matrix4x4 tMatrix=GUI.matrix;
			// The pivot's y also uses Screen.width, so the icon centres at (0.85 SW, 0.05 SW), and
			// the 0.02 SW square below is centred on that pivot so it spins in place.
			GUIUtility.RotateAroundPivot(rotationAngle, new Vector2(Screen.width * 0.85f, Screen.width * 0.05f));
		    GUI.DrawTexture(new Rect(SW * 0.85f - SW * 0.01f, SW * 0.05f - SW * 0.01f, SW * 0.02f, SW * 0.02f), box);
			// Restoring the saved matrix keeps the rotation from applying to any later GUI
			// drawing.
			GUI.matrix=tMatrix;
			GUI.EndGroup();
	
			// Once set, this stays true, so a second icon draws from then on.
			boxbool2=true;
		}
		
		// Second icon on the same spot, turning the other way at twice the step.
		if(boxbool2==true)
		{
			 GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));

            rotationAngle2 += 10;
			Matrix4x4 tMatrix=GUI.matrix;
            GUIUtility.RotateAroundPivot(-rotationAngle2, new Vector2(Screen.width * 0.85f, Screen.width * 0.05f));
		    GUI.DrawTexture(new Rect(SW * 0.85f - SW * 0.01f, SW * 0.05f - SW * 0.01f, SW * 0.02f, SW * 0.02f), box);
			GUI.matrix=tMatrix;
			
			
			GUI.EndGroup();
		}
		
		// Checked on every call, even after a level-clear branch has drawn, so death and clear
		// screens can overlap.
		if(FireButton.MAX_HEALTH<=0)
		{	
			// Disabling the PlayerPrefs-independent control script stops player input while the
			// panel shows.
			Player_relative.enabled = false;
			
			if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                PlayerPrefs.Save();
				once = false;
            }
			
			if(gameoverbool)
			{
				PlayerPrefs.SetInt("GameOver",1);
				gameoverbool=false;
				Debug.Log("the gameover ad is here");
			}
			
			FireButton.pausebool = false;
			GUI.DrawTexture(new Rect(SW*0.24f,SH*0.225f,SW*0.525f,SH*0.66f),GameOverTexture);
			// Set again on every call, so audio stays muted for as long as the game-over panel
			// shows.
			AudioListener.volume = 0;
			gameplaygui = false;
			
			PlayerPrefs.SetInt("GamePlayGuiFlag",0);
			
			// Style 18 loads scene 1, and style 19 reloads the current scene index.
			if (GUI.Button (new Rect(SW*0.37f,SH*0.45f,SW*0.25f,SH*0.07f),"",myskin.customStyles[18])) 
    		{
   		    	Application.LoadLevel(1);
 	    		
    		}
			
			if (GUI.Button (new Rect(SW*0.37f,SH*0.535f,SW*0.25f,SH*0.07f),"",myskin.customStyles[19])) 
    		{
   		  		Application.LoadLevel(Application.loadedLevel);
    		}
			
		}
		
		// Either source opens the panel, so Resume must clear both or it reopens on the next call.
		if(escape == true || FireButton.Pause==true)
		{
			
			PlayerPrefs.SetString("PausePressed","True");
			
			if(pausebool1)
			{
				PlayerPrefs.SetInt("Pause",1);
				pausebool1 = false;
				Debug.Log("the pause ad is here");
			}
			// Freezes deltaTime-based movement, timer_game and the loading-screen time.
			Time.timeScale = 0;
			
			AudioListener.volume = 0;
			gameplaygui = false;
			
			
			PlayerPrefs.SetInt("GamePlayGuiFlag",0);
			
			GUI.DrawTexture(new Rect(SW*0.24f,SH*0.225f,SW*0.525f,SH*0.66f),PauseTexture);
			
			
			// Resume restores audio from the sound preference, clears both pause sources, sets the
			// HUD flag and restores timeScale.
			if (GUI.Button (new Rect(SW*0.37f,SH*0.45f,SW*0.25f,SH*0.07f),"",myskin.customStyles[17])) 
    		{
				FireButton.pausebool = true;
				pausebool1 = true;
				PlayerPrefs.SetString("PausePressed","False");
                if(PlayerPrefs.GetString("SoundOn")=="True")
			    {
			        AudioListener.volume = 1;
		        }
		       else
			       AudioListener.volume = 0;
 		      
  	            FireButton.Pause = false;		
   		        escape = false;
 		        gameplaygui = true;
		    	
				if(JoyStickBool==true)
				{

				}
				
				PlayerPrefs.SetInt("GamePlayGuiFlag",1);
				
				Time.timeScale = 1;
				
    		}
			
			// Quit to menu saves stats if this scene has not saved them yet, then loads scene 1.
			if (GUI.Button (new Rect(SW*0.37f,SH*0.535f,SW*0.25f,SH*0.07f),"",myskin.customStyles[18])) 
    		{
				
				if(once)
            {
                PlayerPrefs.SetInt("Killed", FireButton.killed);
                PlayerPrefs.SetInt("Total_Killed", PlayerPrefs.GetInt("Total_Killed") + PlayerPrefs.GetInt("Killed"));
                PlayerPrefs.SetInt("Bullets_Counter", FireButton.Bullets_Counter);
                PlayerPrefs.SetInt("Total_Bullets_Counter", PlayerPrefs.GetInt("Total_Bullets_Counter") + PlayerPrefs.GetInt("Bullets_Counter"));
                PlayerPrefs.SetFloat("Timer_Game", timer_game);

                PlayerPrefs.SetFloat("Total_Timer", PlayerPrefs.GetFloat("Total_Timer") + PlayerPrefs.GetFloat("Timer_Game"));

                // Only this path updates Max_Time, and only when once is still true. Example:
                // Timer_Game 95.2 with Max_Time 80 stores Max_Time = 95.2.
                if( PlayerPrefs.GetFloat("Timer_Game") > PlayerPrefs.GetFloat("Max_Time") )
                {
                    print("current time is greater than the previous");
                    PlayerPrefs.SetFloat("Max_Time", PlayerPrefs.GetFloat("Timer_Game"));
                }

                PlayerPrefs.Save();
				once = false;
            }
			
   		    		Application.LoadLevel(1);
 	    		
    		}
			
			// Restart sets restart_bool and reloads the current scene index; the new instance's
			// Start then sets timeScale back to 1.
			if (GUI.Button (new Rect(SW*0.37f,SH*0.62f,SW*0.25f,SH*0.07f),"",myskin.customStyles[19])) {
				restart_bool = true;
				Application.LoadLevel(Application.loadedLevel);
				
				
		}		
		
		
		
		}
		

		
	}
	
	/// <summary>
	/// Uses Event.current and GUI drawing, so it must be called from OnGUI. It matches the
	/// loading-screen branches, but with a taller, higher bar, and loads scene 4.
	/// </summary>
	public virtual void Level2Loading()
	{
		 boxbool1 = true;
		 if(Event.current.type==EventType.Repaint)
		 	time+=Time.deltaTime;
		 FireButtongameobject.SetActive(false);
		
		 GUI.DrawTexture(new Rect(SW*0,SH*0,SW,SH),LoadingTexture);
		 if(Time.frameCount%10==0 && Event.current.type==EventType.Repaint)
		 Counter++;
		 GUI.DrawTexture(new Rect(SW*0,SH*0.9f,SW*0+Counter*50,SH*0.05f),Loader);
		
		
		 if(time >=9)
			{
				Application.LoadLevel(4);
			}
	}
		
	/// <summary>
	/// Only sets gamecomplete, which Start resets to false.
	/// </summary>
	public virtual void GameComplete()
	{
		gamecomplete = true;
	}
	
	public virtual void LevelComplete()
	{
		levelcomplete = true;
	}
	
	/// <summary>
	/// Ends the intro camera shot: enables the player and fire button, sets JoyStickBool, and in
	/// scene 2 keeps startapache hidden.
	/// </summary>
	public virtual void DeactivateCameraAnimation()
	{
		JoyStickBool = true;
		Player.SetActive(true);		
		if(Application.loadedLevel == 2)
			startapache.SetActive(false);
		AnimationCamera.SetActive(false);
		FireButtongameobject.SetActive(true);
	}
	
	public virtual void ActivateApache()
	{
	}

	
	/// <summary>
	/// Called from Start before any panel can draw. LoadingTexture fills the screen and Loader is
	/// the progress bar.
	/// </summary>
	public virtual void LoadResources()
	{	
		
		CompleteTexture = Resources.Load("success",typeof(Texture)) as Texture;
		PauseTexture = Resources.Load("pause",typeof(Texture)) as Texture;
		GameOverTexture = Resources.Load("gameover",typeof(Texture)) as Texture;
		LoadingTexture = Resources.Load("loader",typeof(Texture)) as Texture;
		Loader = Resources.Load("loader_background",typeof(Texture)) as Texture;
		box = Resources.Load("box",typeof(Texture)) as Texture;
	}
	
	/// <summary>
	/// Shows the handheld large busy indicator and then yields a zero-second wait; it runs only
	/// when started with StartCoroutine.
	/// </summary>
	public virtual IEnumerator Load()
	{
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		
		yield return new WaitForSeconds(0);
	}
}
