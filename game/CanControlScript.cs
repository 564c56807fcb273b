/*
 * Drives a player truck in a Unity scene: it reads mouse, keyboard and touch input against
 * on-screen GUITexture buttons and a drawn steering wheel, and turns that into motor torque, brake
 * torque and steer angle on four WheelColliders. It also spins and turns the wheel meshes to
 * match. Awake loads the button prefab, textures and sounds that Start then sets up, so Start
 * relies on Awake having run first. Update handles gear shifting, health, speed, input and wheel
 * centring each frame, while OnGUI draws the start prompt, health bar, gear handle and rotated
 * wheel. State is shared through gameplay_manager's static flags and several PlayerPrefs keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CanControlScript : MonoBehaviour
{
    bool levelClear;
    public GUISkin skin;
	  /// <summary>
	  /// Font sizes for these styles are set in Start as a fraction of the screen width.
	  /// </summary>
	  public GUIStyle marksStyle, timerStyle, speedStyle, pauseStyle, cameraStyle, gamePauseStyle, textStyle,writingStyle;
    public GameObject halo1,halo2;
    /// <summary>
    /// Legacy particle emitters; smoke starts when health reaches zero, rearSmoke runs while the
    /// engine is on within the speed window checked in Update.
    /// </summary>
    public ParticleEmitter smoke,rearSmoke;

    public WheelCollider FL;
    public WheelCollider FR;
    public WheelCollider RL;
    public WheelCollider RR;

    public Text marksDisplay;
    public GameObject mainCanvas;

    /// <summary>
    /// Minutes, seconds and fraction fields for a timer display; Start and OnGUI do not fill or
    /// draw them.
    /// </summary>
    int mins, secs, frac;
    public float GoalTimer;

    public Transform FL_Transform;
    public Transform FR_Transform;
    public Transform RL_Transform;
    public Transform RR_Transform;
	/// <summary>
	/// Limit on SteerWheelAngle in both directions, in degrees of on-screen wheel rotation; Update
	/// divides by 20 for the collider steer angle, so 500 gives at most 25 degrees.
	/// </summary>
	public float SteerMaxAngle = 500f;
    /// <summary>
    /// Collider steer angle derived each frame from SteerWheelAngle / 20; for example a wheel
    /// turned 200 degrees gives 10.
    /// </summary>
    public float steerAngle; 
    public float TopSpeed;
    public float ReverseTopSpeed;
    /// <summary>
    /// Rounded ground speed recomputed from FL's rpm each frame; its sign follows the wheel's spin
    /// direction.
    /// </summary>
    public float CurrentSpeed;
    /// <summary>
    /// Button textures found under the instantiated Buttons prefab in Awake; each press-and-hold
    /// button has a normal and a touched variant that Update swaps by activating one and
    /// deactivating the other.
    /// </summary>
    private GUITexture AccTexture,AccTouchedTexture,BrakeTexture,BrakeTouchedTexture,PauseT,gearT,carOFF_T,carON_T,dashBoard_T;
    private Texture2D truckHealthTex,gearHandleTex;
    /// <summary>
    /// Fraction of the full health bar currently drawn, eased toward truckHealth / 100 each frame
    /// so the bar shrinks smoothly after a hit.
    /// </summary>
    private float truckHealthTexWidth;
    /// <summary>
    /// reverse is true only after a gear shift finishes at gearVal 0, and it selects negative
    /// torque on the accelerator.
    /// </summary>
    private bool reverse,area_bool;
    private AudioClip click,back,CarCrash,carEngineFX,startUpFX,marksAddFX,marksSubFX,air_brake,enter_area;
    /// <summary>
    /// Set once health hits zero so the game-over timer is scheduled only once and touch input
    /// stops being handled.
    /// </summary>
    bool zeroHealth;
    [HideInInspector]
    public bool seatBelt,carON,allowSeatBelt,allowPause;
    public float SteerWheelSize;
    public Texture2D steeringWheelTexture;
    /// <summary>
    /// Current on-screen wheel rotation in degrees; positive when the wheel is turned to the right
    /// of its centre, clamped to plus or minus SteerMaxAngle.
    /// </summary>
    float SteerWheelAngle;
    /// <summary>
    /// Lets the air brake sound play once per brake press; brake presses clear it and accelerator
    /// presses set it again.
    /// </summary>
    bool brake_bool=true;
    public bool WheelTouched;

    /// <summary>
    /// Finger id of the touch holding the steering wheel; it stays -1 until a touch grabs the
    /// wheel.
    /// </summary>
    int touchId = -1;

    /// <summary>
    /// Offset added to the wheel rect's centre to pick the pivot that OnGUI rotates the wheel
    /// texture around.
    /// </summary>
    public Vector2 steeringWheelPivotPos = Vector2.zero;
    public static bool rotate_wheel_bool;
    /// <summary>
    /// Degrees per second the wheel returns toward centre once released; Start sets it to 600,
    /// replacing any Inspector value.
    /// </summary>
    public float WheelBackSpeed = 200f;
    public static bool speed_check_bool;

    [HideInInspector]
    public bool trafficLightCrossed, offRoad;
    /// <summary>
    /// SteerWheelRect is where the wheel is drawn, in GUI coordinates with y measured from the top;
    /// SteerWheelRect2 is a slightly larger area that accepts grabs.
    /// </summary>
    Rect SteerWheelRect, SteerWheelRect2;
    /// <summary>
    /// Wheel centre in screen coordinates with y measured from the bottom, the same space as touch
    /// and mouse positions.
    /// </summary>
    Vector2 SteerWheelCenter;
    /// <summary>
    /// Unsigned angle of the grabbing point from the previous frame, used to turn the next frame's
    /// angle into a change.
    /// </summary>
    float SteerWheelTempAngle;
    Vector2 touchPos;
    private Texture GPBG, LCBG,color_bg;
    private GameObject Buttons;
    private float truckHealth;
    /// <summary>
    /// Until this static flag is true, touch driving is ignored and the health bar, gear handle and
    /// wheel are not drawn.
    /// </summary>
    public static bool started;
    public void check_buttons_false(){
    	Buttons.SetActive (false);
    }
    public void check_buttons_true(){
    	Buttons.SetActive (true);
    }
    /// <summary>
    /// When true, the accelerator and gear controls ignore input; brake and power buttons are not
    /// gated by it.
    /// </summary>
    public bool DisableButtons;
    /// <summary>
    /// Resets per-level state; it runs after Awake, so Buttons, the button textures and the audio
    /// clips are already loaded when it uses them.
    /// </summary>
    void Start()
    {
    	
        positive1 = false;
        promptAlpha = 1;

        if (Application.loadedLevel == 8) {
            check_buttons_true ();
        }

        level_gameover_bool = false;
        level_clear_bool = false;
        // PlayerPrefs persist between runs, so these keys are reset here to keep values from a
        // previous session from carrying into this level.
        PlayerPrefs.SetInt ("traila_drop",0);
        speed_check_bool = false;
        PlayerPrefs.SetInt ("reverse_bool", 0);
        PlayerPrefs.SetInt ("speed_check_bool", 0);
        rotate_wheel_bool = false;
        levelClearAd = false;
        gameOverAd = false;

        // Scene names Level_1 to Level_10 pick one flag by parity; for example Level_4 sets
        // gameOverAd and Level_7 sets levelClearAd, while any other name leaves both false.
        for (int i = 1; i <= 10; i++) {
            if (Application.loadedLevelName == "Level_"+i.ToString()) {
                if (i % 2 == 0) {
                    gameOverAd = true;
                } else
                    levelClearAd = true;
            }
        }
        

        offRoad = false;
        trafficLightCrossed = false;
        nextLevelUnlocked=false;
        // carEngineFX was loaded in Awake, so it is available here; PlayMyAudio later plays this
        // clip on the main AudioSource.
        audio.clip = carEngineFX;
        allowSeatBelt=false;
        allowPause=true;
        smoke.emit=false;
        gearValPositive=false;
        moveGear=false;
        rearSmoke.emit=false;
        seatBelt = false;
        carON=false;
        gameplay_manager.level_clear_bool=false;
        // The Halo component is fetched by its name and held as a Behaviour, so only its enabled
        // flag is switched to show the brake lights.
        haloLight1=(Behaviour)halo1.GetComponent("Halo");
        haloLight2=(Behaviour)halo2.GetComponent("Halo");
        haloLight1.enabled = false;
        haloLight2.enabled = false;
        carON_T.gameObject.SetActive(carON);
        carOFF_T.gameObject.SetActive(!carON);

		// Integer arithmetic scales each font with screen width; for example a 1280 pixel wide
		// screen gives 1280*25/1000 = 32 for marksStyle and 64 for speedStyle.
		marksStyle.fontSize = Screen.width*25/1000;
		timerStyle.fontSize = Screen.width*40/1000;
		speedStyle.fontSize = Screen.width*50/1000;
		pauseStyle.fontSize = Screen.width*50/1000;
		cameraStyle.fontSize = Screen.width*65/1000;
		gamePauseStyle.fontSize = Screen.width*100/1000;
		textStyle.fontSize = Screen.width*35/1000;
		writingStyle.fontSize = Screen.width*35/1000;

		reverse = false;
        marks = 0;
        // gearVal 1 means forward and 0 means reverse; Update only starts a shift from one of
        // these exact values.
        gearVal = 1f; 
        WheelBackSpeed = 600f; 
        // Resting yaw of each front wheel mesh, kept so Update can add steering to it instead of
        // accumulating rotation.
        initialWheelSteerAngleFL = FL_Transform.localEulerAngles.y;
        initialWheelSteerAngleFR = FR_Transform.localEulerAngles.y;
        TopSpeed = 55f;
        ReverseTopSpeed = -30f;
		val=1;
        zeroHealth = false;
        truckHealthTexWidth = 1f;
        started=false;
        levelClear=false;
        positive=false;
        truckHealthLerp=false;
        // Time.timeScale is global and survives scene loads, and OnGUI sets it to 0 on game over,
        // so it is restored here.
        Time.timeScale = 1f;
        truckHealth = 100f;
        truckHealthVal = 0f;
        // Half-transparent white health bar tint; after a hit Update fades it from red back to
        // this colour.
        truckHealthTexColor = new Color(1f,1f,1f,0.5f);
        normalColor = new Color(1f,1f,1f,1f);
        carSpeed = "000";
        Buttons.SetActive(true);
        DisableButtons = false;
        // Setting the centre of mass overrides the one Unity computes from the colliders, fixing
        // it at a local point half a unit up.
        rigidbody.centerOfMass = new Vector3(0f,0.5f,0f);
        WheelTouched = false;
		// On a 1280x720 screen this rect sits at (25.6, 396) and measures 320 by 320 pixels, since
		// both sides use the screen width.
		SteerWheelRect = new Rect(Screen.width*0.02f,Screen.height*0.55f,Screen.width*0.25f,Screen.width*0.25f);
        SteerWheelRect2 = new Rect(0, Screen.height*0.53f, Screen.width*0.29f, Screen.width*0.29f);        
		// Converts the rect centre to bottom-up screen space: with the 1280x720 numbers above, x =
		// 25.6 + 160 = 185.6 and y = 720 - 396 - 160 = 164.
		SteerWheelCenter = new Vector2(SteerWheelRect.x+SteerWheelRect.width*0.5f, Screen.height-SteerWheelRect.y-SteerWheelRect.height*0.5f);                
        SteerWheelAngle = 0;
        playerAudio = transform.FindChild("CarAudio").gameObject;
        // Sound is muted only when the stored Sound string is exactly FALSE; any other value,
        // including a missing key, turns it on.
        if (PlayerPrefs.GetString ("Sound") == "FALSE") {
            AudioListener.volume = 0;
        } else
            AudioListener.volume = 1;
    }

    /// <summary>
    /// Loads everything Start and Update depend on: the Buttons prefab instance and its child
    /// textures, GUI textures, and the audio clips loaded by resource path.
    /// </summary>
    void Awake() 
    {
        // Clearing restart_button1 lets OnGUI draw the HUD, and setting resume_button to 1 makes
        // OnGUI keep audio unmuted and time running.
        PlayerPrefs.SetInt("restart_button1", 0);
        PlayerPrefs.SetInt("resume_button", 1);
        mainCanvas = GameObject.Find("Canvas");
        Buttons = Instantiate( Resources.Load("Buttons", typeof (GameObject))) as GameObject;
        AccTexture = Buttons.transform.FindChild("Acc").GetComponent<GUITexture>();
        AccTouchedTexture = Buttons.transform.FindChild("AccTouched").GetComponent<GUITexture>();
        BrakeTexture = Buttons.transform.FindChild("Brake").GetComponent<GUITexture>();
        BrakeTouchedTexture = Buttons.transform.FindChild("BrakeTouched").GetComponent<GUITexture>();
        PauseT = Buttons.transform.FindChild("Pause").GetComponent<GUITexture>();
        gearT = Buttons.transform.FindChild("Gear").GetComponent<GUITexture>();
        carON_T = Buttons.transform.FindChild("CarON").GetComponent<GUITexture>();
        carOFF_T = Buttons.transform.FindChild("CarOFF").GetComponent<GUITexture>();
        GPBG = Resources.Load("background", typeof(Texture)) as Texture;
        LCBG = Resources.Load("background", typeof(Texture)) as Texture;
        color_bg = Resources.Load("color_bg", typeof(Texture)) as Texture;
        circle =  Resources.Load("circlee", typeof (Texture2D)) as Texture2D;
        truckHealthTex = Resources.Load("redcolor", typeof (Texture2D)) as Texture2D;
        gearHandleTex = Resources.Load("GearHandleTex", typeof (Texture2D)) as Texture2D;
        click = Resources.Load("Sounds/Click", typeof(AudioClip)) as AudioClip;
        back = Resources.Load("Sounds/Back", typeof(AudioClip)) as AudioClip;
        carEngineFX = Resources.Load("Sounds/Engine", typeof(AudioClip)) as AudioClip;
        startUpFX = Resources.Load("Sounds/EngineStart11", typeof(AudioClip)) as AudioClip;
        marksAddFX = Resources.Load("Sounds/MarksAdd", typeof(AudioClip)) as AudioClip;
        marksSubFX = Resources.Load("Sounds/MarksSubtract", typeof(AudioClip)) as AudioClip;
        CarCrash = Resources.Load("Sounds/truck_crash", typeof(AudioClip)) as AudioClip;
        air_brake= Resources.Load("Sounds/air_brake", typeof(AudioClip)) as AudioClip;
    }

    /// <summary>
    /// Plays a clip on the CarAudio child's AudioSource, which Start looks up, so it can overlap
    /// the engine loop on this object's own source.
    /// </summary>
    public void PlaySound(AudioClip clip)
    {
        playerAudio.audio.PlayOneShot(clip);
    }

    /// <summary>
    /// Starts the engine loop on this object's AudioSource; Update calls it through Invoke after
    /// the start-up sound.
    /// </summary>
    void PlayMyAudio(){
        audio.Play();
    }

    /// <summary>
    /// Runs every frame: finishes gear shifts and the health tint fade, checks for zero health,
    /// measures speed, then applies input to the wheels and updates the steering wheel. Mouse and
    /// keyboard handling is skipped on WP8Player; touch driving only runs while the level is
    /// started and not paused, over or cleared.
    /// </summary>
    void Update()
    {
        // Holding Escape sets the pause flag again on every frame it is held.
        if (Input.GetKey (KeyCode.Escape))
            gameplay_manager.pause_bool = true;

        // A shift eases gearVal toward a target just past its end value, 1.2 or -0.2, so it
        // actually crosses 1 or 0; from 0 the first step reaches 0 + 1.2*0.06 = 0.072.
        if(moveGear) {
            if(gearValPositive) {
                gearVal = Mathf.Lerp(gearVal,1.2f,0.06f);
                if(gearVal>=1f) {
                    gearVal = 1f;
                    gearValPositive = false;
                    reverse = false;
                    moveGear = false;
                }
            }
            else {
                gearVal = Mathf.Lerp(gearVal,-0.2f,0.06f);
                if(gearVal<=0f) {
                    gearVal = 0f;
                    gearValPositive = true;
                    reverse = true;
                    moveGear = false;
                }
            }
        }
        // Eases the health tint's green and blue channels from 0 back toward 1, so the bar flashes
        // red after a hit and fades back to white.
        if(truckHealthLerp) {
            truckHealthVal = Mathf.Lerp(truckHealthVal,1.2f,0.01f);
            if(truckHealthVal >= 1f) {
                truckHealthLerp = false;
                truckHealthVal = 1f;
            }
            truckHealthTexColor = new Color(1f,truckHealthVal,truckHealthVal,0.5f);
        }
        // Engine exhaust smoke shows only while the engine is on and the speed is between -10 and
        // TopSpeed.
        if(CurrentSpeed <= TopSpeed && CurrentSpeed >= -10f && carON) {
            rearSmoke.emit = true;
        } else if(rearSmoke.emit) {
            rearSmoke.emit = false;
        }        
        if(gameplay_manager.gameover_bool || gameplay_manager.pause_bool || gameplay_manager.level_clear_bool) {
            if(Buttons.activeInHierarchy) {
                Buttons.SetActive(false);
            }
        }
        // Health is clamped at zero; at 15 damage per hit, the seventh hit from 100 would reach -5
        // and is stored as 0.
        if(truckHealth < 0) {
            truckHealth = 0;
        }
        truckHealthTexWidth = Mathf.Lerp(truckHealthTexWidth,truckHealth/100f,0.1f);
        // Schedules CallGameOver once, five seconds after health reaches zero, and starts the
        // damage smoke meanwhile.
        if(truckHealth == 0 && !zeroHealth && !gameplay_manager.gameover_bool) {
            zeroHealth = true;
            if(!smoke.emit) {
                smoke.emit = true;
            }
            Invoke("CallGameOver",5f);
        }
        // These checks read CurrentSpeed from the previous frame, since it is recomputed further
        // down.
        if (CurrentSpeed < 0) {
            PlayerPrefs.SetInt ("reverse_bool",1);
        } 
        if (CurrentSpeed > 0) {
            PlayerPrefs.SetInt ("reverse_bool",0);
        }
        if (CurrentSpeed < 0) {
            CurrentSpeed = -CurrentSpeed;
        }

        if (CurrentSpeed == 0) {
            PlayerPrefs.SetInt ("speed_check_bool",0);
            speed_check_bool = false;
        } else {
            PlayerPrefs.SetInt ("speed_check_bool",1);
            speed_check_bool = true;
        }
		
        // Speed from the front-left wheel: for radius 0.5 and 200 rpm this gives 6*0.5*200*60/1000
        // = 36, and a wheel spinning backward gives a negative value.
        CurrentSpeed = 6f * FL.radius * FL.rpm * 60 / 1000;
        CurrentSpeed = Mathf.Round(CurrentSpeed);


        // Shown as three digits of the absolute speed, so 7 becomes 007.
        carSpeed = Mathf.Abs(CurrentSpeed).ToString("000");
        // Engine pitch rises with speed, from 0.75 at standstill to 1.75 at TopSpeed.
        audio.pitch = Mathf.Abs(CurrentSpeed / TopSpeed) + 0.75f;        

        steerAngle = SteerWheelAngle/20;

		if (Application.platform != RuntimePlatform.WP8Player) {
        
        // Holding the mouse on the gear button starts a shift only when gearVal rests at exactly 1
        // or 0, so a hold starts another shift each time one finishes.
        if(Input.GetMouseButton(0) && gearT.HitTest(Input.mousePosition) && !DisableButtons) {
            if(gearVal == 1f || gearVal == 0f) {
                moveGear = true;
            }
        }
        // The accelerator responds to a held mouse press on either accelerator texture or to the W
        // key, but only with the engine on and buttons enabled.
        if ((Input.GetMouseButton(0) && (AccTexture.HitTest(Input.mousePosition) || AccTouchedTexture.HitTest(Input.mousePosition)) || Input.GetKey (KeyCode.W)) && !DisableButtons && carON) {
                brake_bool = true;
                if(AccTexture.gameObject.activeInHierarchy) {
                    AccTexture.gameObject.SetActive(false);
                    AccTouchedTexture.gameObject.SetActive(true);
                }

                if (CurrentSpeed <= TopSpeed && !reverse) {
                   
                    // Torque scales with the physics step; with a 0.02 second fixed step each
                    // wheel gets 300*0.02 = 6.
                    FL.motorTorque = 300* Time.fixedDeltaTime;
                    FR.motorTorque = 300* Time.fixedDeltaTime;
                    RL.motorTorque = 300* Time.fixedDeltaTime;
                    RR.motorTorque = 300* Time.fixedDeltaTime;
                    FL.brakeTorque = 0;
                    FR.brakeTorque = 0;
                    RL.brakeTorque = 0;
                    RR.brakeTorque = 0;
                }

                else if (CurrentSpeed >= ReverseTopSpeed && reverse) {
                    FL.motorTorque = -300* Time.fixedDeltaTime;
                    FR.motorTorque = -300* Time.fixedDeltaTime;
                    RL.motorTorque = -300* Time.fixedDeltaTime;
                    RR.motorTorque = -300* Time.fixedDeltaTime;
                    FL.brakeTorque = 0;
                    FR.brakeTorque = 0;
                    RL.brakeTorque = 0;
                    RR.brakeTorque = 0;
                    
                }
                
                else {
                    FL.motorTorque = 0;
                    FR.motorTorque = 0;
                    RL.motorTorque = 0;
                    RR.motorTorque = 0;

                }

                // If the truck moves against the selected gear, a brake torque of 50 is applied
                // alongside the drive torque.
                if(CurrentSpeed < 0 && !reverse) {
                    FL.brakeTorque = 50;
                    FR.brakeTorque = 50;
                    RL.brakeTorque = 50;
                    RR.brakeTorque = 50;
                }
                else if(CurrentSpeed > 0 && reverse) {
                    FL.brakeTorque = 50;
                    FR.brakeTorque = 50;
                    RL.brakeTorque = 50;
                    RR.brakeTorque = 50;
                }
        }
        else if(Input.GetMouseButtonUp(0)) {
            if (AccTexture.HitTest (Input.mousePosition) || AccTouchedTexture.HitTest(Input.mousePosition)) {
                if(AccTouchedTexture.gameObject.activeInHierarchy) {
                    AccTouchedTexture.gameObject.SetActive(false);
                    AccTexture.gameObject.SetActive(true);
                }

                FL.motorTorque = 0;
                FR.motorTorque = 0;
                RL.motorTorque = 0;
                RR.motorTorque = 0;
                FL.brakeTorque = 2.5f;
                FR.brakeTorque = 2.5f;
                RL.brakeTorque = 2.5f;
                RR.brakeTorque = 2.5f;
                
            }
        }
        
        
        // The brake sets 30 on every wheel, lights the brake halos and plays the air brake sound
        // once per press.
        if(Input.GetMouseButton(0) && (BrakeTexture.HitTest (Input.mousePosition) || BrakeTouchedTexture.HitTest(Input.mousePosition)) && carON) {
                        if (BrakeTexture.gameObject.activeInHierarchy) {
                            BrakeTexture.gameObject.SetActive (false);
                            BrakeTouchedTexture.gameObject.SetActive (true);
                        }

                        FL.brakeTorque = 30;
                        FR.brakeTorque = 30;
                        RL.brakeTorque = 30;
                        RR.brakeTorque = 30;
                       
                        if (brake_bool) {
                            audio.PlayOneShot (air_brake);
                            brake_bool = false;
                        } 
                        
                        haloLight1.enabled = true;
                        haloLight2.enabled = true;
        }
        else if(Input.GetMouseButtonUp(0)) {
            if (BrakeTexture.HitTest (Input.mousePosition) || BrakeTouchedTexture.HitTest(Input.mousePosition)) {
                if(BrakeTouchedTexture.gameObject.activeInHierarchy) {
                    BrakeTouchedTexture.gameObject.SetActive(false);
                    BrakeTexture.gameObject.SetActive(true);
                }

                FL.brakeTorque = 0;
                FR.brakeTorque = 0;
                RL.brakeTorque = 0;
                RR.brakeTorque = 0;
                haloLight1.enabled = false;
                haloLight2.enabled = false;
            }
        }
        
        // The power and pause buttons act on mouse release rather than press.
        if(Input.GetMouseButtonUp(0)) {
            
            
            if (carON_T.HitTest(Input.mousePosition) ||  carOFF_T.HitTest(Input.mousePosition) ) {

                
                // Turning on plays the start-up sound on the CarAudio source and schedules the
                // engine loop one second before that clip ends; turning off stops the loop.
                if(!carON) {
                    PlaySound(startUpFX);
                    Invoke("PlayMyAudio",startUpFX.length - 1f);
                }
                else {
                    audio.Stop();
                }
                carON = !carON;
                carON_T.gameObject.SetActive(carON);
                carOFF_T.gameObject.SetActive(!carON);
                
            }
            
            if(PauseT.HitTest(Input.mousePosition)) {
                gameplay_manager.pause_bool=true;
            }
        }
		}
		
        // Only the front colliders steer; the rear keep their own angle.
        FL.steerAngle = steerAngle;
        FR.steerAngle = steerAngle;

       

        // Spins each wheel mesh by rpm/60*360 degrees per second; at 60 rpm and a 0.02 second
        // frame that is 7.2 degrees. Left and right sides use opposite signs.
        FR_Transform.Rotate(0, 0, -FR.rpm/60*360*Time.deltaTime);
        FL_Transform.Rotate(0, 0, FL.rpm/60*360*Time.deltaTime);
        RR_Transform.Rotate(0, 0, RR.rpm/60*360*Time.deltaTime);
        RL_Transform.Rotate(0, 0, -RL.rpm/60*360*Time.deltaTime);

        // Sets the front meshes' yaw to their resting yaw plus 1.75 times the steer angle, so 25
        // degrees of steer shows as 43.75.
        FR_Transform.localEulerAngles=new Vector3(FR_Transform.localEulerAngles.x,initialWheelSteerAngleFR+steerAngle * 1.75f,FR_Transform.localEulerAngles.z);
        FL_Transform.localEulerAngles=new Vector3(FL_Transform.localEulerAngles.x,initialWheelSteerAngleFL+steerAngle * 1.75f,FL_Transform.localEulerAngles.z); 

        // The front-left mesh yaw is published as one of three side flags: above 280 right,
        // between 260 and 280 centre, below 260 left; exactly 260 or 280 leaves all three
        // unchanged.
        if (FL_Transform.localEulerAngles.y > 280) {
            PlayerPrefs.SetInt ("right_side", 1);
            PlayerPrefs.SetInt ("left_side", 0);
            PlayerPrefs.SetInt ("centre_side", 0);
        }

        else if (FL_Transform.localEulerAngles.y > 260 && FL_Transform.localEulerAngles.y < 280) {
            PlayerPrefs.SetInt ("right_side", 0);
            PlayerPrefs.SetInt ("left_side", 0);
            PlayerPrefs.SetInt ("centre_side", 1);
        }

        else if (FL_Transform.localEulerAngles.y < 260) {
            PlayerPrefs.SetInt ("right_side", 0);
            PlayerPrefs.SetInt ("left_side", 1);
            PlayerPrefs.SetInt ("centre_side", 0);
        }
		
		// On WP8Player, having no touch on screen cuts drive torque, sets a light brake of 1 and
		// turns off the brake lights.
		if (Application.platform == RuntimePlatform.WP8Player) {
			
		    if (Input.touchCount == 0) {
                FL.motorTorque = 0;
                FR.motorTorque = 0;
                RL.motorTorque = 0;
                RR.motorTorque = 0;
                FL.brakeTorque = 1;
                FR.brakeTorque = 1;
                RL.brakeTorque = 1;
                RR.brakeTorque = 1; 
                haloLight1.enabled = false;
                haloLight2.enabled = false;
            }
		}

		else if (CurrentSpeed > TopSpeed && !reverse) {
			FL.brakeTorque = 20;
			FR.brakeTorque = 20;
			RL.brakeTorque = 20;
			RR.brakeTorque = 20;
		}

        // Touch driving only runs while health is above zero, the level is started, and nothing is
        // paused, over or cleared.
        if(!zeroHealth && !gameplay_manager.gameover_bool && !gameplay_manager.level_clear_bool && !gameplay_manager.pause_bool && started) {   
           
            foreach(Touch tap in Input.touches) {



                // A touch starting on the pause button pauses, plays the click and records Pause
                // in PlayerPrefs; allowPause can block it.
                if(tap.phase == TouchPhase.Began && PauseT.HitTest(tap.position) && !gameplay_manager.gameover_bool && !gameplay_manager.level_clear_bool && allowPause) {
                    gameplay_manager.pause_bool = true;
                    audio.PlayOneShot(click);
                    PlayerPrefs.SetInt ("Pause",1);
                }
                
                // Same shift rule as the mouse: a new touch on the gear button shifts only from a
                // resting gearVal of 1 or 0.
                if(tap.phase == TouchPhase.Began && gearT.HitTest(tap.position) && !DisableButtons) {
                    if(gearVal == 1f || gearVal == 0f) {
                        moveGear = true;
                    }
                }

                
                
                // Touch acceleration uses 200 rather than 300, so a 0.02 second fixed step gives 4
                // per wheel; it is applied on the Moved phase of a touch over the accelerator.
                if (tap.phase == TouchPhase.Moved) {
                    if (AccTexture.HitTest (tap.position) || AccTouchedTexture.HitTest(tap.position)) {
                        if(!DisableButtons && carON) {

                         brake_bool = true;
                        if(AccTexture.gameObject.activeInHierarchy) {
                                AccTexture.gameObject.SetActive(false);
                                AccTouchedTexture.gameObject.SetActive(true);
                            }
                            if (CurrentSpeed <= TopSpeed && !reverse) {
                                FL.motorTorque = 200* Time.fixedDeltaTime;
                                FR.motorTorque = 200* Time.fixedDeltaTime;
                                RL.motorTorque = 200* Time.fixedDeltaTime;
                                RR.motorTorque = 200* Time.fixedDeltaTime;
                                FL.brakeTorque = 0;
                                FR.brakeTorque = 0;
                                RL.brakeTorque = 0;
                                RR.brakeTorque = 0;
                            }

                            else if (CurrentSpeed > TopSpeed && !reverse) {
                                FL.brakeTorque = 5;
                                FR.brakeTorque = 5;
                                RL.brakeTorque = 5;
                                RR.brakeTorque = 5;
                            }

                            else if (CurrentSpeed >= ReverseTopSpeed && reverse) {
                                FL.motorTorque = -200* Time.fixedDeltaTime;
                                FR.motorTorque = -200* Time.fixedDeltaTime;
                                RL.motorTorque = -200* Time.fixedDeltaTime;
                                RR.motorTorque = -200* Time.fixedDeltaTime;
                                FL.brakeTorque = 0;
                                FR.brakeTorque = 0;
                                RL.brakeTorque = 0;
                                RR.brakeTorque = 0;
                            }
							else if (CurrentSpeed <= ReverseTopSpeed && reverse) {
                                FL.brakeTorque = 10f;
                                FR.brakeTorque = 10f;
                                RL.brakeTorque = 10f;
                                RR.brakeTorque = 10f;
                            }

                            else {
                                FL.motorTorque = 0;
                                FR.motorTorque = 0;
                                RL.motorTorque = 0;
                                RR.motorTorque = 0;

                            }

                            if (CurrentSpeed < 0 && !reverse) {
                                FL.brakeTorque = 50;
                                FR.brakeTorque = 50;
                                RL.brakeTorque = 50;
                                RR.brakeTorque = 50;
                            } else if (CurrentSpeed > 0 && reverse) {
                                FL.brakeTorque = 50;
                                FR.brakeTorque = 50;
                                RL.brakeTorque = 50;
                                RR.brakeTorque = 50;
                            } 

                            brake_bool = true;
                    }
                }
                }    

                // Lifting a finger from the accelerator cuts torque and leaves a brake of 2.5 as
                // rolling drag.
                if (tap.phase == TouchPhase.Ended) {
                    if (AccTexture.HitTest (tap.position) || AccTouchedTexture.HitTest(tap.position)) {
                        if(AccTouchedTexture.gameObject.activeInHierarchy) {
                            AccTouchedTexture.gameObject.SetActive(false);
                            AccTexture.gameObject.SetActive(true);
                        }

                        FL.motorTorque = 0;
                        FR.motorTorque = 0;
                        RL.motorTorque = 0;
                        RR.motorTorque = 0;
                        FL.brakeTorque = 2.5f;
                        FR.brakeTorque = 2.5f;
                        RL.brakeTorque = 2.5f;
                        RR.brakeTorque = 2.5f;
                    }
                }
                // A touch moving over the brake applies 10 on every wheel, lights the halos and
                // plays the air brake sound once per press.
                if (tap.phase == TouchPhase.Moved) {
                    if (BrakeTexture.HitTest (tap.position) || BrakeTouchedTexture.HitTest(tap.position)) {
                        if (carON) {
                            if (BrakeTexture.gameObject.activeInHierarchy) {
                                BrakeTexture.gameObject.SetActive (false);
                                BrakeTouchedTexture.gameObject.SetActive (true);
                            }
                           
                                FL.brakeTorque = 10;
                                FR.brakeTorque = 10;
                                RL.brakeTorque = 10;
                                RR.brakeTorque = 10;

                                if (brake_bool) {
                                    audio.PlayOneShot (air_brake);
                                    brake_bool = false;
                                } 
                           
                            haloLight1.enabled = true;
                            haloLight2.enabled = true;
                        }
                    }
                }
            
                // Lifting a finger from the brake clears all brake torque and turns the brake
                // lights off.
                if(tap.phase == TouchPhase.Ended) {
                    if (BrakeTexture.HitTest (tap.position) || BrakeTouchedTexture.HitTest(tap.position)) {
                        if(BrakeTouchedTexture.gameObject.activeInHierarchy) {
                            BrakeTouchedTexture.gameObject.SetActive(false);
                            BrakeTexture.gameObject.SetActive(true);
                        }
						
						FL.brakeTorque = 0;
                        FR.brakeTorque = 0;
                        RL.brakeTorque = 0;
                        RR.brakeTorque = 0;
                        haloLight1.enabled = false;
                        haloLight2.enabled = false;
                    }
                }

                // Touch power toggling works like the mouse version, acting when the touch ends
                // over either power texture.
                if (tap.phase == TouchPhase.Ended ) {
                    
                    if (carON_T.HitTest(tap.position) ||  carOFF_T.HitTest(tap.position) ) {
                        
                        
                        if(!carON) {
                            PlaySound(startUpFX);
                            Invoke("PlayMyAudio",startUpFX.length - 1f);
                        }
                        else {
                            audio.Stop();
                        }
                        carON = !carON;
                        carON_T.gameObject.SetActive(carON);
                        carOFF_T.gameObject.SetActive(!carON);
                        
                    }
                }


            }
        }

        // While the wheel is held, the position of the holding finger or mouse drives its
        // rotation; releasing that finger or the mouse button lets go.
        if(WheelTouched) {
            foreach (Touch tap in Input.touches) {
                if (tap.fingerId == touchId)
                {
                    touchPos = tap.position;
                    if (tap.phase == TouchPhase.Ended || tap.phase == TouchPhase.Canceled)
                    {
                        WheelTouched = false;
                    }
                }
            }

            if (Application.platform != RuntimePlatform.WP8Player)
            {
                if (Input.GetMouseButton(0))
                {
                    // Mouse positions are flipped to top-down y before testing against the
                    // GUI-space grab rect, but the bottom-up position is stored for the angle
                    // maths.
                    if (SteerWheelRect2.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
                    {
                        touchPos = Input.mousePosition;
                    }
                }

                if (Input.GetMouseButtonUp(0))
                {
                    WheelTouched = false;
                }
            }

            // Vector2.Angle gives an unsigned 0 to 180 angle from straight up, so the side of the
            // centre decides whether its change turns the wheel right or left.
            float tAngle = Vector2.Angle(Vector2.up,touchPos-SteerWheelCenter);            
            // Points within 20 pixels of the centre are ignored, since the angle there jumps with
            // small movements.
            if(Vector2.Distance(touchPos,SteerWheelCenter)>20)
            {
                if(touchPos.x>SteerWheelCenter.x)
                {
                    // Dragging clockwise on the right half raises the angle; for example moving
                    // from 30 to 45 degrees adds 15.
                    SteerWheelAngle+=tAngle-SteerWheelTempAngle;                    
                }
                else
                {
                    SteerWheelAngle-=tAngle-SteerWheelTempAngle;                                        
                }
               
            }


            if (SteerWheelAngle > SteerMaxAngle)
            {
                SteerWheelAngle = SteerMaxAngle;                
            }
            else if (SteerWheelAngle < -SteerMaxAngle)
            {
                SteerWheelAngle = -SteerMaxAngle; 
            }
            // Stored so the next frame measures only the change since this one.
            SteerWheelTempAngle = tAngle;            
        }
        else 
        {  
            // Any touch beginning or moving inside the grab area takes the wheel, records its
            // starting angle and keeps its finger id to follow.
            foreach (Touch tap in Input.touches) 
            {
                if (tap.phase == TouchPhase.Began || tap.phase == TouchPhase.Moved)
                {
                     
                    if (SteerWheelRect2.Contains(new Vector2(tap.position.x, Screen.height - tap.position.y)))
                    {
                        WheelTouched = true;
                        SteerWheelTempAngle = Vector2.Angle(Vector2.up, tap.position - SteerWheelCenter);
                        touchId = tap.fingerId;
                        
 
                    } 
                   
                }

            }
			
			
			// A mouse press in the grab area also takes the wheel and raises the static
			// rotate_wheel_bool flag.
			if ( Application.platform != RuntimePlatform.WP8Player && Input.GetMouseButtonDown(0))
            {
                if (SteerWheelRect2.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y , 0f)))
                {
                    rotate_wheel_bool = true;
                    WheelTouched = true;
                    Vector2 tPos = Input.mousePosition;
                    SteerWheelTempAngle = Vector2.Angle(Vector2.up, tPos - SteerWheelCenter);  
                }
            }
            
			
            // A released wheel returns toward zero at WheelBackSpeed; at 600 and 60 frames per
            // second it moves 10 degrees a frame, so 500 takes 50 frames. When the remaining angle
            // is smaller than one step it snaps to zero instead of overshooting.
            if (!Mathf.Approximately(0, SteerWheelAngle))
            {
                float val=WheelBackSpeed*Time.deltaTime;                
                if(Mathf.Abs(val)>Mathf.Abs(SteerWheelAngle))
                {
                    SteerWheelAngle=0;
                    return;
                }                
                if (SteerWheelAngle > 0)           
                    SteerWheelAngle-= val;	
                else 
                    SteerWheelAngle+=val; 		
            }
        }   
     }

    /// <summary>
    /// Invoked from Update five seconds after health reaches zero.
    /// </summary>
    void CallGameOver() {
        gameplay_manager.gameover_bool = true;
    }
    
	/// <summary>
	/// Hits with anything other than the listed tags or the object named RoadOK cost 15 health,
	/// restart the red tint fade and play the crash sound on both audio sources.
	/// </summary>
	void OnCollisionEnter(Collision box) {
        if(box.gameObject.tag != "IgnoreCollision" && box.gameObject.tag != "traila" && box.gameObject.tag != "Car" && box.gameObject.tag != "Car2" &&  box.gameObject.name != "RoadOK") {
            audio.PlayOneShot(CarCrash);
            truckHealth -= 15;
            truckHealthLerp = true;
            truckHealthVal = 0f;
            if(truckHealth < 0) {
                truckHealth = 0;
            }
            PlaySound(CarCrash);
        }
    }

    /// <summary>
    /// Leaving a traffic light trigger while its red is on and TrafficLights.CheckPlayerPosition
    /// accepts this position raises trafficLightCrossed for three seconds, unless it is already
    /// raised or the truck is off-road.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "TrafficLight")
        {
            if (other.GetComponent<TrafficLights>().CheckPlayerPosition(transform.position) && other.GetComponent<TrafficLights>().redON)
            {
                if (!trafficLightCrossed && !offRoad)
                {
                    trafficLightCrossed = true;
                    Invoke("DisableTrafficMsg", 3f);
                }
            }
        }
    }

    void DisableTrafficMsg() {
        trafficLightCrossed = false;
    }

    void OnCollisionStay(Collision other) {        
    }

    void DisableOffRoadTexture() {
        offRoad = false;
    }
    private Texture2D circle;
    /// <summary>
    /// Draws the HUD through the immediate-mode GUI and applies the pause and game-over effects on
    /// audio, time and the Buttons object.
    /// </summary>
    void OnGUI()
    {


        // While resume_button is 1, audio stays unmuted and time runs; the pause branch below sets
        // it to 0.
        if (PlayerPrefs.GetInt ("resume_button") == 1) {
            audio.mute = false;
            Time.timeScale = 1;
        }

        if (PlayerPrefs.GetInt ("restart_button1") != 1) {
            if(!carON && !gameplay_manager.gameover_bool && !gameplay_manager.level_clear_bool && !gameplay_manager.pause_bool &&!gameplay_manager.mission_objective) {

            // The start prompt's alpha swings between 0 and 1, easing past each end so it crosses
            // and reverses, which makes the prompt blink while the engine is off.
            if(positive1) {
                promptAlpha = Mathf.Lerp (promptAlpha, 1.2f, 0.02f);
                if (promptAlpha >= 1f) {
                    positive1= false;
                }
            }
            else {
                promptAlpha = Mathf.Lerp (promptAlpha, -0.2f,0.02f);
                if (promptAlpha <= 0f) {
                    positive1 = true;
                }
            }

            GUI.color =new Color(1,1,1,promptAlpha);

            GUI.DrawTexture(new Rect(Screen.width*0.55f,Screen.height*0.8f,Screen.width*0.15f,Screen.height*0.2f),circle);
            GUI.Label(new Rect(Screen.width*0.6f,Screen.height*0.2f,Screen.width*0.3f,Screen.height*0.3f), "Start Your Truck" ,textStyle);
            }
        }

        if (PlayerPrefs.GetInt ("restart_button1") != 1 && started) {
            if(!gameplay_manager.gameover_bool && !gameplay_manager.level_clear_bool && !gameplay_manager.pause_bool) {
                GUI.color = truckHealthTexColor;
                // The health bar's width is 37 percent of the screen times the eased health
                // fraction, so at half health on a 1280 pixel screen it is about 237 pixels.
                GUI.DrawTexture(new Rect(Screen.width*0.32f,Screen.height*0.0175f,Screen.width*0.37f*truckHealthTexWidth,Screen.height*0.038f),truckHealthTex);
                GUI.color = normalColor;
                // The gear handle rises with gearVal: at 1 its top is at 0.375 of the screen
                // height and at 0 at 0.45, which is 270 and 324 pixels on a 720 pixel screen.
                GUI.DrawTexture(new Rect(Screen.width*0.907f,Screen.height*0.450f-Screen.height*0.075f*gearVal,Screen.width*0.0375f,Screen.height*0.075f),gearHandleTex);
            }
        }

        GUI.depth = -2;
        GUI.skin = skin;

        // Pausing mutes audio and clears resume_button; otherwise, with no game over or level
        // clear, the buttons are shown again, undoing Update's hiding.
        if (gameplay_manager.pause_bool) {
            PlayerPrefs.SetInt("resume_button", 0);
            audio.mute = true;
        } else if (!gameplay_manager.gameover_bool && !gameplay_manager.level_clear_bool) {
            gameplay_manager.pause_bool = false;
            if(PlayerPrefs.GetInt("restart_button1") != 1) {
                Buttons.SetActive(true);
            }
        }

        // Game over mutes audio, stops time and hides the buttons.
        if (gameplay_manager.gameover_bool) {
            audio.mute = true;
            Time.timeScale = 0;
            if(Buttons.activeInHierarchy) {
                Buttons.SetActive(false);
            }
        }

        if (gameplay_manager.level_clear_bool) {
            audio.mute = true;
        }

        if(PlayerPrefs.GetInt("restart_button1") != 1 && !gameplay_manager.gameover_bool && !gameplay_manager.pause_bool && !gameplay_manager.level_clear_bool && started) {
            // The GUI matrix is saved before rotating around the wheel pivot and restored after
            // drawing, so later GUI calls are not rotated.
            Matrix4x4 tMatrix=GUI.matrix;
            GUIUtility.RotateAroundPivot(SteerWheelAngle,SteerWheelRect.center+steeringWheelPivotPos);
            GUI.DrawTexture(SteerWheelRect,steeringWheelTexture);	
            GUI.matrix=tMatrix;
        }
        
    }
    /// <summary>
    /// val, positive and marks are reset in Start; the other fields here hold shift, prompt fade,
    /// health tint and audio state used across Update and OnGUI.
    /// </summary>
    private float val,promptAlpha,gearVal;
    private int marks;
    private float initialWheelSteerAngleFL,initialWheelSteerAngleFR,truckHealthVal;
    private bool positive,positive1,truckHealthLerp;
    private Color truckHealthTexColor,normalColor;
    private bool gearValPositive,moveGear;
    private bool levelClearAd,gameOverAd;
    private bool level_clear_bool,level_gameover_bool;
    private string levelTime,carSpeed;
    private bool  nextLevelUnlocked;
    private GameObject playerAudio;
    private Behaviour haloLight1,haloLight2;
    
    
    /// <summary>
    /// Marks the level as cleared both here and in gameplay_manager's static flag, which makes
    /// Update hide the buttons and OnGUI mute audio.
    /// </summary>
    public void level_complete() {
        levelClear=true;
		gameplay_manager.level_clear_bool=true;
    }

}
