/*
 * Runs a level's multi-stage mission: it picks the starting stage and direction from the saved
 * LoadedLevel value, fades the screen to black once the static reached flag is raised, then either
 * clears the level or reloads the same scene at the next stage. The stage
 * (LevelControl.currentState) and direction (LevelControl.reverse) are statics, so they survive
 * the reload and carry progress from one pass to the next. Awake must run before Start, which
 * hands the chosen stage to LevelControl.ChangeState. The Get methods let other scripts fetch the
 * spawn and target transforms that fit the current level, stage and direction.
 */
using UnityEngine;
using System.Xml.XPath;
public class LevelScript : MonoBehaviour
{
	/// <summary>
	/// Raised by other code when the goal is reached; Update clears it on the same frame it sees
	/// it, so one raise starts one fade.
	/// </summary>
	public static bool reached;
	bool blackout;
	bool done;
	/// <summary>
	/// Set once the fade reaches full opacity; together with done it triggers the end-of-fade step
	/// a single time.
	/// </summary>
	bool screenIsBlack;
	float fadeAlpha;
	public Transform heliPosition;
	public Transform[] dummyTruckPosition = new Transform[6];
	public Transform[] dummyTruckPosition2 = new Transform[6];
	public Transform[] truckPosition = new Transform[3];
	public Transform[] truckPoint = new Transform[3];
	public Transform[] truckPoint2 = new Transform[3];
	public Transform[] excavPoint = new Transform[3];
	public Transform[] roadSnowPosition = new Transform[3];
	public Transform[] dummyTruckTrailer = new Transform[3];
	public Transform[] dummyTrailerPosition = new Transform[3];
	public Texture2D blackT;
	LevelControl levelCTRL;
	
	void Start()
	{
		// Statics keep their values across scene reloads, so the arrival flag is cleared here
		// before the new pass can act on an old value.
		reached = false;
		blackout = false;
		done = false;
		screenIsBlack = false;
		fadeAlpha = 0.0f;
		
		levelCTRL.ChangeState();
	}
	
	void Awake()
	{
		// Fetched in Awake so that Start, which Unity runs after every Awake, can use it.
		levelCTRL = gameObject.GetComponent<LevelControl>();
		// Levels 1 to 5 force a fixed stage and direction on every load. Levels 6 to 8 set a
		// starting stage only when currentState is 0, so after a reload the stage advanced by
		// Update is kept.
		switch(PlayerPrefs.GetInt("LoadedLevel"))
		{
		case 1:
			LevelControl.currentState = 1;
			LevelControl.reverse = false;
			break;
		case 2:
			LevelControl.currentState = 2;
			LevelControl.reverse = false;
			break;
		case 3:
			LevelControl.currentState = 3;
			LevelControl.reverse = false;
			break;
		case 4:
			LevelControl.currentState = 2;
			LevelControl.reverse = true;
			break;
		case 5:
			LevelControl.currentState = 1;
			LevelControl.reverse = true;
			break;
		case 6:
			if(LevelControl.currentState == 0)
			{
				LevelControl.currentState = 1;
				LevelControl.reverse = false;
			}
			break;
		case 7:
			if(LevelControl.currentState == 0)
			{
				LevelControl.currentState = 2;
				LevelControl.reverse = true;
			}
			break;
		case 8:
			if(LevelControl.currentState == 0)
			{
				LevelControl.currentState = 1;
				LevelControl.reverse = false;
			}
			break;
		default:
			break;
		}
		
		// Catches any LoadedLevel without a case, including 0, so the stage is never 0 when Start
		// runs.
		if(LevelControl.currentState == 0)
		{
			LevelControl.currentState = 1;
			LevelControl.reverse = false;
		}
	}
	
