/*
 * Counts down 60 seconds until LandingPoint.reachedFirstLP is set, showing the whole seconds on
 * screen and calling Pause.GameOver when time runs out.
 */
using UnityEngine;
using System.Xml.XPath;
public class LevelTimer : MonoBehaviour
{
	Pause pause;
	
	float timer = 60.0f;
	public GUIStyle timerText;
	
	void Start()
	{
		// The font is 7.5% of screen width in integer math; for 1280 px, 1280 × 75 / 1000 = 96.
		timerText.fontSize = Screen.width * 75 / 1000;
	}
	
	void Awake()
	{
		pause = gameObject.GetComponent<Pause>();
	}
	
	void Update()
	{
		if(LandingPoint.reachedFirstLP == false)
		{
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				timer = 0;
				pause.GameOver();
			}
		}
	}
	
	void OnGUI()
	{
		if (Pause.paused == false && LandingPoint.reachedFirstLP == false)
		{
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 0.75f);
			// Floor of the remaining time; the countdown stops at zero, where the game is over.
			GUI.Label (new Rect (Screen.width*0.37f, Screen.height*0.025f, Screen.width*0.25f, Screen.height*0.25f), "" + Mathf.FloorToInt(timer), timerText);
		}
	}
}
