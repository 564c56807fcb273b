/*
 * Shows a loading screen that, for certain scene ranges, first recommends a gun and waits for the
 * player to choose it or keep the current one. It then shows the saved mission objective and,
 * after three seconds, loads the next scene by build index.
 */
using UnityEngine;

public class LoadingScreenScript : MonoBehaviour
{
	public GUIStyle missionObjective;
	public GUIStyle button;
	public GameObject loadingText;
	public GameObject[] guns;
	bool load;
	bool loadStarted;
	bool startTimer;
	int gunIndex;
	float timer;
	
	void Start()
	{
		// Time.deltaTime is scaled, so the 3-second timer would never finish with timeScale at 0.
		Time.timeScale = 1.0f;
		button.fontSize = Screen.width * 20 / 1000;
		gunIndex = 0;
		timer = 0.0f;
		load = false;
		loadStarted = false;
		startTimer = false;
		
		if(Application.loadedLevel == 1)
		{
			PlayerPrefs.SetString("MissionObjective", string.Empty);
		}
		
		missionObjective.fontSize = Screen.width * 40 / 1000;
		
		// Scenes 9 to 15 recommend gun 1 unless Gun is already 1 or 2. Scenes 17 and up recommend
		// gun 2 unless it is already 2. Every other scene, including 16, loads at once.
		if(Application.loadedLevel >= 9 && Application.loadedLevel <= 15)
		{
			if(PlayerPrefs.GetInt("Gun") == 1 || PlayerPrefs.GetInt("Gun") == 2)
			{
				load = true;
			}
			else
			{
				guns[1].SetActive(true);
				gunIndex = 1;
			}
		}
		else if(Application.loadedLevel >= 17)
		{
			if(PlayerPrefs.GetInt("Gun") == 2)
			{
				load = true;
			}
			else
			{
				guns[2].SetActive(true);
				gunIndex = 2;
			}
		}
		else
		{
			load = true;
		}
	}
	
	void Update()
	{
		// loadStarted makes this setup run once; it also hides any gun shown for the
		// recommendation.
		if(load == true && loadStarted == false)
		{
			loadStarted = true;
			loadingText.SetActive(true);
			for(int i=0; i<guns.Length; i++)
			{
				guns[i].SetActive(false);
			}
			startTimer = true;
		}
		
		if(startTimer == true)
		{
			timer += Time.deltaTime;
			if(timer >= 3.0f)
			{
				startTimer = false;
				LoadNext();
			}
		}
	}
	
	void LoadNext()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	void OnGUI()
	{
		if(load == true)
		{
			GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.575f, Screen.width*0.5f, Screen.height*0.2f), "" + PlayerPrefs.GetString("MissionObjective"), missionObjective);
		}
		else
		{
			GUI.Label(new Rect(Screen.width*0.25f, Screen.height*0.1f, Screen.width*0.5f, Screen.height*0.2f), "The Recommended Gun For this Hunt is", missionObjective);
			if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.75f, Screen.width*0.3f, Screen.height*0.1f), "CHOOSE", button))
			{
				load = true;
				// Saves the recommended index, so choosing on scene 12 stores Gun = 1.
				PlayerPrefs.SetInt("Gun", gunIndex);
			}
			else if(GUI.Button(new Rect(Screen.width*0.35f, Screen.height*0.875f, Screen.width*0.3f, Screen.height*0.1f), "CONTINUE WITH CURRENT GUN", button))
			{
				load = true;
			}
		}
	}
}