	void Update()
	{
		if(blackout == true)
		{
			// Lerping toward 1.2 rather than 1.0 lets the alpha actually cross 1.0 in finite time;
			// toward 1.0 it would only approach it. At 60 fps the first step is 0 + 1.2 × 0.0167 ≈
			// 0.02.
			fadeAlpha = Mathf.Lerp(fadeAlpha, 1.2f, Time.deltaTime);
			if(fadeAlpha >= 1.0f)
			{
				fadeAlpha = 1.0f;
				screenIsBlack = true;
			}
		}
		
		// Levels 1 to 5 are single-pass missions. For levels 6, 7 and 8 the mission completes only
		// on the last stage of their run, which is the stage where the block below calls
		// LevelClear.
		if(reached == true)
		{
			reached = false;
			blackout = true;
			if(PlayerPrefs.GetInt("LoadedLevel") < 6 && PlayerPrefs.GetInt("LoadedLevel") > 0)
			{
				Pause.missionCompleting = true;
			}
			else if(PlayerPrefs.GetInt("LoadedLevel") == 6 && LevelControl.currentState == 3)
			{
				Pause.missionCompleting = true;
			}
			else if(PlayerPrefs.GetInt("LoadedLevel") == 7 && LevelControl.currentState == 1)
			{
				Pause.missionCompleting = true;
			}
			else if(PlayerPrefs.GetInt("LoadedLevel") == 8 && LevelControl.currentState == 1 && LevelControl.reverse == true)
			{
				Pause.missionCompleting = true;
			}
		}
		
		if(screenIsBlack == true && done == false)
		{
			// Guard so that LevelClear or the scene reload is issued on one frame only, even
			// though the screen stays black on later frames.
			done = true;
			if(PlayerPrefs.GetInt("LoadedLevel") < 6 && PlayerPrefs.GetInt("LoadedLevel") > 0)
			{
				levelCTRL.LevelClear();
			}
			else if(LevelControl.reverse == false)
			{
				LevelControl.currentState ++;
				// Forward run: level 6 goes 1→2→3 and clears when the stage would become 4. Levels
				// 7 and 8 instead turn around at stage 2 in reverse and reload.
				if(LevelControl.currentState > 3)
				{
					if(PlayerPrefs.GetInt("LoadedLevel") != 6)
					{
						LevelControl.currentState = 2;
						LevelControl.reverse = true;
						Application.LoadLevel(Application.loadedLevel);
					}
					else
					{
						levelCTRL.LevelClear();
					}
				}
				else
				{
					Application.LoadLevel(Application.loadedLevel);
				}
			}
			else
			{
				// The reverse run counts down. For example, level 8 after turning around goes 2→1,
				// and the step past stage 1 clears the level. Level 7 starts here at stage 2, so
				// it clears after two passes.
				LevelControl.currentState --;
				if(LevelControl.currentState < 1)
				{
					levelCTRL.LevelClear();
				}
				else
				{
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}
	
	public Transform GetHeliPosition()
	{
		return heliPosition;
	}
	
	/// <summary>
	/// Level 1 uses slot 0; every other level uses slot 4 going forward and slot 5 in reverse, so
	/// slots 1 to 3 are never returned.
	/// </summary>
	public Transform GetDummyTruckPosition()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 1)
		{
			return dummyTruckPosition[0];
		}
		if(!LevelControl.reverse)
		{
			return dummyTruckPosition[4];
		}
		return dummyTruckPosition[5];
	}
	
	/// <summary>
	/// Same choice as GetDummyTruckPosition, except that level 1 reads dummyTruckPosition2; the
	/// other branches still read dummyTruckPosition.
	/// </summary>
	public Transform GetDummyTruckPosition_level8()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 1)
		{
			return dummyTruckPosition2[0];
		}
		if(!LevelControl.reverse)
		{
			return dummyTruckPosition[4];
		}
		return dummyTruckPosition[5];
	}
	
	/// <summary>
	/// Going forward it reads truckPoint2 (level 2 → 0, level 6 → 1, others → 2). In reverse it
	/// reads truckPosition (level 4 → 0, level 7 → 1, others → 2).
	/// </summary>
	public Transform GetTruckPosition_level8()
	{
		if(!LevelControl.reverse)
		{
			if(PlayerPrefs.GetInt("LoadedLevel") == 2)
			{
				return truckPoint2[0];
			}
			if(PlayerPrefs.GetInt("LoadedLevel") == 6)
			{
				return truckPoint2[1];
			}
			return truckPoint2[2];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 4)
		{
			return truckPosition[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 7)
		{
			return truckPosition[1];
		}
		return truckPosition[2];
	}
	
	/// <summary>
	/// Same branch order as GetTruckPoint, but it uses truckPoint2 and, for level 5,
	/// dummyTruckPosition2.
	/// </summary>
	public Transform GetTruckPoint_level8()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 1 || PlayerPrefs.GetInt("LoadedLevel") == 4)
		{
			return truckPoint2[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 5)
		{
			Transform temp = dummyTruckPosition2[0];
			// Transform is a reference type, so this moves the scene object itself down 2 units on
			// y, and each further call lowers it again.
			temp.position -= new Vector3(0.0f, 2.0f, 0.0f);
			return temp;
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 6)
		{
			return truckPoint2[1];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 7)
		{
			if(LevelControl.currentState == 2)
			{
				return truckPoint2[1];
			}
			Transform temp = dummyTruckPosition[2];
			temp.position -= new Vector3(0.0f, 2.0f, 0.0f);
			return temp;
		}
		if(!LevelControl.reverse)
		{
			return truckPoint2[2];
		}
		if(LevelControl.currentState == 2)
		{
			return truckPoint2[2];
		}
		Transform temp2 = dummyTruckPosition[4];
		temp2.position -= new Vector3(0.0f, 2.0f, 0.0f);
		return temp2;
	}
	
	/// <summary>
	/// Going forward it reads truckPoint, in reverse truckPosition. Within each, levels 2/6 or 4/7
	/// pick slots 0/1, and every other level gets slot 2.
	/// </summary>
	public Transform GetTruckPosition()
	{
		if(!LevelControl.reverse)
		{
			if(PlayerPrefs.GetInt("LoadedLevel") == 2)
			{
				return truckPoint[0];
			}
			if(PlayerPrefs.GetInt("LoadedLevel") == 6)
			{
				return truckPoint[1];
			}
			return truckPoint[2];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 4)
		{
			return truckPosition[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 7)
		{
			return truckPosition[1];
		}
		return truckPosition[2];
	}
	
	/// <summary>
	/// The checks run in order: levels 1 and 4, then 5, 6 and 7, then by direction. In reverse at
	/// stage 2 it returns truckPoint[2]; at any other reverse stage it returns a lowered
	/// dummyTruckPosition[4].
	/// </summary>
	public Transform GetTruckPoint()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 1 || PlayerPrefs.GetInt("LoadedLevel") == 4)
		{
			return truckPoint[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 5)
		{
			Transform temp = dummyTruckPosition[0];
			// The returned transform is the shifted scene object itself, not a copy.
			temp.position -= new Vector3(0.0f, 2.0f, 0.0f);
			return temp;
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 6)
		{
			return truckPoint[1];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 7)
		{
			if(LevelControl.currentState == 2)
			{
				return truckPoint[1];
			}
			Transform temp = dummyTruckPosition[2];
			temp.position -= new Vector3(0.0f, 2.0f, 0.0f);
			return temp;
		}
		if(!LevelControl.reverse)
		{
			return truckPoint[2];
		}
		if(LevelControl.currentState == 2)
		{
			return truckPoint[2];
		}
		Transform temp2 = dummyTruckPosition[4];
		temp2.position -= new Vector3(0.0f, 2.0f, 0.0f);
		return temp2;
	}
	
	/// <summary>
	/// Levels 2 and 3 share slot 0, level 6 uses slot 1, and all others slot 2; GetRoadSnowPosition
	/// follows the same mapping.
	/// </summary>
	public Transform GetExcavPoint()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 2 || PlayerPrefs.GetInt("LoadedLevel") == 3)
		{
			return excavPoint[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 6)
		{
			return excavPoint[1];
		}
		return excavPoint[2];
	}
	
	public Transform GetRoadSnowPosition()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 2 || PlayerPrefs.GetInt("LoadedLevel") == 3)
		{
			return roadSnowPosition[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 6)
		{
			return roadSnowPosition[1];
		}
		return roadSnowPosition[2];
	}
	
	public Transform GetDummyTruckTrailerPosition()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 3)
		{
			return dummyTruckTrailer[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 6)
		{
			return dummyTruckTrailer[1];
		}
		return dummyTruckTrailer[2];
	}
	
	/// <summary>
	/// Levels 2 and 4 → slot 0, levels 6 and 7 → slot 1, all others → slot 2.
	/// </summary>
	public Transform GetDummyTrailerPosition()
	{
		if(PlayerPrefs.GetInt("LoadedLevel") == 2 || PlayerPrefs.GetInt("LoadedLevel") == 4)
		{
			return dummyTrailerPosition[0];
		}
		if(PlayerPrefs.GetInt("LoadedLevel") == 6 || PlayerPrefs.GetInt("LoadedLevel") == 7)
		{
			return dummyTrailerPosition[1];
		}
		return dummyTrailerPosition[2];
	}
	
	void OnGUI()
	{
		// Drawing is skipped while Pause.paused is set.
		if(blackout == true && Pause.paused == false)
		{
			// The black texture fades in from clear to opaque.
			GUI.color = new Color(1.0f, 1.0f, 1.0f, fadeAlpha);
			// GUI.color tints the texture, so its alpha leaves the full-screen rectangle partly
			// see-through until fadeAlpha reaches 1.
			GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), blackT);
		}
	}
}
