/// <summary>
/// A follow camera for a vehicle with seven view modes chosen by CamPos, plus an on-screen panel of
/// paired "emp" and "green" GUITextures that selects the mode. Update turns CamPos into height and
/// distance presets, reads mouse and touch hits on the panel to change CamPos and counter, and
/// shows one green texture for the selected button. FixedUpdate picks a target yaw relative to the
/// car and detects reversing, and LateUpdate places the camera from that yaw. Panel textures are
/// looked up only by delay_for, invoked three seconds after Start, and Update touches them only
/// after that. A separate camera button shows or hides the panel, with a short lockout between
/// presses.
/// </summary>
[System.Serializable]
[UnityEngine.AddComponentMenu("CarPhys/Scripts/Car Camera Script")]
public class CarCameraScript22 : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Transform the chase camera follows; Update reassigns it to BusView in every mode except 6,
	/// so an inspector value is replaced on the first frame.
	/// </summary>
	public UnityEngine.Transform car;
	public UnityEngine.Transform DriverView;
	public UnityEngine.Transform BusView;
	/// <summary>
	/// Base for the presets of modes 0, 1, 3, 4 and 5; with 10, mode 0 gives distance 4 and mode 1
	/// gives 17.
	/// </summary>
	public float firstCamDistance;
	/// <summary>
	/// LateUpdate uses twice this value as the horizontal offset, so distance 4 puts the camera 8
	/// units from the car.
	/// </summary>
	public float distance = 6.4f;
	public float height = 1.4f;
	/// <summary>
	/// Per-second lerp factor; at 3 and a 0.02 s frame the yaw closes 6 percent of the remaining
	/// gap that frame.
	/// </summary>
	public float rotationDamping = 3f;
	public float heightDamping = 2f;
	public float zoomRacio = 0.5f;
	public float DefaultFOV = 60;
	public bool rotate = true;
	/// <summary>
	/// Only y is used: FixedUpdate writes the target yaw and LateUpdate reads it.
	/// </summary>
	private UnityEngine.Vector3 rotationVector; // Y = Yaw
	/// <summary>
	/// Latched true once CanControlScript.started is true; the camera button is ignored until then.
	/// </summary>
	public bool started;
	private UnityEngine.GUITexture CamBtn;
	private UnityEngine.GUITexture emp_back_T;
	private UnityEngine.GUITexture emp_driver_T;
	private UnityEngine.GUITexture emp_reverse_T;
	private UnityEngine.GUITexture emp_top_T;
	private UnityEngine.GUITexture emp_top2_T;
	private UnityEngine.GUITexture emp_right_T;
	private UnityEngine.GUITexture emp_left_T;
	private UnityEngine.GUITexture green_back_T;
	private UnityEngine.GUITexture green_reverse_T;
	private UnityEngine.GUITexture green_right_T;
	private UnityEngine.GUITexture green_left_T;
	private UnityEngine.GUITexture green_Top_T;
	private UnityEngine.GUITexture green_Top2_T;
	private UnityEngine.GUITexture green_driver_T;
	private UnityEngine.GUITexture camera_BG;
	/// <summary>
	/// Selects which panel button shows its green texture: 1 back, 2 top, 3 left, 4 right, 5
	/// reverse, 6 top2, 7 driver. It does not equal CamPos, for example top is CamPos 0 with
	/// counter 2.
	/// </summary>
	private int counter;
	/// <summary>
	/// True while FixedUpdate sees the car backing up. It sends mode 6 to the chase path in
	/// LateUpdate and forces the reverse highlight and presets in Update.
	/// </summary>
	private bool reversee_check_bool = false;
	/// <summary>
	/// 0 shows the panel and 1 hides it; Start sets 1, so the panel begins hidden.
	/// </summary>
	private int camera_hide_int;
	/// <summary>
	/// Guards all panel code in Update until delay_for has filled in the texture fields.
	/// </summary>
	private bool Active_textures = false;
	public int CamPos;
	/// <summary>
	/// Lockout for the camera button. It counts down while StartTimer is set, so the first lockout
	/// lasts 2 s and each later one lasts 0.5 s.
	/// </summary>
	public float Timer = 2f;
	public bool StartTimer;
	public virtual void  Awake (){
		// Reads the Camera GUITexture from the prefab loaded through Resources, not from the
		// "Buttons(Clone)" scene instance that delay_for searches.
		CamBtn = ((UnityEngine.GameObject)UnityEngine.Resources.Load("Buttons", typeof(UnityEngine.GameObject))).transform.FindChild("Camera").GetComponent<UnityEngine.GUITexture>();
		reversee_check_bool = false;
		Active_textures = false;

}
/// <summary>
/// Called by name through Invoke in Start, so renaming it also needs that string changed. Each
/// button gets an empty and a green texture from the scene object "Buttons(Clone)".
/// </summary>
public virtual void  delay_for (){
		Active_textures = true;
		//button pos textures
		emp_reverse_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Emp_Rev_button").GetComponent<UnityEngine.GUITexture>(); 
		green_reverse_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_Rev_button").GetComponent<UnityEngine.GUITexture>(); 
		
		emp_top_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Emp_Top_button").GetComponent<UnityEngine.GUITexture>(); 
		green_Top_T =UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_Top_button").GetComponent<UnityEngine.GUITexture>(); 
		
		emp_top2_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Emp_Top2_button").GetComponent<UnityEngine.GUITexture>(); 
		green_Top2_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_Top2_button").GetComponent<UnityEngine.GUITexture>(); 
		 
		emp_right_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Emp_right_button").GetComponent<UnityEngine.GUITexture>(); 
		green_right_T =UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_right_button").GetComponent<UnityEngine.GUITexture>(); 
		
		emp_left_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Emp_left_button").GetComponent<UnityEngine.GUITexture>(); 
		green_left_T =UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_left_button").GetComponent<UnityEngine.GUITexture>(); 
		
		emp_back_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Emp_back_button").GetComponent<UnityEngine.GUITexture>();
		green_back_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_back_button").GetComponent<UnityEngine.GUITexture>();
		
		emp_driver_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("emp_Driver_view").GetComponent<UnityEngine.GUITexture>();
		green_driver_T = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("green_Driver_view").GetComponent<UnityEngine.GUITexture>();
		
		camera_BG = UnityEngine.GameObject.Find ("Buttons(Clone)").transform.FindChild("Camera_BG_button").GetComponent<UnityEngine.GUITexture>();
	}



