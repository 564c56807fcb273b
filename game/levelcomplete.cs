/*
 * Runs a 3-second hold timer while the Player-tagged object stays in this trigger, then marks the
 * level clear. Start picks the entry clip from the loadlevel key. Update advances the timer, shows
 * the canvas and computes the percentage that OnGUI draws. At 3 s the device vibrates and
 * gameplay_manager.level_clear_bool is set.
 */
using UnityEngine;

public class levelcomplete : MonoBehaviour
{


    public GUIStyle timerText;

    public bool reverseParking;

    private bool startTimer;
    public GameObject canvas;
    /// <summary>
    /// This is static so that fillthisimage2 can read it for its fill amount (timer / 3). Start and
    /// OnTriggerExit reset it to 0.
    /// </summary>
    public static float timer;

    int time;

    bool done;

    float fill_cent;

    AudioClip enter_area;

    void Awake()
    {
    }
    void Start()
    {

        fill_cent = 0.0f;

        // Values 4, 9 and any value not listed leave enter_area unassigned.
        if(PlayerPrefs.GetInt("loadlevel") == 1
           || PlayerPrefs.GetInt("loadlevel") == 6 
           || PlayerPrefs.GetInt("loadlevel") == 7 
           || PlayerPrefs.GetInt("loadlevel") == 12)
        {
            enter_area = Resources.Load("Sounds/Dino roar", typeof(AudioClip)) as AudioClip;
        }
        if (PlayerPrefs.GetInt("loadlevel") == 2
           || PlayerPrefs.GetInt("loadlevel") == 3
           || PlayerPrefs.GetInt("loadlevel") == 5
           || PlayerPrefs.GetInt("loadlevel") == 8
           || PlayerPrefs.GetInt("loadlevel") == 10
           || PlayerPrefs.GetInt("loadlevel") == 11)
        {
            enter_area = Resources.Load("Sounds/reached", typeof(AudioClip)) as AudioClip;
        }

        done = false;
        timer = 0;
        startTimer = false;

        timerText.fontSize = Screen.width * 75 / 1000;

    }

    // Update is called once per frame
    void Update()
    {
        if (startTimer)
        {
           
                    canvas.SetActive(true);
               
            
            timer += Time.deltaTime;
            time = Mathf.FloorToInt(3.0f - timer);
            fill_cent = timer / 3;
            // This rounds to two decimals for the label: a timer of 1.234 gives 0.41133, which
            // rounds to 0.41 and is shown as 41%.
            fill_cent = Mathf.Round(fill_cent * 100) / 100;

            if (timer >= 3.0f)
            {
                startTimer = false;
                // done is reset only in Start, so reaching 3 s again after re-entering does not
                // repeat this block.
                if (!done)
                {
                    
                        Handheld.Vibrate();
                        gameplay_manager.level_clear_bool = true;
                    
                    
                    done = true;
                }
            }
        }

        else
        {
            canvas.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            audio.PlayOneShot(enter_area);
            startTimer = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            fill_cent = 0.0f;
            // Leaving before 3 s discards progress, and the next entry starts from zero.
            startTimer = false;
            timer = 0;
        }
    }

    void OnGUI()
    {
        if (startTimer)
        {
            GUI.Label(new Rect(Screen.width * 0.452f, Screen.height * 0.4f, 
                Screen.width * 0.1f, Screen.height * 0.1f), "" + (fill_cent * 100) + "%", timerText);

        }
        
    }


}
