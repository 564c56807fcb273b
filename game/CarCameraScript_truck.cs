/*
 * Positions a chase camera around a vehicle and lets the player pick one of seven views (0 to 6)
 * with on-screen GUITexture buttons. FixedUpdate turns the vehicle's local velocity and the chosen
 * view CamPos into a target yaw and a reversing flag. Update maps CamPos to height and distance
 * presets, reads button presses, and swaps plain and highlighted button textures. LateUpdate then
 * damps the camera toward those targets and places it. Button references are fetched three seconds
 * after Start, and a separate camera button shows or hides the view buttons.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("CarPhys/Scripts/Car Camera Script")]
public class CarCameraScript_truck : MonoBehaviour {

	/// <summary>
	/// Target that LateUpdate follows; Update overwrites it with BusView for views 0 to 5 and
	/// whenever the reverse block runs.
	/// </summary>
	public Transform car ;
	/// <summary>
	/// LookAt target used only in view 0 while not reversing.
	/// </summary>
	public Transform before_Driver_look_at ;
	/// <summary>
	/// In view 6, when not reversing, the camera snaps to this position and takes BusView's
	/// rotation.
	/// </summary>
	public Transform DriverView ;
	public Transform BusView ;
	/// <summary>
	/// Base for the distances of views 0, 1, 3, 4 and 5. For example, 10 gives view 1 a distance of
	/// 45, and LateUpdate then places the camera 90 units behind.
	/// </summary>
	public float firstCamDistance ;
	public float distance = 6.4f;
	public float height = 1.4f;
	/// <summary>
	/// Multiplied by Time.deltaTime to get the lerp factor; at 3.0 and 60 fps each frame moves
	/// about 5% of the way.
	/// </summary>
	public float rotationDamping = 3.0f;
	public float heightDamping = 2.0f;
	public float zoomRacio = 0.5f;
	public float DefaultFOV = 60;
	/// <summary>
	/// FixedUpdate flips the yaw for backward motion only while this is true.
	/// </summary>
	public bool  rotate = true;
	/// <summary>
	/// Only y is used: FixedUpdate writes it and LateUpdate reads it.
	/// </summary>
	private Vector3 rotationVector;

	/// <summary>
	/// Latches true once CanControlScript.started is true, and gates the camera button.
	/// </summary>
	public bool started ;
	

	/// <summary>
	/// Taken from the "Buttons" resource prefab, while the textures below come from the scene
	/// object "Buttons(Clone)".
	/// </summary>
	private GUITexture CamBtn ;
	/// <summary>
	/// Each view has a plain (emp_) and a highlighted (green_) texture, toggled by the counter
	/// blocks in Update.
	/// </summary>
	private GUITexture emp_back_T;
	private GUITexture emp_driver_T;
	private GUITexture emp_reverse_T;
	private GUITexture emp_top_T;
	private GUITexture emp_top2_T;
	private GUITexture emp_right_T;
	private GUITexture emp_left_T;
	private GUITexture green_back_T;
	private GUITexture green_reverse_T;
	private GUITexture green_right_T;
	private GUITexture green_left_T;
	private GUITexture green_Top_T;
	private GUITexture green_Top2_T;
	private GUITexture green_driver_T;
	private GUITexture camera_BG;
	
	/// <summary>
	/// Mirrors CamPos and chooses which button is drawn highlighted; Start sets it to 5.
	/// </summary>
	private int counter;
	
	/// <summary>
	/// Set in FixedUpdate while moving backward or in view 4; it also overrides highlighting and
	/// look targets.
	/// </summary>
	private bool reversee_check_bool;
	
	/// <summary>
	/// 0 shows the view buttons and 1 hides them; Start sets 1, so they begin hidden.
	/// </summary>
	private int camera_hide_int;
	
	/// <summary>
	/// Stays false until delay_for finds the button textures; the whole button block in Update is
	/// skipped until then.
	/// </summary>
	private bool Active_textures;
	
	public virtual void Awake (){
		CamBtn = (GUITexture)((GameObject)Resources.Load("Buttons", typeof(GameObject))).transform.FindChild("Camera").GetComponent("GUITexture");
		reversee_check_bool = false;
		Active_textures = false;
	}
	

	/// <summary>
	/// Invoked by name three seconds after Start. If "resume_button" is not 1 at that moment, no
	/// reference is assigned and Active_textures stays false.
	/// </summary>
	public virtual void delay_for (){
		if(PlayerPrefs.GetInt("resume_button") == 1)
		{
		Active_textures = true;
		// Each reference does its own scene search for "Buttons(Clone)" and its own child lookup.
		emp_reverse_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Rev_button").GetComponent("GUITexture");
		green_reverse_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Rev_button").GetComponent("GUITexture");
		
		emp_top_T =  (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Top_button").GetComponent("GUITexture");
		green_Top_T =  (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Top_button").GetComponent("GUITexture");
		
		emp_top2_T =  (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Top2_button").GetComponent("GUITexture");
		green_Top2_T =  (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Top2_button").GetComponent("GUITexture");
		
		emp_right_T  = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_right_button").GetComponent("GUITexture");
		green_right_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_right_button").GetComponent("GUITexture");
		
		emp_left_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_left_button").GetComponent("GUITexture");
		green_left_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_left_button").GetComponent("GUITexture");
		
		emp_back_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_back_button").GetComponent("GUITexture");
		green_back_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_back_button").GetComponent("GUITexture");
		
		emp_driver_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("emp_Driver_view").GetComponent("GUITexture");
		green_driver_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Driver_view").GetComponent("GUITexture");
		
		camera_BG =  (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Camera_BG_button").GetComponent("GUITexture");
		}
	}

	
	/// <summary>
	/// CamPos and counter both start at 5, so view 5 is active with its button highlighted.
	/// </summary>
	public virtual void Start (){
		CamPos = 5;
		Invoke("delay_for" , 3f);
		camera_hide_int = 1;
		counter = 5;
		started = false ;
		
		PlayerPrefs.SetInt("check_buttons",1);	
	}
	
	
	/// <summary>
	/// View number: 0 top, 1 back, 2 right, 3 left, 4 reverse, 5 top2, 6 driver, going by the
	/// buttons that set each value.
	/// </summary>
	public int CamPos ;
	
	public virtual void LateUpdate (){
		// && binds tighter than ||, so views 0 to 5 always take this branch and view 6 takes it
		// only while reversing.
		if((CamPos == 1 ||CamPos == 0 ||CamPos == 3 ||CamPos == 4 ||CamPos == 2 ||CamPos == 5 ||CamPos == 6 && reversee_check_bool)){
		float wantedRotationAngle = rotationVector.y;
		
		// Height is relative to the target's current y, so the camera follows slopes with
		// heightDamping lag.
		float wantedHeight = car.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// twice distance meters behind the target
		transform.position = car.position;
		// Places the camera twice distance away, opposite the damped yaw's forward; with distance
		// 6.4 that is 12.8 units.
		transform.position -= currentRotation * Vector3.forward * distance * 2;
		
		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, (currentHeight), transform.position.z);
		
		// Always look at the target
		
		if (CamPos == 0 && !reversee_check_bool){
			// Only forward-facing view 0 aims at the separate look target.
			transform.LookAt (before_Driver_look_at);
		}
		else if(CamPos == 0 && reversee_check_bool){
			// Every case except view 0 while not reversing aims at the followed target.
			transform.LookAt (car);
		}
		else if(CamPos != 0 && reversee_check_bool){
			transform.LookAt (car);
		}
		else if(CamPos != 0 && !reversee_check_bool){
			transform.LookAt (car);
		}

		// Subtracts 12 degrees of pitch after LookAt, so the camera aims above the target.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x  - 12, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
		else if(CamPos == 6 && !reversee_check_bool ){
			transform.LookAt (DriverView);
			gameObject.transform.position = DriverView.position;
			gameObject.transform.rotation = BusView.transform.rotation;
		}
	}
	

	
	
	public virtual void FixedUpdate (){
		
		// Backward motion faster than 0.5 units per second in the car's local z sets yaw 180
		// degrees round, so the camera sits on the car's front side, trailing the direction of
		// travel.
		if (car.InverseTransformDirection(car.rigidbody.velocity).z < -0.5f && rotate){
			rotationVector.y = car.eulerAngles.y + 180;
			reversee_check_bool = true;
		}
		else{
			// Views 0, 1 and 5 follow the car's yaw, keeping the camera behind it.
			if(CamPos == 1 || CamPos == 0 || CamPos == 5){
				rotationVector.y = car.eulerAngles.y;
				reversee_check_bool = false;
			}
			else if(CamPos == 3){
				// Yaw +90 makes the placement in LateUpdate put the camera on the car's left side.
				rotationVector.y = car.eulerAngles.y + 90;
				reversee_check_bool = false;
			}
			else if(CamPos == 2){
				// Yaw -90 puts the camera on the right side.
				rotationVector.y = car.eulerAngles.y - 90;
				reversee_check_bool = false;
			}
			else if(CamPos == 4){
				// Same placement as reversing: the camera sits in front and the flag is raised.
				rotationVector.y = car.eulerAngles.y - 180;
				reversee_check_bool = true;
			}
			else if(CamPos == 6){
				reversee_check_bool = false;
			}
		}
		
		float acc = car.rigidbody.velocity.magnitude;
	}


	/// <summary>
	/// Debounce for the camera button: counts down while StartTimer is set and, once it drops below
	/// 0, resets to 0.5 and clears StartTimer. The first wait is 2 seconds and later waits are 0.5
	/// seconds.
	/// </summary>
	public float Timer = 2f;
	public bool StartTimer ;

	public virtual void Update (){
		
		// All input and preset handling runs only while the "resume_button" pref is 1.
		if(PlayerPrefs.GetInt("resume_button") == 1)
		{
		if(CanControlScript.started && !started )started = true ;
		if(StartTimer )Timer -= Time.deltaTime ;
		if(Timer < 0){
			Timer = 0.5f ;
			StartTimer = false;
		}
		
		

		// Applies the preset for the current view each frame, so edits made in the inspector to
		// height, distance or car are overwritten.
		switch (CamPos){
		case 0://0
			car = BusView ;
			height = 15 ;
			distance = firstCamDistance - 8 ;
			rotate = true ;
			// Views 0 and 6 write 1 to the "camera_forward" pref; all other views write 0.
			PlayerPrefs.SetInt("camera_forward", 1);
			break ;
		case 1://1
			car = BusView ;
			height = 33 ;
			distance = firstCamDistance + 35;
			rotate = true ;
			PlayerPrefs.SetInt("camera_forward", 0);
			break ;
		case 2://2
			car = BusView ;
			height = 16 ;
			distance = 12 ;
			rotate = true ;
			PlayerPrefs.SetInt("camera_forward", 0);
			break ;
		case 3://3
			car = BusView ;
			height = 12 ;
			distance = firstCamDistance;
			rotate = true ;
			PlayerPrefs.SetInt("camera_forward", 0);
			break ;
		case 4://4
			car = BusView ;
			height = 12 ;
			distance = firstCamDistance;
			rotate = true ;
			PlayerPrefs.SetInt("camera_forward", 0);
			break ;
		case 5:
			car = BusView ;
			height = 30 ;
			distance = firstCamDistance + 23;
			rotate = true ;
			PlayerPrefs.SetInt("camera_forward", 0);
			break ;
		case 6:
			PlayerPrefs.SetInt("camera_forward", 1);
			break ;
		default :
			break ;
		}

		if(Active_textures){
		
			// The view buttons are handled and drawn only while shown.
			if (camera_hide_int ==0){
				// GetMouseButton is true while held, so these tests repeat every frame; if two
				// buttons overlap, the later test wins.
				if(Input.GetMouseButton(0)){
					if(emp_back_T.HitTest(Input.mousePosition)){
						CamPos = 1;
						counter = 1;
					}
				}
				
				if(Input.GetMouseButton(0)){
					if(emp_driver_T.HitTest(Input.mousePosition )){
						CamPos = 6;
						counter = 6;
					}
				}
				
				if(Input.GetMouseButton(0)){
					if(emp_top_T.HitTest(Input.mousePosition)){
						CamPos = 0;
						counter = 0;
					}
				}
				if(Input.GetMouseButton(0)){
					if(emp_top2_T.HitTest(Input.mousePosition)){
						CamPos = 5;
						counter = 5;
					}
				}
				
				if(Input.GetMouseButton(0)){
					if(emp_left_T.HitTest(Input.mousePosition)){
						CamPos = 3;
						counter = 3;
					}
				}
				if(Input.GetMouseButton(0)){
					if(emp_right_T.HitTest(Input.mousePosition)){
						CamPos = 2;
						counter = 2;
					}
				}
				if(Input.GetMouseButton(0)){
					if(emp_reverse_T.HitTest(Input.mousePosition)){
						CamPos = 4;
						counter = 4;
					}
				}
				//for android and ios
				foreach (Touch touch in Input.touches) { 
					if (touch.phase == TouchPhase.Began){
						if(emp_back_T.HitTest(touch.position)){
							CamPos = 1;
							counter = 1;
						}
					}
					
					if (touch.phase == TouchPhase.Began){
						if(emp_driver_T.HitTest(touch.position)){
							CamPos = 6;
							counter = 6;
						}
					}
					
					if (touch.phase == TouchPhase.Began){
						if(emp_top_T.HitTest(touch.position)){
							CamPos = 0;
							counter = 0;
						}
					}
					
					if (touch.phase == TouchPhase.Began){
						if(emp_top2_T.HitTest(touch.position)){
							CamPos = 5;
							counter = 5;
						}
					}
					
					if (touch.phase == TouchPhase.Began){
						if(emp_left_T.HitTest(touch.position)){
							CamPos = 3;
							counter = 3;
						}
					}
					
					if (touch.phase == TouchPhase.Began){
						if(emp_right_T.HitTest(touch.position)){
							CamPos = 2;
							counter = 2;
						}
					}
					
					if (touch.phase == TouchPhase.Began){
						if(emp_reverse_T.HitTest(touch.position)){
							CamPos = 4;
							counter = 4;
						}
					}
				}
				
				// Each block highlights the selected button and draws the others plain.
				if(counter == 1){
					green_back_T.guiTexture.enabled = true;
					emp_top_T.guiTexture.enabled = true;
					emp_driver_T.guiTexture.enabled = true;
					green_driver_T.guiTexture.enabled = false;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					emp_top2_T.guiTexture.enabled = true;
					
					emp_back_T.guiTexture.enabled = false;
					green_Top2_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
				
				// Skipped while reversing, so the reverse block below decides the highlighting
				// instead.
				if(counter == 0 && !reversee_check_bool){
					emp_back_T.guiTexture.enabled = true;
					green_Top2_T.guiTexture.enabled = false;
					green_driver_T.guiTexture.enabled = false;
					emp_driver_T.guiTexture.enabled = true;
					green_Top_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					emp_top2_T.guiTexture.enabled = true;
					
					green_back_T.guiTexture.enabled = false;
					emp_top_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
				
				if(counter == 5){
					green_Top2_T.guiTexture.enabled = true;
					emp_back_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					green_Top_T.guiTexture.enabled = false;
					green_back_T.guiTexture.enabled = false;
					emp_top2_T.guiTexture.enabled = false;
					emp_driver_T.guiTexture.enabled = true;
					green_driver_T.guiTexture.enabled = false;
					emp_top_T.guiTexture.enabled = true;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
				
				if(counter == 6){
					emp_top2_T.guiTexture.enabled = true;
					emp_driver_T.guiTexture.enabled = false;
					emp_top_T.guiTexture.enabled = true;
					emp_back_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					
					green_Top2_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_back_T.guiTexture.enabled = false;
					green_driver_T.guiTexture.enabled = true;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}

				if(counter == 3){
					emp_back_T.guiTexture.enabled = true;
					emp_top_T.guiTexture.enabled = true;
					emp_driver_T.guiTexture.enabled = true;
					green_driver_T.guiTexture.enabled = false;
					emp_top2_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					green_left_T.guiTexture.enabled = true;
					
					green_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_Top2_T.guiTexture.enabled = false;
					emp_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
				
				if(counter == 2){
					emp_back_T.guiTexture.enabled = true;
					emp_top2_T.guiTexture.enabled = true;
					emp_driver_T.guiTexture.enabled = true;
					green_driver_T.guiTexture.enabled = false;
					emp_top_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					green_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					
					green_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_Top2_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					emp_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
				
				
				// Runs after the switch, so while reversing it replaces the current view's preset
				// with view 4's values for this frame and highlights the reverse button whatever
				// view was picked.
				if(counter == 4 || reversee_check_bool){
						car = BusView ;
						height = 12 ;
						distance = firstCamDistance;
						rotate = true ;
					
					emp_top2_T.guiTexture.enabled = true;
					emp_back_T.guiTexture.enabled = true;
					emp_driver_T.guiTexture.enabled = true;
					green_driver_T.guiTexture.enabled = false;
					emp_top_T.guiTexture.enabled = true;
					green_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					
					green_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_Top2_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					emp_reverse_T.guiTexture.enabled = false;
				}
				
				camera_BG.guiTexture.enabled = true;
			}
			else{
				// Hidden state turns off every view texture and the background.
				emp_back_T.guiTexture.enabled = false;
				emp_driver_T.guiTexture.enabled = false;
				green_driver_T.guiTexture.enabled = false;
				emp_top_T.guiTexture.enabled = false;
				emp_top2_T.guiTexture.enabled = false;
				emp_right_T.guiTexture.enabled = false;
				emp_reverse_T.guiTexture.enabled = false;
				emp_left_T.guiTexture.enabled = false;
				
				green_back_T.guiTexture.enabled = false;
				green_Top_T.guiTexture.enabled = false;
				green_Top2_T.guiTexture.enabled = false;
				green_reverse_T.guiTexture.enabled = false;
				green_left_T.guiTexture.enabled = false;
				green_right_T.guiTexture.enabled = false;
				
				camera_BG.guiTexture.enabled = false;
			}
		}
			
			// The camera button toggles camera_hide_int 0→1 and 1→0. It works only after started
			// is true and while no debounce is running.
			if(Input.GetMouseButton(0)){
				if(CamBtn.HitTest(Input.mousePosition )&& !StartTimer && started){
					StartTimer = true ;
					camera_hide_int ++;
					
					// Wraps 2 back to 0 so the value stays 0 or 1.
					if(camera_hide_int > 1)camera_hide_int = 0;
				}
			}
			//for android and ios
			foreach (Touch touch in Input.touches) { 
				if (touch.phase == TouchPhase.Began){
					if(CamBtn.HitTest(touch.position )&& !StartTimer && started){
						StartTimer = true ;
						camera_hide_int ++;
						
						if(camera_hide_int > 1)camera_hide_int = 0;
					}
				}
			}
			
		}
		
	}

}
