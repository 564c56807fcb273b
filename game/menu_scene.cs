/*
 * Runs the main menu with Unity's immediate-mode GUI. OnGUI redraws everything on each call, and a
 * set of boolean flags decides which panels appear: the main buttons, the level grid, the settings
 * panel or the loading bar. Start resets those flags, applies the saved sound choice and loads
 * fifteen objective images from Resources. In the grid, levels 2 to 15 unlock once the saved
 * "level_cleared" count reaches the level number minus one. Choosing a level shows its objective
 * image and a start button. Pressing start saves the level number under "loadlevel", clears every
 * panel flag and begins an asynchronous scene load, and the load's progress drives the loading
 * bar.
 */
using UnityEngine;

/// <summary>
/// Button sounds go through the legacy audio shortcut, which is this GameObject's AudioSource, so
/// the object needs one for the clicks to be heard.
/// </summary>
public class menu_scene : MonoBehaviour {

	/// <summary>
	/// Drawn full-screen on every OnGUI call except while loading_bool is set.
	/// </summary>
	public Texture Main_bg;
	
	/// <summary>
	/// Panel on the right-hand side behind the selected level's objective image and its start
	/// button.
	/// </summary>
	public Texture objective_bg;
	
	public Texture setting_bg;
	
	/// <summary>
	/// Full-width strip near the bottom of the screen; loading_bar is drawn over it with a width
	/// that follows the load progress.
	/// </summary>
	public Texture loading_bg;
	
	public Texture loading_bar;
	
	/// <summary>
	/// Highlight drawn over the level button whose number matches level_counter.
	/// </summary>
	public Texture select_bg;
	
	public Texture bg_color;
	
	/// <summary>
	/// Every button takes its look from customStyles by index. Indices up to 34 are used, so the
	/// skin needs at least 35 custom styles or the lookups throw.
	/// </summary>
	public GUISkin menu_Skin;
	
	/// <summary>
	/// menu_bool, level_bool and setting_bool choose which panels OnGUI draws. Each button handler
	/// sets the panel it opens and clears the one it leaves.
	/// </summary>
	private bool setting_bool;
	private bool menu_bool;
	private bool exit_bool;
	
	private bool level_bool;
	
	/// <summary>
	/// Mirrors the saved "Sound" preference and decides which of the two toggle buttons the
	/// settings panel shows.
	/// </summary>
	private bool sound;
	
	/// <summary>
	/// Enabled and disabled together with the sound setting, both in Start and in the settings
	/// toggle.
	/// </summary>
	public GameObject music;
	
	public AudioClip click;
	public AudioClip back;
	
	/// <summary>
	/// Stays null until a start button is pressed; after that OnGUI reads its progress on every
	/// call to draw the bar.
	/// </summary>
	private AsyncOperation asyn;
	
	/// <summary>
	/// 0 means no level is chosen yet; 1 to 15 selects the level whose highlight, objective and
	/// start button are drawn. Leaving the grid does not reset it.
	/// </summary>
	private int level_counter;
	
	/// <summary>
	/// Its font size is set in Start from the screen width.
	/// </summary>
	public GUIStyle loading_style;
	
	/// <summary>
	/// Percentage shown under the bar, recomputed from asyn on each OnGUI call while loading.
	/// </summary>
	private float loading_cent;
	
	public Texture loading;
	/// <summary>
	/// When true, the loading bar replaces the main background. It is set together with clearing
	/// all three panel flags.
	/// </summary>
	private bool loading_bool;
	
	/// <summary>
	/// Images obj_1 to obj_15 are loaded in Start from the resources "obj1" to "obj15". Image obj_n
	/// is drawn in the objective panel when level n is selected.
	/// </summary>
	private Texture obj_1;
	private Texture obj_2;
	private Texture obj_3;
	private Texture obj_4;
	private Texture obj_5;
	private Texture obj_6;
	private Texture obj_7;
	private Texture obj_8;
	private Texture obj_9;
	private Texture obj_10;
	private Texture obj_11;
	private Texture obj_12;
	private Texture obj_13;
	private Texture obj_14;
	private Texture obj_15;
	