public virtual void  Start (){
	
		
		CamPos = 0;
		// The panel code in Update stays inactive for these three seconds.
		Invoke ("delay_for", 3);
		camera_hide_int = 1;
		// Preselects the top button, which matches CamPos 0.
		counter = 2;
		started = false;
		// Writes a flag to PlayerPrefs; this class never reads it.
		UnityEngine.PlayerPrefs.SetInt ("check_buttons", 1);


}

public virtual void  LateUpdate (){
		//Camera 1 Bus

	//back_BUS
	if( (CamPos == 1) || (CamPos == 0) || (CamPos == 3) || (CamPos == 4) || (CamPos == 2) || (CamPos == 5) || ((CamPos == 6) && reversee_check_bool)) 
		{
			// Target yaw computed in FixedUpdate; LateUpdate only eases toward it.
			float wantedRotationAngle = rotationVector.y;
			float wantedHeight = (car.position.y + height);
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			// LerpAngle takes the short way around the 0/360 wrap, so the 180 degree jump on
			// reversing turns smoothly instead of spinning.
			currentRotationAngle = UnityEngine.Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * UnityEngine.Time.deltaTime);
			currentHeight = UnityEngine.Mathf.Lerp (currentHeight, wantedHeight, heightDamping * UnityEngine.Time.deltaTime);
			UnityEngine.Quaternion currentRotation = UnityEngine.Quaternion.Euler (0, currentRotationAngle, 0);	
			// The camera is placed at the car, moved back by 2*distance along the damped yaw, and
			// then its y is set to the damped height. At yaw 0 and distance 4 it ends 8 units
			// behind along -z.
			transform.position = car.position;
			transform.position -= currentRotation * UnityEngine.Vector3.forward * distance*2;
			transform.position = (new UnityEngine.Vector3 (transform.position.x, currentHeight, transform.position.z));
			transform.LookAt (car);
			// After LookAt aims at the car, 12 degrees are subtracted from the pitch, which tilts
			// the view upward.
			transform.localEulerAngles = new UnityEngine.Vector3 (transform.localEulerAngles.x -12, transform.localEulerAngles.y, transform.localEulerAngles.z);

		}

		// Driver POV Cam 
		else if ((CamPos == 6) && !reversee_check_bool ) 
		{
			// The rotation set two lines below replaces this LookAt, so the view uses DriverView's
			// position with BusView's orientation.
			transform.LookAt (DriverView);
			gameObject.transform.position = DriverView.position;
			gameObject.transform.rotation = BusView.transform.rotation;
		}
		
}

