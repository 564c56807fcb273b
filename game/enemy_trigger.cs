/*
 * Runs the attack and pause controls from an on-screen button prefab. Awake creates the prefab and
 * caches its fire and pause textures. OnGUI tests those textures against the mouse, the K key and
 * touches, sets fire_button, and uses Invoke to schedule attack_disable and disable, which bound
 * each attack. While fire_button is set, Update keeps the attack sound going and cross-fades the
 * attack animation. Pause state is shared through gameplay_manager.pause_bool and PlayerPrefs
 * keys.
 */
using UnityEngine;

public class enemy_trigger : MonoBehaviour {

    /// <summary>
    /// This is false from a mouse or K attack until disable runs 1.5 s later, and presses are
    /// ignored in that time.
    /// </summary>
    bool allow_attack_bool;
    bool once;

    GameObject Buttons;
    GUITexture fire_button_tex;
    GUITexture PauseT;
    public GameObject mainCanvas;
    bool fire_button;

    public AnimationClip attack_anim;

    GameObject attack_audio;

    public GUIStyle text_style;

    void Awake()
    {
        Buttons = Instantiate(Resources.Load("Buttons22", typeof(GameObject))) as GameObject;
        fire_button_tex = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
        PauseT = Buttons.transform.FindChild("Pause").GetComponent<GUITexture>();
    }

    // Use this for initialization and zero all the parameter names before every mission
    void Start () {
        allow_attack_bool = true;

        PlayerPrefs.SetInt("11", 0);
        PlayerPrefs.SetInt("22", 0);
        PlayerPrefs.SetInt("33", 0);
        PlayerPrefs.SetInt("44", 0);
        PlayerPrefs.SetInt("55", 0);
        PlayerPrefs.SetInt("66", 0);
        PlayerPrefs.SetInt("77", 0);

        // Integer arithmetic scales the font with screen width: 1200 px gives 50, and 800 px gives
        // 33 (20000 / 600, truncated).
        text_style.fontSize = Screen.width * 25 / 600;

        PlayerPrefs.SetInt("attack_button", 0);

        PlayerPrefs.SetInt("resume", 1);

        fire_button = false;        
	}



	// Update is called once per frame
	void Update () {


        if (PlayerPrefs.GetInt("resume_button") == 1)
        {
            Buttons.SetActive(true);
            PlayerPrefs.SetInt("resume_button", 0);
        }


        if (gameplay_manager.pause_bool == false)
        {
            // Escape hides the buttons and sets the shared pause flag. Unlike the touch path, it
            // leaves Time.timeScale and the Pause key unchanged.
            if (Input.GetKey(KeyCode.Escape))
            {
                Buttons.SetActive(false);
                gameplay_manager.pause_bool = true;
            }
        }





        if (fire_button)
        {
            if (GameObject.Find("attack Audio").GetComponent<AudioSource>().isPlaying == false || GameObject.Find("attack Audio").GetComponent<AudioSource>().audio.mute == true)
            {
                GameObject.Find("attack Audio").GetComponent<AudioSource>().audio.mute = false;
                GameObject.Find("attack Audio").GetComponent<AudioSource>().Play();
            }
            GameObject.Find("PlayerSolider").GetComponent<Animation>().CrossFade("Allosaurus_Attack01", 0.5f, PlayMode.StopAll);
        }
	}


    void attack_disable()
    {
        allow_attack_bool = false;
    }

    void disable()
    {
        allow_attack_bool = true;
        PlayerPrefs.SetInt("attack_button", 0);
        fire_button = false;

        GameObject.Find("attack Audio").GetComponent<AudioSource>().audio.mute = true;
    }




    void OnGUI()
    {


        // allow_attack_bool gates both the mouse press on the button and the K key.
        if ((Input.GetMouseButton(0) && fire_button_tex.HitTest(Input.mousePosition) 
            || Input.GetKey(KeyCode.K)) && allow_attack_bool)
        {
            fire_button = true;
            // attack_disable goes through Invoke even with no delay, so it runs after this pass.
            // disable, 1.5 s later, ends the attack and allows presses again.
            Invoke("attack_disable", 0f);
            Invoke("disable", 1.5f);
        }




        foreach (Touch touch in Input.touches)
        {


            // Unlike the mouse path, this never clears allow_attack_bool. While the touch stays
            // stationary, each pass sets fire_button again and queues another disable 0.9 s later.
            if (touch.phase == TouchPhase.Stationary &&
                fire_button_tex.HitTest(touch.position) && allow_attack_bool)
            {
                PlayerPrefs.SetInt("attack_button", 1);
                fire_button = true;
                Invoke("disable", 0.9f);
            }

            else if (touch.phase == TouchPhase.Ended && fire_button_tex.HitTest(touch.position))
            {

            }


            if (gameplay_manager.pause_bool == false)
            {
                if (touch.phase == TouchPhase.Stationary && PauseT.HitTest(touch.position))
                {
                    PlayerPrefs.SetInt("Pause", 1);
                    // Invoke delays run on scaled time, so a timeScale of 0 also holds pending
                    // calls such as disable.
                    Time.timeScale = 0;
                    Buttons.SetActive(false);
                    gameplay_manager.pause_bool = true;
                }
            }


        }
     }




}