	/// <summary>
	/// Runs once before the first OnGUI call, so every flag and the "loadlevel" preference start
	/// from known values each time the menu scene opens.
	/// </summary>
	void Start () {
		loading_bool = false;
		loading_cent = 0;
		level_counter = 0;
		// "loadlevel" holds 0 until a level's start button writes that level's number.
		PlayerPrefs.SetInt("loadlevel",0);
		// Integer arithmetic: a width of 1280 gives 1280 * 75 / 1000 = 96, and a width of 1000
		// gives 75.
		loading_style.fontSize = Screen.width * 75 / 1000;
		
		setting_bool = false;
		menu_bool = true;
		level_bool = false;
		exit_bool = false;
		// The screen is logged only when the analytics singleton exists, so the menu also runs
		// without it.
		if(GoogleAnalyticsV3.instance){
        	GoogleAnalyticsV3.instance.LogScreen("Menu Scene ");
        }
		
		// Only the exact string "FALSE" mutes. Any other value, including a key that was never
		// saved, turns the music and the listener volume on.
		if(PlayerPrefs.GetString("Sound") == "FALSE"){
			music.SetActive(false);
			sound = false;
			AudioListener.volume = 0f;
		}
		else{
			music.SetActive(true);
			sound = true;
			AudioListener.volume = 1f;
		}
			
			
		// Resources.Load returns null for a name it cannot find, so a missing image leaves its
		// field null.
		obj_1 =  Resources.Load("obj1", typeof(Texture2D)) as Texture2D;
		obj_2 =  Resources.Load("obj2", typeof(Texture2D)) as Texture2D;
		obj_3 =  Resources.Load("obj3", typeof(Texture2D)) as Texture2D;
		obj_4 =  Resources.Load("obj4", typeof(Texture2D)) as Texture2D;
		obj_5 =  Resources.Load("obj5", typeof(Texture2D)) as Texture2D;
		obj_6 =  Resources.Load("obj6", typeof(Texture2D)) as Texture2D;
		obj_7 =  Resources.Load("obj7", typeof(Texture2D)) as Texture2D;
		obj_8 =  Resources.Load("obj8", typeof(Texture2D)) as Texture2D;
		obj_9 =  Resources.Load("obj9", typeof(Texture2D)) as Texture2D;
		obj_10 =  Resources.Load("obj10", typeof(Texture2D)) as Texture2D;
		obj_11 =  Resources.Load("obj11", typeof(Texture2D)) as Texture2D;
		obj_12 =  Resources.Load("obj12", typeof(Texture2D)) as Texture2D;
		obj_13 =  Resources.Load("obj13", typeof(Texture2D)) as Texture2D;
		obj_14 =  Resources.Load("obj14", typeof(Texture2D)) as Texture2D;
		obj_15 =  Resources.Load("obj15", typeof(Texture2D)) as Texture2D;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Unity may call this several times per frame, once per GUI event. The blocks run in order
	/// (background or loading bar, main menu, level grid, settings), and each later block draws
	/// over the earlier ones.
	/// </summary>
	void OnGUI(){
	
		// Nothing is drawn in this branch until asyn is assigned by a start button.
		if(loading_bool){
			if(asyn != null){
				// The extra 0.1 makes the bar and the percentage reach full while progress is
				// still 0.9. For example, progress 0.456 gives 0.556.
				loading_cent = asyn.progress + 0.1f;
				GUI.DrawTexture(new Rect (Screen.width * 0 , Screen.height * 0.9f, Screen.width * 1f, Screen.height * 0.07f), loading_bg);
				// The bar is already 10% wide at progress 0 and spans the full width at progress
				// 0.9.
				GUI.DrawTexture(new Rect (Screen.width * 0,Screen.height * 0.9f,Screen.width * (asyn.progress + 0.1f),Screen.height * 0.07f),loading_bar);
				// Rounds to two decimals. Continuing the example, 0.556 becomes round(55.6) / 100
				// = 0.56, which is shown as about 56%.
				loading_cent = Mathf.Round(loading_cent * 100)/100;
				GUI.Label(new Rect(Screen.width * 0.435f, Screen.height * 0.68f,Screen.width * 0.1f,Screen.height*0.1f),""+loading_cent*100+"%",loading_style);
			}
		}
		else{
			GUI.DrawTexture(new Rect (Screen.width * 0 , Screen.height * 0, Screen.width * 1 , Screen.height * 1), Main_bg);
		}
		
		// The row of main menu buttons along the bottom edge; each one is active only while
		// menu_bool is set.
		if(menu_bool){
			
			// Switches to the level grid and saves "Load" as 1. Since the level_bool block comes
			// later in this same call, the grid is drawn at once.
			if(GUI.Button(new Rect(Screen.width*0.87f,Screen.height*0.8f,Screen.width*0.13f,Screen.height*0.17f),"",menu_Skin.customStyles[1])){
			audio.PlayOneShot(click);	
			PlayerPrefs.SetInt("Load",1);
			level_bool = true;
			menu_bool = false;
			
			}
			
			// Opens the store's developer page in the system browser.
			if(GUI.Button(new Rect(Screen.width*0.64f,Screen.height * 0.85f,Screen.width*0.22f,Screen.height*0.12f),"",menu_Skin.customStyles[3])){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Game+Studio");
			audio.PlayOneShot(click);
			}
			
			// Hides the main buttons and opens the settings panel.
			if(GUI.Button(new Rect(Screen.width * 0.43f ,Screen.height * 0.85f,Screen.width*0.22f,Screen.height*0.12f),"",menu_Skin.customStyles[2])){
			setting_bool = true;
			audio.PlayOneShot(click);
			menu_bool =  false;
			}
			
			
			// Opens a social share link for the game's store page.
			if(GUI.Button(new Rect(Screen.width*0.215f,Screen.height * 0.85f,Screen.width*0.22f,Screen.height*0.14f),"",menu_Skin.customStyles[24])){
			Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.samplegame");
			audio.PlayOneShot(click);
			}
			
			// Application.Quit has no effect when running inside the editor.
			if(GUI.Button(new Rect(Screen.width*0.003f,Screen.height * 0.85f,Screen.width*0.22f,Screen.height*0.12f),"",menu_Skin.customStyles[27])){
			Application.Quit();
			}
			
		}
		// The level grid has three rows of five square buttons, each 10% of the screen width on a
		// side. Columns sit at 3%, 15%, 28%, 41% and 54% of the width; rows sit at 20%, 43% and
		// 66% of the height.
		if(level_bool){
			
			// Title banner styled as a button; its click body is empty.
			if(GUI.Button(new Rect(Screen.width * 0.34f , Screen.height * 0.026f, Screen.width * 0.3f, Screen.height * 0.15f),"",menu_Skin.customStyles[7])){
			}
			
			// Level 1 is always selectable and needs no cleared count.
			if(GUI.Button(new Rect(Screen.width*0.03f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[8])){
			level_counter = 1;
			audio.PlayOneShot(click);
			}
			// Button n is selectable when "level_cleared" is at least n - 1. For example, a saved
			// count of 3 unlocks levels 1 to 4, and levels 5 to 15 show the locked style.
			if(PlayerPrefs.GetInt("level_cleared")>= 1){
			 if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[9])){
			level_counter = 2;
			audio.PlayOneShot(click);
			 }
			}
			else{
			// Locked placeholder at the same position using style 25; clicking it changes nothing.
			if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
//			level3
			if(PlayerPrefs.GetInt("level_cleared")>= 2){
			// Every unlocked button only sets level_counter and plays the click. The selection
			// blocks further down do the drawing and starting.
			if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[10])){
			level_counter = 3;

			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
//			level4
			if(PlayerPrefs.GetInt("level_cleared")>= 3){
			if(GUI.Button(new Rect(Screen.width*0.41f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[11])){
			level_counter = 4;

			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.41f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
//			level_5
			if(PlayerPrefs.GetInt("level_cleared")>= 4){
			if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[12])){
			level_counter = 5;

			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}

			
			if(PlayerPrefs.GetInt("level_cleared")>= 5){
			if(GUI.Button(new Rect(Screen.width*0.03f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[13])){
			level_counter = 6;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.03f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 6){
			if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[14])){
			level_counter = 7;
			audio.PlayOneShot(click);
			
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}

			if(PlayerPrefs.GetInt("level_cleared")>= 7){
			if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[15])){
			level_counter = 8;
			audio.PlayOneShot(click);
			}
			}
			else{
			if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 8){
			if(GUI.Button(new Rect(Screen.width*0.41f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[16])){
			level_counter = 9;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.41f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 9){
			if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[17])){
			level_counter = 10;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
//			level11
			if(PlayerPrefs.GetInt("level_cleared")>= 10){
			// The third row uses the non-consecutive styles 28, 29, 32, 33 and 34 instead of
			// continuing from 17.
			if(GUI.Button(new Rect(Screen.width*0.03f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[28])){
			level_counter = 11;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.03f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 11){
			if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[29])){
			level_counter = 12;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.15f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 12){
			if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[32])){
			level_counter = 13;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 13){
			if(GUI.Button(new Rect(Screen.width*0.41f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[33])){
			level_counter = 14;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.41f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			if(PlayerPrefs.GetInt("level_cleared")>= 14){
			if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[34])){
			level_counter = 15;
			audio.PlayOneShot(click);
			}
			}
			else{
					if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),"",menu_Skin.customStyles[25])){
			}
			}
			
			// At most one of these fifteen blocks runs per call, chosen by level_counter. Each one
			// draws the highlight at the button's grid position, then the objective panel, the
			// level's image and a start button.
			if(level_counter == 1){
			GUI.DrawTexture(new Rect(Screen.width*0.03f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),select_bg);				
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_1);
			// Starting clears every panel flag, so after this call only the loading bar and the
			// percentage are drawn.
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			// The level number is saved before the load begins, so it is already stored when the
			// new scene starts.
			PlayerPrefs.SetInt("loadlevel",1);
			// Loads build index 2. Most levels use this index, and levels 4 and 9 load build index
			// 3 instead.
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///2
			if(level_counter == 2){
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_2);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",2);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///3
			if(level_counter == 3){
			GUI.DrawTexture(new Rect(Screen.width*0.28f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			// The objective image size differs per level: 0.2 of the height here, 0.3 for levels
			// 6, 8 and 11, and 0.4 for the rest.
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.35f,Screen.width*0.2f,Screen.height*0.2f),obj_3);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",3);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///4
			if(level_counter == 4){
			GUI.DrawTexture(new Rect(Screen.width*0.41f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_4);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",4);
			// Level 4 loads build index 3, unlike most of the other levels.
			asyn = Application.LoadLevelAsync(3);
			}
			}
			///5
			if(level_counter == 5){
			GUI.DrawTexture(new Rect(Screen.width*0.54f,Screen.height * 0.2f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_5);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",5);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///6
			if(level_counter == 6){
			GUI.DrawTexture(new Rect(Screen.width*0.03f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.3f,Screen.width*0.2f,Screen.height*0.3f),obj_6);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",6);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///7
			if(level_counter == 7){
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_7);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",7);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///8
			if(level_counter == 8){
			GUI.DrawTexture(new Rect(Screen.width*0.28f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.3f,Screen.width*0.2f,Screen.height*0.3f),obj_8);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",8);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///9
			if(level_counter == 9){
			GUI.DrawTexture(new Rect(Screen.width*0.41f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_9);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",9);
			// Level 9 also loads build index 3.
			asyn = Application.LoadLevelAsync(3);
			}
			}
			///10
			if(level_counter == 10){
			GUI.DrawTexture(new Rect(Screen.width*0.54f,Screen.height * 0.43f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height *0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_10);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",10);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///11
			if(level_counter == 11){
			GUI.DrawTexture(new Rect(Screen.width*0.03f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height *0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.35f,Screen.width*0.2f,Screen.height*0.3f),obj_11);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",11);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///12
			if(level_counter == 12){
			GUI.DrawTexture(new Rect(Screen.width*0.15f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height *0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_12);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",12);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///13
			if(level_counter == 13){
			GUI.DrawTexture(new Rect(Screen.width*0.28f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_13);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",13);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///14
			if(level_counter == 14){
			GUI.DrawTexture(new Rect(Screen.width*0.41f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_14);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",14);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			///15
			if(level_counter == 15){
			GUI.DrawTexture(new Rect(Screen.width*0.54f,Screen.height * 0.66f,Screen.width*0.1f,Screen.width*0.1f),select_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.735f,Screen.height * 0,Screen.width*0.3f,Screen.height*0.87f),objective_bg);
			GUI.DrawTexture(new Rect(Screen.width*0.78f,Screen.height *0.25f,Screen.width*0.2f,Screen.height*0.4f),obj_15);
			if(GUI.Button(new Rect(Screen.width*0.735f,Screen.height*0.869f,Screen.width*0.265f,Screen.height*0.13f),"",menu_Skin.customStyles[30])){
			loading_bool = true;
			setting_bool = false;
			menu_bool = false;
			level_bool = false;
			
			audio.PlayOneShot(click);
			PlayerPrefs.SetInt("loadlevel",15);
			asyn = Application.LoadLevelAsync(2);
			}
			}
			
			
			// Returns to the main buttons. level_counter is kept, so reopening the grid shows the
			// earlier selection and its start button.
			if(GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.9f, Screen.width * 0.145f, Screen.height * 0.08f),"",menu_Skin.customStyles[6])){
			menu_bool = true;
			audio.PlayOneShot(back);
			level_bool = false;
			}
			
		}
		
		
		///setting menu
		if(setting_bool){
			// Frame behind the sound toggle; the toggle's rectangle sits inside it.
			GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.36f, Screen.width * 0.2f, Screen.height * 0.3f),setting_bg);
			
			// Settings title styled as a button; its click body is empty.
			if(GUI.Button(new Rect(Screen.width*0.385f,Screen.height*0.025f,Screen.width*0.23f,Screen.height*0.07f),"",menu_Skin.customStyles[5])){

			}
		
			
			
			/// sound On
			
			if(sound){
			
			// Mutes by saving "FALSE", zeroing the listener volume and disabling the music object,
			// which matches the muted path in Start.
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.415f,Screen.width*0.2f,Screen.height*0.2f),"",menu_Skin.customStyles[20])){
			sound = false;
			PlayerPrefs.SetString("Sound","FALSE");
			AudioListener.volume = 0;
			music.SetActive(false);
			// Save writes the preference to disk right away, so the choice survives even if the
			// app is closed before it quits normally.
			PlayerPrefs.Save();
			}
			}
			// sound is read again here, so after a mute click in the block above, the unmute
			// button is drawn in the same call.
			if(!sound){
			
			if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.415f,Screen.width*0.2f,Screen.height*0.2f),"",menu_Skin.customStyles[19])){
			// Any value other than "FALSE" counts as on in Start; "TRUE" is written to keep the
			// saved value explicit.
			PlayerPrefs.SetString("Sound","TRUE");
			AudioListener.volume = 1;
			sound = true;
			music.SetActive(true);
			PlayerPrefs.Save();
			}
			}
			
			// Closes settings and restores the main buttons. This back button sits higher than the
			// one in the level grid.
			if(GUI.Button(new Rect(Screen.width * 0, Screen.height * 0.83f, Screen.width * 0.145f, Screen.height * 0.08f),"",menu_Skin.customStyles[6])){
			menu_bool = true;
			audio.PlayOneShot(back);
			setting_bool = false;
			}
			
			
		}
	}
}
