/*
 * Drives a main menu drawn with Unity's immediate-mode GUI: a home screen, a settings dialog, a
 * help page, an exit dialog and a level select with a sliding player profile. OnGUI picks what to
 * draw from bool flags (menuOn, play, displaysettings, help, escape) that button clicks flip.
 * Update latches Escape, applies volume from the MusicOn and SoundOn PlayerPrefs keys and arms the
 * profile reveal. Picking a level sets one loading flag, and the loading screen counts six seconds
 * of repaints before it loads that scene by build index. Start must run before drawing, since it
 * caches the screen size and loads the resources these screens use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuScript : MonoBehaviour {
	/// <summary>
	/// Backgrounds for the settings dialog, the exit dialog and the full-screen help page, in that
	/// order.
	/// </summary>
	public Texture settings;
	public Texture exit;
	public Texture helpscreen;

	/// <summary>
	/// Read once in Start (Unity forbids the Screen API while a component is constructed), so
	/// rects built from SW and SH don't follow later changes of resolution or orientation.
	/// </summary>
	float SW;
	float SH;
	
	/// <summary>
	/// Buttons and labels are styled only through customStyles by index, and OnGUI reads entries up
	/// to 47, so the skin needs at least 48 of them.
	/// </summary>
	public GUISkin myskin;
	bool escape = false;
	public GameObject soldier;
	public float i;
	string objectivetext = "OBJECTIVE: Kill all Enemies";
	/// <summary>
	/// The home screen draws only while menuOn is true and play is false.
	/// </summary>
	bool menuOn = true;
	public static bool level1=false;
	public float timing= 1;
	bool displaysettings =false;
	bool help = false;
	bool isSoundOff;

	Texture LoadingTexture;
	Texture Loader;
	Texture box;
	AudioClip button_click;

	Texture LevelsBg;

	/// <summary>
	/// True while the level select screen is open; it hides the home screen.
	/// </summary>
	bool play;

	//Loading variables
	int Counter = 0;
	/// <summary>
	/// Set by every loading screen and never cleared here, so once loading starts the spinner keeps
	/// drawing and Escape is ignored. boxbool2 is switched on by the boxbool1 block, so the second
	/// spinner starts one GUI event later.
	/// </summary>
	bool boxbool1=false;
	bool boxbool2=false;
	/// <summary>
	/// Seconds the loading screen has been shown; all six loading flags share it.
	/// </summary>
	float time=0;
	/// <summary>
	/// Static, so the angles outlive a scene load and are shared by every instance; Start resets
	/// them. Both are degrees.
	/// </summary>
	static int rotationAngle=0;
	static int rotationAngle2=0;

	/// <summary>
	/// One flag per level button; loading_bool through loading_bool5 load build indexes 2 through
	/// 7.
	/// </summary>
	bool loading_bool=false;
	bool loading_bool1=false;
	bool loading_bool2=false;
	bool loading_bool3=false;
	bool loading_bool4=false;
	bool loading_bool5=false;

	public Texture Profile;
	public Texture star;

	/// <summary>
	/// Only hr takes part in the display, added to the hours figure; all three are reset in Start.
	/// </summary>
	float sec=0;
	float min=0;
	float hr=0;
	/// <summary>
	/// Left edge of the profile panel as a fraction of screen width. At -0.3 the panel, 0.35 wide,
	/// ends at 0.05, mostly off screen; it eases in toward 0.1.
	/// </summary>
	float mov=-0.3f;

	/// <summary>
	/// Gates the profile labels and stars; Update sets it through Invoke and clears it.
	/// </summary>
	public bool profile_bool=false;
	bool calling_bool = false;
	public Texture levels_bg;

	void Start(){
		SW = Screen.width;
		SH = Screen.height;
		mov = -0.3f;
		profile_bool = false;
		calling_bool = false;
		sec = 0;
		min = 0;
		hr = 0;
		Counter = 0;
		rotationAngle=0;
		rotationAngle2=0;
		boxbool1=false;
		boxbool2=false;

		loading_bool=false;
		loading_bool1=false;
		loading_bool2=false;
		loading_bool3=false;
		loading_bool4=false;
		loading_bool5=false;

		play = false;
		time=0;

		menuOn=true;

		// timeScale is global and survives scene loads, and the loading timer adds scaled
		// Time.deltaTime, so at 0 it would never reach six seconds.
		Time.timeScale=1;

		LoadResources ();

		// Any stored value other than "False", a missing key included, is rewritten as "True", so
		// later checks always see one of the two strings.
		if(PlayerPrefs.GetString("MusicOn")=="False"){
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}

		if(PlayerPrefs.GetString("SoundOn")=="False"){
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}else{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
	}

	void Update(){
		print (PlayerPrefs.GetInt("Total_Bullets_Counter"));
		// calling_bool is set while the level screen draws, so the profile text appears 1.2
		// seconds after that screen opens; with it false, profile_bool is cleared every frame.
		if(calling_bool)
			Invoke ("Enable_Profile_Bool",1.2f);
		else
			profile_bool=false;

		// Escape latches; only the second button of the exit dialog clears it. Once a loading
		// screen has started (boxbool1), the level loads and Escape is not taken.
		if( Input.GetKey(KeyCode.Escape) && !boxbool1)
			escape=true;

		// AudioListener.volume scales every sound in the scene, and this reapplies it from MusicOn
		// and SoundOn on every frame: either one off mutes.
		if(PlayerPrefs.GetString("MusicOn")=="True")
			AudioListener.volume=1;
		
		if(PlayerPrefs.GetString("MusicOn")=="False" || PlayerPrefs.GetString("SoundOn")=="False")
			AudioListener.volume=0;
	}
	
	void OnGUI(){

		// Input.anyKeyDown counts keys and mouse buttons on the frame they go down, so any press
		// returns to the home screen.
		if(help){


			GUI.DrawTexture (new Rect(0,0,SW,SH), helpscreen);

			if(Input.anyKeyDown){



				help=false;
				menuOn=true;

			}
		}

		// Drawn after help, and forcing help, settings and the level screen off, the exit dialog
		// takes over whatever screen was open.
		if(escape==true){

			displaysettings=false;
			help=false;
			play=false;
				menuOn=false;
				GUI.DrawTexture (new Rect(SW*0.24f,SH*0.225f,SW*0.525f,SH*0.66f), exit);
				// Quit button; Application.Quit does nothing in the editor.
				if (GUI.Button (new Rect (SW*0.37f,SH*0.45f,SW*0.25f,SH*0.07f), "",myskin.customStyles[14])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);

					Application.Quit ();
				}
				if (GUI.Button (new Rect (SW*0.37f,SH*0.535f,SW*0.25f,SH*0.07f), "",myskin.customStyles[15])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);

					escape=false;
					menuOn=true;
				}
		}

		// Home screen: play, external link, settings and help buttons.
		if (menuOn && !play) {

			if(GUI.Button (new Rect (SW*0.8575f,SH * 0.4935f, SW * 0.14f, SH * 0.06f),"",myskin.customStyles[7])==true ){
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(button_click,2);

				play=true;
			}

			// Opens an external web page with Application.OpenURL; the menu state is left as it
			// is.
			if (GUI.Button (new Rect (SW * 0.785f, SH * 0.038f, SW * 0.1f, SH * 0.16f), "" , myskin.customStyles[6])==true ) {
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(button_click,2);

				Application.OpenURL("https://play.google.com/store/search?q=bralevan&hl=en");
			}
	
			if (GUI.Button (new Rect (SW * 0.685f, SH * 0.455f, SW * 0.075f, SH * 0.135f), "" , myskin.customStyles[8])==true ){
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(button_click,2);
				menuOn=false;
				displaysettings=true;
			}

			if (GUI.Button (new Rect (SW * 0.795f, SH * 0.87f, SW * 0.06f, SH * 0.12f), "" , myskin.customStyles[5])==true ){
				if(PlayerPrefs.GetString("MusicOn")=="True")
					audio.PlayOneShot(button_click,2);
				menuOn=false;
				help=true;
			}

			// Scales with the live screen width, not SW, using integer division: 1280 pixels wide
			// gives a font size of 25.
			myskin.customStyles[24].fontSize=Screen.width/50;

			}
		
		



		if (displaysettings){

				GUI.DrawTexture(new Rect(SW * 0.24f, SH * 0.225f, SW * 0.525f, SH * 0.66f), settings);

				// Each toggle shows the style for the current value, and a click flips it; the
				// music setting is saved at once and Update applies the new volume next frame.
				if (PlayerPrefs.GetString ("MusicOn") == "True") {
						
						if (GUI.Button (new Rect (SW * 0.37f, SH * 0.45f, SW * 0.25f, SH * 0.07f), "",myskin.customStyles[27])==true ){
								PlayerPrefs.SetString ("MusicOn", "False");
							PlayerPrefs.Save();
						}
				} else {
						if (GUI.Button (new Rect (SW*0.37f,SH*0.45f,SW*0.25f,SH*0.07f), "",myskin.customStyles[28])==true ){
								PlayerPrefs.SetString ("MusicOn", "True");
							PlayerPrefs.Save();
						}
				}

				if (PlayerPrefs.GetString ("SoundOn") == "True") {
						
						// The sound toggle sets AudioListener.volume directly as well, though
						// Update reapplies both keys every frame anyway.
						if (GUI.Button (new Rect (SW*0.37f,SH*0.535f,SW*0.25f,SH*0.07f), "",myskin.customStyles[29])==true ){
								PlayerPrefs.SetString ("SoundOn", "False");
								AudioListener.volume=0;
						}
				} else {
						if (GUI.Button (new Rect (SW*0.37f,SH*0.535f,SW*0.25f,SH*0.07f), "",myskin.customStyles[30])==true ){
								PlayerPrefs.SetString ("SoundOn", "True");
								AudioListener.volume=1;
						}
				}
		
				// Close button: back to the home screen.
				if (GUI.Button (new Rect (SW*0.37f,SH*0.62f,SW*0.25f,SH*0.07f), "",myskin.customStyles[32])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
						displaysettings=false;
						menuOn=true;
				}
			}
		

		if (play){

			GUI.DrawTexture(new Rect(SW * 0, SH * 0, SW * 1, SH * 1), LevelsBg);
			GUI.DrawTexture(new Rect(SW*0.779f, SH*0.365f, SW*0.04f, SH*0.3f), levels_bg);
			// Eases mov toward 0.1 by a factor of 2 * smoothDeltaTime per GUI event. At 60 fps,
			// from -0.3 the gap of 0.4 shrinks by about 3.3%, to -0.2867, and since OnGUI runs
			// several times a frame the slide is quicker than that.
			mov=Mathf.Lerp(mov,0.1f,2*Time.smoothDeltaTime);
			GUI.DrawTexture(new Rect(SW*mov, SH * 0.03f, SW*0.35f, SH*0.8f), Profile);
			// Keeps Update scheduling the profile reveal while this screen is open.
			calling_bool=true;

			if(profile_bool){

			GUI.Label(new Rect(SW * 0.11f, SH * 0.035f, SW * 0.15f, SH * 0.1f), "PLAYER PROFILE",myskin.customStyles[46]);

				GUI.Label(new Rect(SW * 0.3f, SH * 0.63f, SW * 0.1f, SH * 0.1f), PlayerPrefs.GetInt("Total_Killed").ToString(),myskin.customStyles[47]);
				GUI.Label(new Rect(SW * 0.3f, SH * 0.712f, SW * 0.1f, SH * 0.1f), PlayerPrefs.GetInt("Total_Player_Deaths").ToString(),myskin.customStyles[47]);

				// Total_Timer is seconds; FloorToInt gives an int, so hours, minutes and seconds
				// come by integer division and remainder. 3725.9 becomes 3725, shown as 1, 2 and
				// 5.
				GUI.Label(new Rect(SW * 0.3f, SH * 0.54f, SW * 0.1f, SH * 0.1f), (Mathf.FloorToInt(PlayerPrefs.GetFloat("Total_Timer"))/3600+hr).ToString(),myskin.customStyles[47]);
				GUI.Label(new Rect(SW * 0.34f, SH * 0.54f, SW * 0.1f, SH * 0.1f), (Mathf.FloorToInt(PlayerPrefs.GetFloat("Total_Timer"))/60%60).ToString(),myskin.customStyles[47]);
				GUI.Label(new Rect(SW * 0.38f, SH * 0.54f, SW * 0.1f, SH * 0.1f), (Mathf.FloorToInt(PlayerPrefs.GetFloat("Total_Timer"))%60).ToString(),myskin.customStyles[47]);
				

				// Top row: each threshold redraws the stars of the lower ones in the same places,
				// so the star count equals the thresholds met. 75 kills meets 10 and 50, giving
				// two stars; 200 or more gives five.
				if(PlayerPrefs.GetInt("Total_Killed")>=10)
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);

				if(PlayerPrefs.GetInt("Total_Killed")>=50){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
				}

				if(PlayerPrefs.GetInt("Total_Killed")>=100){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.2415f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
				}


				if(PlayerPrefs.GetInt("Total_Killed")>=150){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.2415f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.269f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
				}


				if(PlayerPrefs.GetInt("Total_Killed")>=200){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.2415f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.269f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.296f, SH * 0.24f, SW * 0.03f, SH *0.045f), star);
				}

				// Second row uses closed ranges instead: 0 to 10 gives one star, 11 to 50 two, 51
				// to 100 three, 101 to 150 four, 151 and up five. 75 kills gives three, and a
				// negative count gives none.
				if(PlayerPrefs.GetInt("Total_Killed")>=0 && PlayerPrefs.GetInt("Total_Killed")<=10)
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);

				if(PlayerPrefs.GetInt("Total_Killed")>=11 && PlayerPrefs.GetInt("Total_Killed")<=50){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
				}
				
				if(PlayerPrefs.GetInt("Total_Killed")>=51 && PlayerPrefs.GetInt("Total_Killed")<=100){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.2415f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
				}
				
				
				if(PlayerPrefs.GetInt("Total_Killed")>=101 && PlayerPrefs.GetInt("Total_Killed")<=150){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.2415f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.269f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
				}
				
				
				if(PlayerPrefs.GetInt("Total_Killed")>=151){
					GUI.DrawTexture(new Rect(SW * 0.19f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.215f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.2415f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.269f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
					GUI.DrawTexture(new Rect(SW * 0.296f, SH * 0.37f, SW * 0.03f, SH *0.045f), star);
				}
			}

				//First level
			if(GUI.Button (new Rect (SW*0.88f,SH  * 0.03f, SW * 0.03f, SH * 0.106f), "",myskin.customStyles[33])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
				
							// Leaving play false hides the level screen, so only the loading
							// screen draws from the next event.
							loading_bool=true;
							play=false;	
				}

			// Each later level button appears only when the key of the level before it reads
			// "True".
			if(PlayerPrefs.GetString("Level1Cleared")=="True"){
				if(GUI.Button (new Rect (SW * 0.76f,SH * 0.15f, SW * 0.0425f, SH * 0.106f), "",myskin.customStyles[34])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
					
					loading_bool1=true;
							play=false;	
				}
			}

			if(PlayerPrefs.GetString("Level2Cleared")=="True"){
				if(GUI.Button (new Rect (SW*0.7f,SH * 0.3f, SW * 0.0425f, SH * 0.106f), "",myskin.customStyles[35])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
					
					loading_bool2=true;
							play=false;	
				}
			}

			if(PlayerPrefs.GetString("Level3Cleared")=="True"){
				if(GUI.Button (new Rect (SW * 0.7f,SH * 0.45f, SW * 0.0425f, SH * 0.106f), "",myskin.customStyles[41])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
					
					loading_bool3=true;
							play=false;	
				}
			}

			if(PlayerPrefs.GetString("Level4Cleared")=="True"){
				if(GUI.Button (new Rect (SW * 0.7f,SH * 0.6f, SW * 0.0425f, SH * 0.106f), "",myskin.customStyles[42])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
					
					loading_bool4=true;
							play=false;	
				}
			}

			if(PlayerPrefs.GetString("Level5Cleared")=="True"){
				if(GUI.Button (new Rect (SW * 0.8f,SH * 0.85f, SW * 0.0425f, SH * 0.106f), "",myskin.customStyles[43])==true ){
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);
					
					loading_bool5=true;
							play=false;	
				}
			}

			if(GUI.Button (new Rect (SW*0.898f,SH  * 0.5f, SW * 0.082f, SH * 0.055f), "",myskin.customStyles[36])==true ){
				// Resetting mov lets the panel slide in again next time, and clearing calling_bool
				// makes Update clear profile_bool.
				mov=-0.3f;
				calling_bool=false;
					if(PlayerPrefs.GetString("MusicOn")=="True")
						audio.PlayOneShot(button_click,2);

					play=false;	
				}
			}

		if(loading_bool){

			// OnGUI runs once per GUI event, often several times a frame, so time and Counter
			// advance only in the repaint event, once a frame. Both rotation angles advance per
			// event.
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			// From here Escape is ignored and the spinner starts.
			boxbool1=true;
			GUI.DrawTexture(new Rect(SW*0, SH * 0, SW , SH),LoadingTexture);

			if(Time.frameCount % 10 == 0 && Event.current.type==EventType.Repaint){
				Counter++;
			}
			
			// The bar grows 50 pixels per tick, a tick being every tenth frame, whatever the
			// screen size. At 60 fps six seconds is 360 frames, about 36 ticks, or 1800 pixels.
			GUI.DrawTexture(new Rect(SW*0, SH * 0.975f, SW*0 +(Counter) * 50, SH*0.025f),Loader);
		
			// Six seconds after the level was picked, build index 2 loads.
			if(time>=6){	
				Application.LoadLevel(2);
			}
			
		}

		if(loading_bool1){

			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			boxbool1=true;
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0, SW , SH),LoadingTexture);

			if(Time.frameCount % 10 == 0 && Event.current.type==EventType.Repaint){
				Counter++;
			}
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0.975f, SW*0 +(Counter) * 50, SH*0.025f),Loader);

			if(time>=6){	
				Application.LoadLevel(3);
			}
		}

		if(loading_bool2){

			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			boxbool1=true;
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0, SW , SH),LoadingTexture);

			if(Time.frameCount % 10 == 0 && Event.current.type==EventType.Repaint){
				Counter++;
			}
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0.975f, SW*0 +(Counter) * 50, SH*0.025f),Loader);

			if(time>=6){
				Application.LoadLevel(4);
			}
		}

		if(loading_bool3){
			
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			boxbool1=true;
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0, SW , SH),LoadingTexture);
			
			if(Time.frameCount % 10 == 0 && Event.current.type==EventType.Repaint){
				Counter++;
			}
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0.975f, SW*0 +(Counter) * 50, SH*0.025f),Loader);
			
			if(time>=6){
				Application.LoadLevel(5);
			}
		}

		if(loading_bool4){
			
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			boxbool1=true;
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0, SW , SH),LoadingTexture);
			
			if(Time.frameCount % 10 == 0 && Event.current.type==EventType.Repaint){
				Counter++;
			}
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0.975f, SW*0 +(Counter) * 50, SH*0.025f),Loader);
			
			if(time>=6){
				Application.LoadLevel(6);
			}
		}

		if(loading_bool5){
			
			if(Event.current.type==EventType.Repaint)
				time+=Time.deltaTime;
			boxbool1=true;
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0, SW , SH),LoadingTexture);
			
			if(Time.frameCount % 10 == 0 && Event.current.type==EventType.Repaint){
				Counter++;
			}
			
			GUI.DrawTexture(new Rect(SW*0, SH * 0.975f, SW*0 +(Counter) * 50, SH*0.025f),Loader);
			
			if(time>=6){
				Application.LoadLevel(7);
			}
		}

		// RotateAroundPivot changes GUI.matrix, so it is saved and restored around the draw, or
		// everything drawn later would be rotated too. The pivot sits at 0.85 and 0.05 of screen
		// width, and the texture is a square of 0.02 SW centred on it. This copy turns 5 degrees
		// per GUI event.
		if(boxbool1){
			GUI.BeginGroup(new Rect (0,0,Screen.width,Screen.height));
			rotationAngle+=5;
			Matrix4x4 tMatrix=GUI.matrix;
			GUIUtility.RotateAroundPivot(rotationAngle, new Vector2(Screen.width*0.85f,Screen.width*0.05f));
			GUI.DrawTexture (new Rect((SW*0.85f)-SW*0.01f,((SW*0.05f))-(SW*0.01f),SW*0.02f,SW*0.02f),box);
			GUI.matrix=tMatrix;
			GUI.EndGroup();

			boxbool2=true;

		}

		if(boxbool2){
			GUI.BeginGroup(new Rect (0,0,Screen.width,Screen.height));
			// The second copy turns 10 degrees per event the other way, passing a negated angle.
			rotationAngle2+=10;
			Matrix4x4 tMatrix=GUI.matrix;
			GUIUtility.RotateAroundPivot(-rotationAngle2, new Vector2(Screen.width*0.85f,Screen.width*0.05f));
			GUI.DrawTexture (new Rect((SW*0.85f)-SW*0.01f,((SW*0.05f))-(SW*0.01f),SW*0.02f,SW*0.02f),box);
			GUI.matrix=tMatrix;
			GUI.EndGroup();

		}
	}

	void Disable_Profile_Bool(){
		profile_bool=false;
	}

	/// <summary>
	/// Reached only by name through Invoke in Update, so renaming it breaks the profile reveal
	/// without a compile error.
	/// </summary>
	void Enable_Profile_Bool(){
		profile_bool=true;
	}

	/// <summary>
	/// Loads from a Resources folder by name; the as cast yields null when an asset is missing or
	/// has the wrong type.
	/// </summary>
	void LoadResources(){
		LoadingTexture = Resources.Load("loader", typeof(Texture)) as Texture;
		Loader = Resources.Load("loader_background", typeof(Texture)) as Texture;
		box = Resources.Load("box", typeof(Texture)) as Texture;
		button_click = Resources.Load("button_click", typeof(AudioClip)) as AudioClip;
		LevelsBg = Resources.Load("bg", typeof(Texture)) as Texture;
	}

	/// <summary>
	/// Coroutine that starts the large Android activity indicator; WaitForSeconds(0) resumes it on
	/// a later frame, and then it ends.
	/// </summary>
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		yield return new WaitForSeconds(0);
	}
}
