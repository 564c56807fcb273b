/*
 * Drives one gameplay scene from start to finish using shared static flags and PlayerPrefs keys.
 * Start reads the "loadlevel" preference to pick which level object to activate and which intro
 * panel to show, and it also loads every texture and freezes time. Update counts the countdown
 * down and raises game over when it reaches zero. OnGUI draws the active panels in a fixed order:
 * controls, mission objective, pause, level clear, game over, then the timer and the loading
 * overlay. Button clicks and key presses change the same flags, reset time scale and start async
 * scene loads, and the loading overlay then tracks those loads.
 */
using UnityEngine;

/// <summary>
/// Holds all per-scene gameplay UI state; the public prefab and style fields must be assigned in
/// the inspector before Start runs, since Start dereferences them without checks.
/// </summary>
public class gameplay_manager : MonoBehaviour {
	public GameObject level1_prefab;
	public GameObject level2_prefab;
	public GameObject level3_prefab;
	public GameObject level4_prefab;
	public GameObject level5_prefab;
	public GameObject level6_prefab;
	public GameObject level7_prefab;
	public GameObject level8_prefab;
	public GameObject level9_prefab;
	public GameObject level10_prefab;
	public GameObject level11_prefab;
	public GameObject level12_prefab;
	public GameObject level13_prefab;
	public GameObject level14_prefab;
	public GameObject level15_prefab;

	/// <summary>
	/// These three are static, so other scripts can set them and they survive scene loads; Start
	/// clears them again whenever a new instance starts.
	/// </summary>
	public static bool pause_bool;
	public static bool gameover_bool;
	public static bool level_clear_bool;

	/// <summary>
	/// Loaded from Resources in Start; main_bg fills the screen and bg_color is the right-hand
	/// panel behind the objective image on the pause, clear and game over screens.
	/// </summary>
	Texture main_bg;
	Texture bg_color;
	public GUISkin gameplay_skin;
	/// <summary>
	/// One-shot guards: each makes sure the matching PlayerPrefs flag and log line are written once
	/// per scene instance, even though OnGUI runs many times while a menu is open.
	/// </summary>
	bool  level_clear_ads;
	bool  gameover_ads;
	bool  pause_ads;

	string levelTime;
	private int mins = 0;
	private int secs = 0;
	private int frac = 0;
	/// <summary>
	/// Seconds left in the level; Start sets 600 (10:00), or 300 (05:00) for level 12, and Update
	/// formats it into levelTime.
	/// </summary>
	public float  GoalTimer;
	public GUIStyle timerStyle;

	public GUIStyle objective_style;

	public GUIStyle control_style;
	Texture semi_transparent;
	Texture Bullets_texture;

	/// <summary>
	/// Static like control_bool, so Start only ever sets it to true for the chosen level; it is set
	/// back to false when the player dismisses the objective panel.
	/// </summary>
	public static bool  mission_objective;
	/// <summary>
	/// Stops the "next" handler from running twice, because Input.GetKey stays true across several
	/// OnGUI calls and frames while the key is held.
	/// </summary>
	bool  check_once_bool;

	Texture  control_text;
	Texture  line_text;
	/// <summary>
	/// True while the full-screen controls help is shown; dismissing it hands over directly to the
	/// mission objective panel.
	/// </summary>
	public static bool control_bool;

	private AsyncOperation loading_time; 

	Texture   black_bg;
	/// <summary>
	/// Set by every restart, next and main-menu action so OnGUI draws the loading overlay; it only
	/// appears once asyn is non-null.
	/// </summary>
	bool   loading_bool;
	/// <summary>
	/// The most recent LoadLevelAsync operation; its progress value drives the loading bar and
	/// percentage.
	/// </summary>
	AsyncOperation asyn;

	public GUIStyle loading_style;
	/// <summary>
	/// Percentage shown under the loading bar, recomputed from asyn.progress on each OnGUI call.
	/// </summary>
	float loading_cent;
	public Texture loading;
	public Texture loading_bg;
	public Texture loading_bar;