public virtual void  FixedUpdate (){
		

			// Reverse detect
			if( ( car.InverseTransformDirection (car.rigidbody.velocity).z < -0.5f) && rotate )
			{
					// With +180 the backward offset in LateUpdate places the camera in front of
					// the car, looking back at it.
					rotationVector.y = (car.eulerAngles.y + 180);
					reversee_check_bool = true;
			}
		 	// Behind
			else	if(CamPos == 1 || CamPos == 0 || CamPos == 5)
			{
				rotationVector.y = car.eulerAngles.y;
				reversee_check_bool = false;	
			}
		// Left 
			else	if(CamPos == 3)
			{
				// Rotating forward by +90 points it to the car's right, so the subtracted offset
				// puts the camera on the left.
				rotationVector.y = (car.eulerAngles.y + 90);
				reversee_check_bool = false;	
			}
		//Right
			else	if(CamPos == 2)
			{
				rotationVector.y = (car.eulerAngles.y - 90);
				reversee_check_bool = false;	
			}
		// Front
			else	if(CamPos == 4){
				// Same direction as +180. This branch does not clear reversee_check_bool, so the
				// reverse state stays in mode 4 after the car stops.
				rotationVector.y =  (car.eulerAngles.y - 180);
				
			}
		//Driver
			else	if(CamPos == 6)
			{ reversee_check_bool = false;	
			}


}

