/*
 * Runs a timed deer-hunting round: while Gun.allowShoot is set it spawns a random deer every
 * instantiationGapTime seconds and counts levelTime down, setting GamePlayScript.gameOver when it
 * reaches zero.
 */
using UnityEngine;

public class LevelControlScript : MonoBehaviour {

	public GameObject[] deer;

	public Transform[] deerSpawnPoint;
	
	public Transform[] walkPoints;
	
	public Transform[] runPointsLeft;
	public Transform[] runPointsRight;
	public Transform[] shotTextPoints;
	public GameObject canvas;
	
	public float levelTime;
	private float timer;
	public float instantiationGapTime = 4.0f;

	public GUIStyle timerStyle;
	public bool headShots = true;
	public bool bodyShots = true;
	
	// Use this for initialization
	void Start () {
		timerStyle.fontSize = Screen.width*30/1000;
		// Starting at the full gap makes the first deer spawn on the first Update that allows
		// shooting.
		timer = instantiationGapTime;
	}
	
	void SpawnDeer ()
	{
		// The integer Range excludes its maximum, so only spawn points 0 and 1 are used; 0 pairs
		// with the right run paths and 1 with the left.
		int temp = Random.Range (0, 2);
		Vector3 pos = deerSpawnPoint[temp].position;

		Quaternion rot = deerSpawnPoint[temp].rotation;
		GameObject obj  = Instantiate (deer[Random.Range (0, deer.Length)], pos, rot) as GameObject;
		obj.GetComponent<AnimalBehavior> ().walkPoints = walkPoints;
		
		if (temp == 0) //right
		{
			// GetComponentsInChildren includes the chosen path object's own transform as the first
			// point.
			obj.GetComponent<AnimalBehavior> ().runningPoints = runPointsRight[Random.Range (0, runPointsRight.Length)].GetComponentsInChildren<Transform> ();
		}
		else
		{
			obj.GetComponent<AnimalBehavior> ().runningPoints = runPointsLeft[Random.Range (0, runPointsLeft.Length)].GetComponentsInChildren<Transform> ();
		}

		obj.GetComponent<AnimalBehavior> ().headShot = headShots;
		obj.GetComponent<AnimalBehavior> ().bodyShot = bodyShots;
		obj.GetComponent<AnimalBehavior> ().shotTextPoints = shotTextPoints;
		obj.GetComponent<AnimalBehavior> ().canvas = canvas;
		obj.GetComponent<AnimalBehavior> ().DirectRunState ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Gun.allowShoot)
		{
			timer += Time.deltaTime;
			if (timer >= instantiationGapTime)
			{
				timer = 0.0f;
				SpawnDeer ();
			}
		}
				
		// Unlike spawning, the countdown stops while the game is paused, cleared or over.
		if (Gun.allowShoot && !GamePlayScript.pause && !GamePlayScript.levelClear && !GamePlayScript.gameOver)
		{
			levelTime -= Time.deltaTime;
		}

		if (levelTime <= 0.0f)
		{
			levelTime = 0.0f;
			if (!GamePlayScript.gameOver)
			{
				GamePlayScript.gameOver = true;
			}
		}
	}

	void OnGUI ()
	{
		if (Gun.allowShoot && !GamePlayScript.pause && !GamePlayScript.levelClear && !GamePlayScript.gameOver)
		{
			// Shows whole seconds left, rounding down: 12.7 shows as 12.
			GUI.Label(new Rect(Screen.width * 0.49f,Screen.height*0.09f,Screen.width*0.3f,Screen.height*0.1f), string.Empty +
		           Mathf.FloorToInt (levelTime), timerStyle);
		}
	}
}