	/// <summary>
	/// Objective images, one per level, loaded in Start as "obj1" to "obj15"; the level clear
	/// screen shows the next level's image instead of the current one.
	/// </summary>
	Texture obj_1;
	Texture obj_2;
	Texture obj_3;
	Texture obj_4;
	Texture obj_5;
	Texture obj_6;
	Texture obj_7;
	Texture obj_8;
	Texture obj_9;
	Texture obj_10;
	Texture obj_11;
	Texture obj_12;
	Texture obj_13;
	Texture obj_14;
	Texture obj_15;

	/// <summary>
	/// Shown on the level clear screen after level 15, in place of a next objective image.
	/// </summary>
	Texture obj_comp;
	// Use this for initialization
	void Start () {
		// Default countdown of 600 seconds; the level 12 branch below lowers it before any time
		// passes.
		GoalTimer = 600;

		loading_cent = 0f;
		// Font sizes scale with screen width using integer arithmetic; for a width of 1280 this
		// gives 1280*75/1000 = 96.
		loading_style.fontSize = Screen.width*75/1000;
		loading_bool  =false;

		check_once_bool = false;

		// Each branch activates only that level's object and logs a screen name when the analytics
		// instance exists. Levels 1, 6, 7 and 12 open with the controls help, and the rest open
		// straight on the mission objective. A value outside 1 to 15 activates nothing and shows
		// no intro panel.
		if(PlayerPrefs.GetInt("loadlevel")==1)
		{
			control_bool =  true;
			Time.timeScale = 0;

			level1_prefab.SetActive(true);
			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 1");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==2)
		{
			level2_prefab.SetActive(true);
			mission_objective = true;

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 2");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==3)
		{
			level3_prefab.SetActive(true);
			mission_objective = true;

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 3");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==4)
		{
			// Levels 4 and 9 each switch the other's object off, so the other level's object is
			// never left active along with this one.
			level4_prefab.SetActive(true);
			level9_prefab.SetActive(false);
			mission_objective = true;

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 4");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==5)
		{
			mission_objective = true;
			level5_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 5");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==6)
		{
			control_bool =  true;
			level6_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 6");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==7)
		{
			control_bool = true;
			level7_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 7");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==8)
		{
			mission_objective = true;
			level8_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 8");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==9)
		{
			// Mirror of the level 4 branch: turns level 9 on and level 4 off.
			level9_prefab.SetActive(true);
			level4_prefab.SetActive(false);
			mission_objective = true;

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 9");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==10)
		{
			mission_objective = true;
			level10_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 10");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==11)
		{
			mission_objective = true;
			level11_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 11");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==12)
		{
			// Level 12 gets half the usual time, 300 seconds, which shows as 05:00.
			GoalTimer = 300;
			control_bool = true;
			Time.timeScale = 0;
			level12_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 12");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==13)
		{
			mission_objective = true;
			level13_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 13");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==14)
		{
			mission_objective = true;
			level14_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 14");
			}
		}
		else if(PlayerPrefs.GetInt("loadlevel")==15)
		{
			mission_objective = true;
			level15_prefab.SetActive(true);

			if(GoogleAnalyticsV3.instance)
			{
				GoogleAnalyticsV3.instance.LogScreen("Level 15");
			}
		}

		print(" load level == "+PlayerPrefs.GetInt("loadlevel"));

		// Resets the button flags in PlayerPrefs for the new scene; the pause, clear and game over
		// menus later set them to 1 before changing scene.
		PlayerPrefs.SetInt("pause_button",0);
		PlayerPrefs.SetInt("resume_button",1);
		PlayerPrefs.SetInt("next_button",0);
		PlayerPrefs.SetInt("menu_button",0);
		PlayerPrefs.SetInt("restart_button",0);
		PlayerPrefs.SetInt("restart_button1",0);

		// Resource names must match files under a Resources folder; a missing file makes
		// Resources.Load return null, and the "as Texture2D" cast leaves the field null.
		main_bg = Resources.Load("BG",typeof(Texture2D)) as Texture2D;
		bg_color = Resources.Load("objective",typeof(Texture2D)) as Texture2D;
		semi_transparent = Resources.Load("semi transparent",typeof(Texture2D)) as Texture2D;
		Bullets_texture = Resources.Load("bullet",typeof(Texture2D)) as Texture2D;
		control_text = Resources.Load("control display",typeof(Texture2D)) as Texture2D;

		line_text = Resources.Load("line",typeof(Texture2D)) as Texture2D;

		black_bg = Resources.Load("Black",typeof(Texture2D)) as Texture2D;

		//Load TimeStyle Font
		timerStyle.fontSize = Screen.width*25/600;
		// With a width of 1280: timer font 1280*25/600 = 53 (integer division drops .33),
		// objective 32, controls 51.
		objective_style.fontSize = Screen.width*20/800;
		control_style.fontSize = Screen.width*20/500;

		// Clears the shared menu flags, because static values left over from the previous scene
		// would otherwise reopen a menu at once.
		pause_bool = false;
		gameover_bool = false;
		level_clear_bool = false;
		level_clear_ads= false;
		gameover_ads =false;
		pause_ads =false;
		// Time stays frozen from the start; it only resumes when the objective panel is dismissed,
		// which sets timeScale back to 1.
		Time.timeScale = 0;

		obj_1 = Resources.Load("obj1",typeof(Texture2D)) as Texture2D;
		obj_2 = Resources.Load("obj2",typeof(Texture2D)) as Texture2D;
		obj_3 = Resources.Load("obj3",typeof(Texture2D)) as Texture2D;
		obj_4 = Resources.Load("obj4",typeof(Texture2D)) as Texture2D;
		obj_5 = Resources.Load("obj5",typeof(Texture2D)) as Texture2D;
		obj_6 = Resources.Load("obj6",typeof(Texture2D)) as Texture2D;
		obj_7 = Resources.Load("obj7",typeof(Texture2D)) as Texture2D;
		obj_8 = Resources.Load("obj8",typeof(Texture2D)) as Texture2D;
		obj_9 = Resources.Load("obj9",typeof(Texture2D)) as Texture2D;
		obj_10 = Resources.Load("obj10",typeof(Texture2D)) as Texture2D;
		obj_11 = Resources.Load("obj11",typeof(Texture2D)) as Texture2D;
		obj_12 = Resources.Load("obj12",typeof(Texture2D)) as Texture2D;
		obj_13 = Resources.Load("obj13",typeof(Texture2D)) as Texture2D;
		obj_14 = Resources.Load("obj14",typeof(Texture2D)) as Texture2D;
		obj_15 = Resources.Load("obj15",typeof(Texture2D)) as Texture2D;
		obj_comp = Resources.Load("obj comp",typeof(Texture2D)) as Texture2D;

	}
	
	// Update is called once per frame
	void Update () {
		// While time is frozen Time.deltaTime is zero, so the countdown does not move during the
		// intro panels or the menus; it stops for good once the level is cleared.
		if(!level_clear_bool)
			GoalTimer-=Time.deltaTime;

		// Splits seconds into whole minutes and seconds; 125.7 gives mins 2 and secs 5, shown as
		// "02:05". The casts truncate toward zero, so a small negative remainder such as -0.3
		// still shows "00:00".
		mins = (int) (GoalTimer / 60f);
		secs = (int) (GoalTimer % 60f);
		levelTime = string.Format ("{0:00}:{1:00}", mins, secs);		
		
		// Fires at most once: the gameover_bool check stops this from running again on later
		// frames, and a cleared level can't time out.
		if(GoalTimer<=0 &&!level_clear_bool && !gameover_bool) {
			Time.timeScale = 0;
			gameover_bool = true;
		}
	}
	
	void OnGUI()
	{
		// Controls help screen: a full-screen image split down the middle by a thin line, with a
		// hint label on each half.
		if(control_bool)
		{
			// Strips 0.497 to 0.507 of the width, which centres the divider line on the screen.
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0	,Screen.width*(1),Screen.height*(1)),control_text);

			GUI.DrawTexture(new Rect(Screen.width*0.497f,Screen.height*0	,Screen.width*(0.01f),Screen.height*(1)),line_text);
			GUI.Label(new Rect(Screen.width*0.05f,Screen.height*0.38f,Screen.width*0.5f,Screen.height*0.5f),"Use left Hand  \n  for movement",control_style);

			GUI.Label(new Rect(Screen.width*0.65f,Screen.height*0.38f,Screen.width*0.5f,Screen.height*0.5f),"Use right Hand  \n for rotation",control_style);


			// Dismissing by the button or by holding R switches straight to the mission objective
			// panel, which then keeps time frozen.
			if(GUI.Button(new Rect(Screen.width*0.448f,Screen.height*0.435f, Screen.width*(0.11f),Screen.height*(0.11f)),string.Empty,gameplay_skin.customStyles[8]) || (Input.GetKey(KeyCode.R) && control_bool)) {
				mission_objective= true;
				control_bool = false;
			}

		}

		// G and C set game over or level clear directly from the keyboard, bypassing the timer and
		// the gameplay.
		if(Input.GetKey(KeyCode.G)){
			gameover_bool	=	true;
		}
		if(Input.GetKey(KeyCode.C)){
			level_clear_bool	=	true;
		}

		// Re-freezes time on every OnGUI call while the panel is open, so nothing can resume time
		// behind it.
		if(mission_objective)
		{
			Time.timeScale = 0;
			GUI.DrawTexture(new Rect(Screen.width*0.13f,Screen.height*0.15f, Screen.width*(0.73f),Screen.height*(0.6f)),semi_transparent);

			GUI.Label(new Rect(Screen.width*0.35f,Screen.height*0.15f, Screen.width*(0.5f),Screen.height*(0.5f)),"Mission Objective",control_style);

			// Picks the objective image for the current level; levels 3, 6, 8, 11 and 14 use a
			// shorter box with a different top offset, matching their image proportions.
			if(PlayerPrefs.GetInt("loadlevel")==1)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_1);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==2)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_2);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==3)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.2f),obj_3);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==4)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_4);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==5)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_5);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==6)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_6);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==7)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_7);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==8)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_8);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==9)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_9);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==10)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_10);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==11)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_11);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==12)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_12);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==13)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_13);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==14)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_14);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==15)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.400f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_15);
			}
			

			// Closing by the button or the M key is the only path in this method that restarts
			// time after the intro.
			if(GUI.Button(new Rect(Screen.width*0.448f,Screen.height*0.735f, Screen.width*(0.11f),Screen.height*(0.11f)),string.Empty,gameplay_skin.customStyles[8]) || (Input.GetKey(KeyCode.M) && mission_objective)) {
				Time.timeScale = 1;
				mission_objective= false;
			}

		}



		//============== pause menu start ========================
		if(pause_bool) {
			// While paused the resume flag is 0, and each exit from the pause menu sets it back to
			// 1.
			PlayerPrefs.SetInt("resume_button",0);
			if(!pause_ads)
			{
				PlayerPrefs.SetInt("Pause",1);

				print("Pause ads");
				pause_ads =true;
			}
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0	,Screen.width*(1),Screen.height*(1)),main_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height	*(0),Screen.width*(0.3f),Screen.height*(0.84f)),bg_color);

			// Draws a styled side element as a button; its click block is empty, so pressing it
			// changes nothing.
			if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.38f, Screen.width*(0.04f),Screen.height*(0.3f)),string.Empty,gameplay_skin.customStyles[1])) {
			}

			// Resume, by the button or by holding R, clears the pause and restarts time without
			// reloading anything.
			if(GUI.Button(new Rect(Screen.width*0.14f,Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[5]) || Input.GetKey(KeyCode.R)) {
				PlayerPrefs.SetInt("restart_button1",0);
				PlayerPrefs.SetInt("resume_button",1);
				pause_bool = false;
				Time.timeScale = 1;
				print("resume");			
			}

			// Restart reloads the current scene index asynchronously and shows the loading
			// overlay; time is unfrozen first so the load and the overlay can advance.
			if(GUI.Button(new Rect(Screen.width*0.60f,Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[6]) || Input.GetKey(KeyCode.L)) {
				PlayerPrefs.SetInt("restart_button",1);
				PlayerPrefs.SetInt("resume_button",1);
				PlayerPrefs.SetInt("restart_button1",1);
				pause_bool = false;
				Time.timeScale = 1;


				print("restart");
				loading_bool =true;
				asyn	=	Application.LoadLevelAsync(Application.loadedLevel);
			}

			// The main menu action loads scene index 1. M is also the key that closes the
			// objective panel, so holding M through both can act on both.
			if(GUI.Button(new Rect(Screen.width*0.37f,Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[4]) ||Input.GetKey(KeyCode.M)) {
				print("mainmenu");
				PlayerPrefs.SetInt("resume_button",1);
				pause_bool = false;
				loading_bool =true;
				Time.timeScale  = 1;
				PlayerPrefs.SetInt("restart_button1",1);
				asyn	=	Application.LoadLevelAsync(1);
			}

			// The pause screen repeats the current level's objective image in the right-hand
			// panel, at x = 0.78 of the width instead of the centred 0.4.
			if(PlayerPrefs.GetInt("loadlevel")==1)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_1);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==2)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_2);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==3)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.2f),obj_3);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==4)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_4);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==5)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_5);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==6)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_6);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==7)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_7);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==8)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_8);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==9)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_9);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==10)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_10);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==11)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_11);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==12)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_12);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==13)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_13);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==14)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_14);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==15)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_15);
			}
		}
		//============== pause menu end ==========================


		//============== level clear menu start ==========================
		if(level_clear_bool) {
			// The clear bookkeeping runs once per scene instance: it raises the LevelClear flag
			// and stores the cleared level number.
			if(!level_clear_ads)
			{
				print("level clear ads");
				PlayerPrefs.SetInt("LevelClear",1);
				level_clear_ads= true;

				// Each branch stores the same number as loadlevel, so clearing level 7 writes
				// level_cleared = 7; values outside 1 to 15 write nothing.
				if(PlayerPrefs.GetInt("loadlevel")==1)
				{
					PlayerPrefs.SetInt("level_cleared",1);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==2)
				{
					PlayerPrefs.SetInt("level_cleared",2);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==3)
				{
					PlayerPrefs.SetInt("level_cleared",3);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==4)
				{
					PlayerPrefs.SetInt("level_cleared",4);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==5)
				{
					PlayerPrefs.SetInt("level_cleared",5);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==6)
				{
					PlayerPrefs.SetInt("level_cleared",6);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==7)
				{
					PlayerPrefs.SetInt("level_cleared",7);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==8)
				{
					PlayerPrefs.SetInt("level_cleared",8);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==9)
				{
					PlayerPrefs.SetInt("level_cleared",9);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==10)
				{
					PlayerPrefs.SetInt("level_cleared",10);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==11)
				{
					PlayerPrefs.SetInt("level_cleared",11);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==12)
				{
					PlayerPrefs.SetInt("level_cleared",12);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==13)
				{
					PlayerPrefs.SetInt("level_cleared",13);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==14)
				{
					PlayerPrefs.SetInt("level_cleared",14);
				}
				else if(PlayerPrefs.GetInt("loadlevel")==15)
				{
					PlayerPrefs.SetInt("level_cleared",15);
				}
			}
			// The clear screen reuses the full-screen background and right panel drawn by the
			// pause and game over screens.
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0	,Screen.width*(1),Screen.height*(1)),main_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height	*(0),Screen.width*(0.3f),Screen.height*(0.84f)),bg_color);
			if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.21f, Screen.width*(0.04f),Screen.height*(0.5f)),string.Empty,gameplay_skin.customStyles[3])) {
			}

			// A next button appears only below level 15; at level 15 the same spot shows a button
			// that opens an external store page.
			if(PlayerPrefs.GetInt("loadlevel")<15)
			{
				// Written on every OnGUI call while the clear screen shows, not only once.
				PlayerPrefs.SetInt("resume_button",1);
				if(GUI.Button(new Rect(Screen.width*0.60f,Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[7]) || Input.GetKey(KeyCode.N)) {

					PlayerPrefs.SetInt("restart_button1",1);
					PlayerPrefs.SetInt("next_button",1);

						print("next");

					// Every next path adds one to loadlevel before loading, so the next scene's
					// Start picks the following level. From level 3 or level 8 the load targets
					// scene index 3; from every other level it targets scene index 2.
					if(PlayerPrefs.GetInt("loadlevel")==3 && !check_once_bool)
					{
						print("Next level 3 called");
						check_once_bool = true;

						PlayerPrefs.SetInt("loadlevel",PlayerPrefs.GetInt("loadlevel")+1);

						level_clear_bool = false;
						loading_bool =true;
						Time.timeScale = 1;
						asyn	=	Application.LoadLevelAsync(3);
					}
					else if(PlayerPrefs.GetInt("loadlevel")==8 && !check_once_bool)
					{
						// Reached after level 8: loadlevel becomes 9 and scene index 3 is loaded,
						// the same scene as after level 3.
						print("Next level 7 called");
						check_once_bool = true;

						PlayerPrefs.SetInt("loadlevel",PlayerPrefs.GetInt("loadlevel")+1);

						level_clear_bool = false;
						loading_bool =true;
						Time.timeScale = 1;
						asyn	=	Application.LoadLevelAsync(3);
					}
					else if(!check_once_bool)
					{
						// Any other level below 15 moves on to scene index 2 with loadlevel one
						// higher, for example 5 becomes 6.
						print("load level 3");
						check_once_bool = true;

						PlayerPrefs.SetInt("loadlevel",PlayerPrefs.GetInt("loadlevel")+1);

						level_clear_bool = false;
						loading_bool =true;
						Time.timeScale = 1;
						asyn	=	Application.LoadLevelAsync(2);
					}

				}
			}
			else
			{
				// Uses GetKeyDown here, so holding N triggers this once per press rather than on
				// every frame.
				if(GUI.Button(new Rect(Screen.width*0.60f,Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[10] ) || Input.GetKeyDown(KeyCode.N)) {
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
				}
			}
			
			// Restart from the clear screen reloads the current scene index without changing
			// loadlevel, so the same level plays again.
			if(GUI.Button(new Rect(Screen.width*0.37f,Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[6]) || Input.GetKey(KeyCode.L)) {
				print("restart");

				PlayerPrefs.SetInt("restart_button1",1);
				PlayerPrefs.SetInt("restart_button",1);

				level_clear_bool = false;
				loading_bool =true;
				Time.timeScale = 1;
				asyn	=	Application.LoadLevelAsync(Application.loadedLevel);
			}

			// Main menu from the clear screen also sets menu_button to 1, after starting the load
			// of scene index 1.
			if(GUI.Button(new Rect(Screen.width*0.14f,	Screen.height*0.85f, Screen.width*(0.22f),Screen.height*(0.15f)),string.Empty,gameplay_skin.customStyles[4]) || Input.GetKey(KeyCode.M)) {
				print("mainmenu");
				PlayerPrefs.SetInt("restart_button1",1);
				level_clear_bool = false;
				loading_bool =true;
				Time.timeScale = 1;
				asyn	=	Application.LoadLevelAsync(1);
				PlayerPrefs.SetInt("menu_button",1);
			}

			// Previews the following level's objective: level 1 shows obj_2, level 14 shows
			// obj_15, and level 15 shows obj_comp because there is no next level. This only holds
			// until a next action raises loadlevel; after that the lookup shifts by one.
			if(PlayerPrefs.GetInt("loadlevel")==1)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_2);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==2)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.2f),obj_3);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==3)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_4);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==4)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_5);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==5)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_6);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==6)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_7);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==7)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_8);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==8)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_9);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==9)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_10);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==10)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_11);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==11)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_12);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==12)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_13);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==13)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_14);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==14)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_15);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==15)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_comp);
			}
		}
		//============== level clear menu end ==========================



		//============== game over  menu start ==========================
		if(gameover_bool)
		{
			// The game over screen is reached when the timer runs out, when the G key is held, or
			// when another script sets the static flag.
			if(!gameover_ads)
			{
				PlayerPrefs.SetInt("GameOver",1);
				print("gameover ads");
				gameover_ads= true;
			}
			GUI.DrawTexture(new Rect(Screen.width*0	,Screen.height*0,Screen.width*(1),Screen.height*(1)),main_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height*(0),Screen.width*(0.3f),Screen.height*(0.84f)),bg_color);
			
			if(GUI.Button(new Rect(Screen.width*0.02f,Screen.height*0.21f, Screen.width*0.04f,Screen.height*0.5f),string.Empty,gameplay_skin.customStyles[2]))
			{}
			
			// Restart from game over reloads the current scene index and also sets menu_button to
			// 1, as the main menu button below does.
			if(GUI.Button(new Rect(Screen.width*0.515f,Screen.height*0.85f,Screen.width*0.22f,Screen.height*0.15f),string.Empty,gameplay_skin.customStyles[6]) || Input.GetKey(KeyCode.L))
			{
				PlayerPrefs.SetInt("resume_button",1);
				PlayerPrefs.SetInt("restart_button",1);
				PlayerPrefs.SetInt("restart_button1",1);


				gameover_bool = false;
				loading_bool =true;
				Time.timeScale = 1;
				asyn	=	Application.LoadLevelAsync(Application.loadedLevel);
				PlayerPrefs.SetInt("menu_button",1);
			}
			
			// Clears gameover_bool before the load, so Start in the next scene does not begin with
			// this menu already open.
			if(GUI.Button(new Rect(Screen.width*0.285f,Screen.height*0.85f,Screen.width*0.22f,Screen.height*0.15f),string.Empty,gameplay_skin.customStyles[4]) || Input.GetKey(KeyCode.M))
			{
				print("mainmenu");
				PlayerPrefs.SetInt("resume_button",1);
				Time.timeScale = 1;
				PlayerPrefs.SetInt("restart_button1",1);
				loading_bool =true;
				gameover_bool = false;
				asyn	=	Application.LoadLevelAsync(1);
				PlayerPrefs.SetInt("menu_button",1);
			}

			if(PlayerPrefs.GetInt("loadlevel")==1)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_1);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==2)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_2);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==3)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.2f),obj_3);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==4)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_4);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==5)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_5);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==6)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_6);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==7)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_7);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==8)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.30f,Screen.width*0.2f,Screen.height*0.3f),obj_8);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==9)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_9);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==10)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_10);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==11)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_11);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==12)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_12);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==13)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_13);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==14)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_14);
			}
			else if(PlayerPrefs.GetInt("loadlevel")==15)
			{
				GUI.DrawTexture	(new Rect(Screen.width*0.78f,Screen.height*0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_15);
			}

		}
		//============== game over  menu end ==========================
		
		if(!pause_bool && !level_clear_bool && !gameover_bool && !control_bool && !mission_objective)
		{
			
			// The timer shows only during play, with no panel open; levels 1, 6, 7 and 12 place it
			// at the very top, and every other level puts it 5% of the height lower.
			if(PlayerPrefs.GetInt("loadlevel")==1 || PlayerPrefs.GetInt("loadlevel")==6 || PlayerPrefs.GetInt("loadlevel")==7 || PlayerPrefs.GetInt("loadlevel")==12)
			{
				GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.0f,Screen.width*0.5f,Screen.height*0.5f),"" + levelTime, timerStyle);
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.45f,Screen.height*0.05f,Screen.width*0.5f,Screen.height*0.5f),"" + levelTime, timerStyle);
			}

		}
		
		// Drawn last in OnGUI, so the black screen and bar cover every menu drawn earlier in the
		// same call.
		if(loading_bool && asyn	!=	null)
		{
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0		,Screen.width*(1),Screen.height*(1)),black_bg);

			// Adds 0.1 to the async progress, so a load that stops at 0.9 still reads as full;
			// progress 0.45 gives 0.55.
			loading_cent = asyn.progress+0.1f;

			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0.9f,Screen.width,Screen.height*0.07f),loading_bg);



			// The bar width uses the same progress plus 0.1 offset, so at 0.9 it spans the whole
			// screen width.
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0.9f,Screen.width*(asyn.progress+0.1f),Screen.height*0.07f),loading_bar);
			
			// Rounds to two decimals before the value is scaled to a percent; 0.5537 becomes 0.55
			// and is shown as "55%".
			loading_cent = Mathf.Round(loading_cent * 100f) / 100f;
			
			GUI.Label(new Rect (Screen.width*0.435f,Screen.height*0.68f,Screen.width*0.1f,Screen.height*0.1f),"" + loading_cent*100f + "%", loading_style);
			
		}
	}
	

}