public virtual void  Update (){
		if(CanControlScript.started && !started)
			started=true;

		//Button timers
		if(StartTimer)
			Timer -= UnityEngine.Time.deltaTime;
		// Once the countdown drops below zero, the lockout ends and the next one becomes 0.5 s.
		if (!(Timer >= 0 ))
			{
					Timer = 0.5f;
					StartTimer = false;
			}
		
				
		// Runs every frame, so inspector edits to height, distance or rotate are overwritten for
		// modes 0–5.
		switch(CamPos)
		{
		case 0: 
				//Behind
			car = BusView;
				height = 9;
				// Example: firstCamDistance 10 gives distance 4, placed 8 units back with height
				// 9.
				distance =  firstCamDistance - 6;
				rotate = true;
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 1);
				break;
		case 1: 
				//Far_Behind
			car = BusView;
				height = 16;
				distance =  firstCamDistance +7;
				rotate = true;
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 0);
				break;
		case 2: 
				//Right
			car = BusView;
				height = 16;
				distance =  12;
				rotate = true;
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 0);
				break;
		case 3: 
				//Left
			car = BusView;
				height = 12;
				
				distance =  firstCamDistance;
				rotate = true;
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 0);
				break;
		case 4: 
				//Reverse
			car = BusView;
				height = 12;
				distance =  firstCamDistance;
				rotate = true;
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 0);
				break;
		case 5: 
				//Behind
			car = BusView;
				height = 9;
				distance =  firstCamDistance - 1;
				rotate = true;
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 0);
				break;
		case 6:
				//Driver
				UnityEngine.PlayerPrefs.SetInt ("camera_forward", 1);
				break;
		
				
		}



		if (Active_textures) {



				// Panel shown: handle button presses, then refresh the highlights.
				if(camera_hide_int == 0)
				{
					// back camera
					if (UnityEngine.Input.GetMouseButton (0) && emp_back_T.HitTest (UnityEngine.Input.mousePosition)) {
						CamPos = 1;
						counter = 1;
					}
					if (UnityEngine.Input.GetMouseButton (0) && emp_driver_T.HitTest (UnityEngine.Input.mousePosition)) {
						CamPos = 6;
						counter = 7;
					}
					if (UnityEngine.Input.GetMouseButton (0) && emp_top_T.HitTest (UnityEngine.Input.mousePosition)) {
									  CamPos = 0;
										counter = 2;
					}
					if (UnityEngine.Input.GetMouseButton (0) && emp_top2_T.HitTest (UnityEngine.Input.mousePosition)) {
									  CamPos = 5;
										counter = 6;
					}
					if (UnityEngine.Input.GetMouseButton (0) && emp_left_T.HitTest (UnityEngine.Input.mousePosition)) {
									  CamPos = 3;
										counter = 3;
					}
					if (UnityEngine.Input.GetMouseButton (0) && emp_right_T.HitTest (UnityEngine.Input.mousePosition)) {
									  CamPos = 2;
										counter = 4;
					}
					if (UnityEngine.Input.GetMouseButton (0) && emp_reverse_T.HitTest (UnityEngine.Input.mousePosition)) {
									  CamPos = 4;
										counter = 5;
					}
					
					 // When several buttons are hit in one frame, the last matching test sets
					 // CamPos and counter.
					 for (int i = 0, touchesLength = UnityEngine.Input.touches.Length; i < touchesLength; i++) {
							UnityEngine.Touch touchCam = UnityEngine.Input.touches [i];
							if (touchCam.phase == UnityEngine.TouchPhase.Began) {
								if (emp_back_T.HitTest (touchCam.position)) {
									CamPos = 1;
									counter = 1;
								}	
								if (emp_driver_T.HitTest (touchCam.position)) {
									CamPos = 6;
									counter = 7;
								}
								if (emp_top_T.HitTest (touchCam.position)) {
									CamPos = 0;
									counter = 2;
								}
								if (emp_top2_T.HitTest (touchCam.position)) {
									CamPos = 5;
									counter = 6;
								}
								if (emp_left_T.HitTest (touchCam.position)) {
									CamPos = 3;
									counter = 3;
								}
								if (emp_right_T.HitTest (touchCam.position)) {
									CamPos = 2;
									counter = 4;
								}
								if (emp_reverse_T.HitTest (touchCam.position)) {
									CamPos = 4;
									counter = 5;
								}
								
							}
					 }
					// Each highlight block enables every empty texture and disables every green
					// one, except for the selected button, where the pair is swapped.
					if(counter == 1)
					{
					 green_back_T.guiTexture.enabled = true; emp_top_T.guiTexture.enabled = true; 
					 emp_driver_T.guiTexture.enabled = true;
					 green_driver_T.guiTexture.enabled= false;
					 emp_reverse_T.guiTexture.enabled = true; emp_right_T.guiTexture.enabled = true; 
					 emp_left_T.guiTexture.enabled = true; emp_top2_T.guiTexture.enabled = true;
					 
					 emp_back_T.guiTexture.enabled = false; green_Top2_T.guiTexture.enabled = false; green_Top_T.guiTexture.enabled = false; 
					 green_left_T.guiTexture.enabled = false; 
					 green_right_T.guiTexture.enabled = false; green_reverse_T.guiTexture.enabled = false; 
					}
					
					// Only the top highlight is skipped while reversing, because the reverse block
					// below would override it anyway.
					if(counter == 2 && !reversee_check_bool)
					{
					 emp_back_T.guiTexture.enabled = true; green_Top2_T.guiTexture.enabled = false;
					 green_driver_T.guiTexture.enabled= false;
					 emp_driver_T.guiTexture.enabled = true;
					 green_Top_T.guiTexture.enabled = true; emp_reverse_T.guiTexture.enabled = true; emp_right_T.guiTexture.enabled = true; 
					 emp_left_T.guiTexture.enabled = true; emp_top2_T.guiTexture.enabled = true;
					 
					 green_back_T.guiTexture.enabled = false; emp_top_T.guiTexture.enabled = false; green_left_T.guiTexture.enabled = false; 
					 green_right_T.guiTexture.enabled = false; green_reverse_T.guiTexture.enabled = false;
					}
					if(counter == 6)
					{
					 green_Top2_T.guiTexture.enabled = true; 
					 emp_back_T.guiTexture.enabled = true; emp_reverse_T.guiTexture.enabled = true; emp_right_T.guiTexture.enabled = true;  
					 emp_left_T.guiTexture.enabled = true; 
					 green_Top_T.guiTexture.enabled = false; 	green_back_T.guiTexture.enabled = false; emp_top2_T.guiTexture.enabled = false; 
					 emp_driver_T.guiTexture.enabled = true;
					 green_driver_T.guiTexture.enabled= false;
					 emp_top_T.guiTexture.enabled = true;green_left_T.guiTexture.enabled = false; green_right_T.guiTexture.enabled = false; 
					 green_reverse_T.guiTexture.enabled = false;
					}
					if(counter == 7)
					{
					emp_top2_T.guiTexture.enabled = true;emp_driver_T.guiTexture.enabled = false; 
					 emp_top_T.guiTexture.enabled = true; emp_back_T.guiTexture.enabled = true; emp_reverse_T.guiTexture.enabled = true; emp_right_T.guiTexture.enabled = true; 
					 emp_left_T.guiTexture.enabled = true; green_Top2_T.guiTexture.enabled = false; 
					 green_Top_T.guiTexture.enabled = false; green_back_T.guiTexture.enabled = false;
					 green_driver_T.guiTexture.enabled = true;
					 green_left_T.guiTexture.enabled = false; 
					 green_right_T.guiTexture.enabled = false; green_reverse_T.guiTexture.enabled = false; 
					}
					
					
					if(counter == 3)
					{
					 emp_back_T.guiTexture.enabled = true; emp_top_T.guiTexture.enabled = true; 
					 emp_driver_T.guiTexture.enabled = true;
					 green_driver_T.guiTexture.enabled= false;
					 emp_top2_T.guiTexture.enabled = true; emp_reverse_T.guiTexture.enabled = true; emp_right_T.guiTexture.enabled = true; 
					 green_left_T.guiTexture.enabled = true; 
					 green_back_T.guiTexture.enabled = false; green_Top_T.guiTexture.enabled = false; green_Top2_T.guiTexture.enabled = false; 
					 emp_left_T.guiTexture.enabled = false; 
					 green_right_T.guiTexture.enabled = false; green_reverse_T.guiTexture.enabled = false;
					}
					
					if(counter == 4)
					{
					 emp_back_T.guiTexture.enabled = true; emp_top2_T.guiTexture.enabled = true; 
					emp_driver_T.guiTexture.enabled = true;
					 green_driver_T.guiTexture.enabled= false;
					 emp_top_T.guiTexture.enabled = true; emp_reverse_T.guiTexture.enabled = true; 
					 green_right_T.guiTexture.enabled = true; emp_left_T.guiTexture.enabled = true; 		
					 green_back_T.guiTexture.enabled = false; green_Top_T.guiTexture.enabled = false; green_Top2_T.guiTexture.enabled = false; 
					 green_left_T.guiTexture.enabled = false; 
					emp_right_T.guiTexture.enabled = false; green_reverse_T.guiTexture.enabled = false;
					}
					
					// Runs for counter 5 or at any time the car is reversing. It comes last, so it
					// overrides the highlight set above and reapplies the mode 4 presets whatever
					// CamPos is.
					if (counter == 5 ||reversee_check_bool )
					{
						car = BusView;
						height = 12;
						distance =  firstCamDistance;
						rotate = true;
						emp_top2_T.guiTexture.enabled = true; emp_back_T.guiTexture.enabled = true; 
					 	emp_driver_T.guiTexture.enabled = true;
						green_driver_T.guiTexture.enabled= false;
					 	emp_top_T.guiTexture.enabled = true;
					 	green_reverse_T.guiTexture.enabled = true; emp_right_T.guiTexture.enabled = true; emp_left_T.guiTexture.enabled = true; 		
					 	green_back_T.guiTexture.enabled = false; green_Top_T.guiTexture.enabled = false; green_Top2_T.guiTexture.enabled = false; 
					 	green_left_T.guiTexture.enabled = false; 
					 	green_right_T.guiTexture.enabled = false; emp_reverse_T.guiTexture.enabled = false;
					}
					
					// The panel background is enabled on every frame the panel is shown.
					camera_BG.guiTexture.enabled = true;
								
				}//if not - emp_Camera texture
				else 
				{
					
					 // Panel hidden: all textures are switched off, including the background.
					 emp_back_T.guiTexture.enabled = false; 
					emp_driver_T.guiTexture.enabled = false;
					 green_driver_T.guiTexture.enabled= false;
					 emp_top_T.guiTexture.enabled = false; emp_top2_T.guiTexture.enabled = false; emp_right_T.guiTexture.enabled = false; 
					 emp_reverse_T.guiTexture.enabled = false; emp_left_T.guiTexture.enabled = false; green_back_T.guiTexture.enabled = false; 
					 green_Top_T.guiTexture.enabled = false; green_Top2_T.guiTexture.enabled = false; 
					 green_reverse_T.guiTexture.enabled = false; 
					 green_left_T.guiTexture.enabled = false; 
					green_right_T.guiTexture.enabled = false; camera_BG.guiTexture.enabled = false;
				}

		}


					// Switches camera_hide_int between 0 and 1. The increment and wrap turn 0 into
					// 1 and 1 into 0, and StartTimer blocks repeats until the lockout ends.
					if (UnityEngine.Input.GetMouseButton(0) && CamBtn.HitTest (UnityEngine.Input.mousePosition) && !StartTimer && started){
						StartTimer = true;
						camera_hide_int++;
						if( camera_hide_int > 1)
							camera_hide_int = 0;
					}
					
				 // Touch version of the same switch, checked only on TouchPhase.Began. A mouse
				 // press and a touch in the same frame can both fire before StartTimer is read
				 // again.
				 for(int x = 0, touchesLength = UnityEngine.Input.touches.Length;  x < touchesLength; x++){
						UnityEngine.Touch touch = UnityEngine.Input.touches[x];
				
						if (touch.phase == UnityEngine.TouchPhase.Began) {
							
							if(CamBtn.HitTest (touch.position) && !StartTimer && started){
								StartTimer = true;
								camera_hide_int++;
								if( camera_hide_int > 1)
									camera_hide_int = 0;
							}
							
						}
						
						
					}

}






}
