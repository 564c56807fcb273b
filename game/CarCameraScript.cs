/*
 * A Unity camera rig that follows a vehicle from one of seven preset views, numbered 0 to 6 in
 * CamPos, which the player picks with on-screen GUITexture buttons or touches. Update does its
 * work only while the "resume_button" PlayerPref is 1. In that state it sets the target, height
 * and distance for the current preset, reads presses on the view buttons, and shows or hides the
 * button panel when the camera button is pressed, with a timer that blocks repeat presses.
 * FixedUpdate turns the preset and the vehicle's local velocity into a wanted yaw and a reverse
 * flag. LateUpdate then damps the camera toward that yaw and height, or snaps it to the driver
 * transform for preset 6. The buttons are drawn only once delay_for, run three seconds after
 * Start, has looked them up.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("CarPhys/Scripts/Car Camera Script")]
public class CarCameraScript : MonoBehaviour
{
	//------------//-------Cameras-----------//---------------------//
	public Transform car;
	/// <summary>
	/// Look-at target used by LateUpdate only for preset 0 while not reversing.
	/// </summary>
	public Transform before_Driver_look_at;
	/// <summary>
	/// Position and look-at target for preset 6 when the vehicle is not moving backward.
	/// </summary>
	public Transform DriverView;
	/// <summary>
	/// Assigned to car by every preset 0 to 5 in Update, and supplies the camera rotation for
	/// preset 6.
	/// </summary>
	public Transform BusView;
	/// <summary>
	/// Base distance that presets offset: 0 uses -10, 1 uses +10, 5 uses +5, and 3 and 4 use it as
	/// is.
	/// </summary>
	public float firstCamDistance;
	/// <summary>
	/// Rewritten each Update by the presets; LateUpdate places the camera at twice this value, so
	/// 6.4 would put it 12.8 units from the target.
	/// </summary>
	public float distance = 6.4F;
	public float height = 1.4F;
	/// <summary>
	/// Multiplied by Time.deltaTime as the lerp factor; at 60 fps, 3 gives about 0.05 of the
	/// remaining angle per frame.
	/// </summary>
	public float rotationDamping = 3.0F;
	public float heightDamping = 2.0F;
	public float zoomRacio = 0.5F;
	public float DefaultFOV =60;
	//----------------------------//---------------------------------//

	//--------------Buttons----------------------//------------------//
	GUITexture CamBtn;
	/// <summary>
	/// Each view has an "emp" and a "green" texture; the selection blocks in Update enable the
	/// green one for the chosen view and the emp one for the rest.
	/// </summary>
	GUITexture emp_back_T;
	GUITexture emp_driver_T;
	GUITexture emp_reverse_T;
	GUITexture emp_top_T;
	GUITexture emp_top2_T;
	GUITexture emp_right_T;
	GUITexture emp_left_T;
	GUITexture green_back_T;
	GUITexture green_reverse_T;
	GUITexture green_right_T;
	GUITexture green_left_T;
	GUITexture green_Top_T;
	GUITexture green_Top2_T;
	GUITexture green_driver_T;
	/// <summary>
	/// Panel background, enabled and disabled together with the view buttons.
	/// </summary>
	GUITexture camera_BG;
	//-----------------------------------------------//------------------//

	//---------------------------Start----------//---------------------//
	void Awake()
	{
		// Taken from the "Buttons" resource itself, not from the "Buttons(Clone)" scene object
		// that delay_for searches.
		CamBtn = (GUITexture)(((GameObject)Resources.Load("Buttons", typeof(GameObject))).transform.FindChild("Camera")).GetComponent("GUITexture");
		reversee_check_bool = false;
		// Stays false until delay_for finds the textures, so Update never touches the null button
		// fields before then.
		Active_textures = false;
	}
	void delay_for()
	{
		// delay_for is invoked only once, so if the pref is not 1 at that moment, Active_textures
		// stays false and the panel is never drawn.
		if (PlayerPrefs.GetInt("resume_button")==1)
		{
			Active_textures = true;

			// Each lookup needs an object named "Buttons(Clone)" in the scene with a child of this
			// exact name, or the call fails.
			emp_reverse_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Rev_button").GetComponent("GUITexture");
			green_reverse_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Rev_button").GetComponent("GUITexture");


			emp_top_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Top_button").GetComponent("GUITexture");
			green_Top_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Top_button").GetComponent("GUITexture");

			emp_top2_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Top2_button").GetComponent("GUITexture");
			green_Top2_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("green_Top2_button").GetComponent("GUITexture");


			emp_right_T = (GUITexture)GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_right_button").GetComponent("GUITexture");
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

	void Start ()
	{
		// Preset 5 is the starting view; counter mirrors CamPos so the matching button is
		// highlighted.
		CamPos = 5;
		Invoke("delay_for", 3);
		// 1 means the button panel starts hidden; the camera button toggles it to 0 to show it.
		camera_hide_int = 1;
		counter = 5;
		started = false;

		PlayerPrefs.SetInt("check_buttons",1);

	}
	//-----------//				camera
	void LateUpdate ()
	{

		// Every preset except 6 takes the follow path; preset 6 also takes it while the reverse
		// flag is set.
		if(CamPos == 1 || CamPos == 0 || CamPos == 3 || CamPos == 4 || CamPos == 2 || CamPos == 5 ||  (CamPos == 6 && reversee_check_bool))
		{
			// Set in FixedUpdate from the preset and the vehicle direction.
			float wantedRotationAngle =  rotationVector.y;
			float wantedHeight =  car.position.y + height;


			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;


			// LerpAngle takes the short way across the 0/360 wrap, so 350 to 10 turns 20 degrees,
			// not 340.
			currentRotationAngle =
				Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);


			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);



			Quaternion currentRotation =
				Quaternion.Euler (0, currentRotationAngle, 0);
			// Start at the target, then step back along the damped yaw.
			transform.position = car.position;

			// For example, with yaw 0 and distance 12 the camera lands 24 units along world -Z
			// from the target.
			transform.position -=
				(currentRotation * Vector3.forward * distance * 2);



			// The damped height replaces the y value here, so height comes only from the target's
			// y plus height.
			transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);

			// Only preset 0 while not reversing looks at before_Driver_look_at; every other case
			// looks at car.
			if(CamPos == 0 && !reversee_check_bool)
				transform.LookAt (before_Driver_look_at);
			else if(CamPos == 0 && reversee_check_bool)
				transform.LookAt (car);
			else if(CamPos != 0 && !reversee_check_bool)
				transform.LookAt (car);
			else if(CamPos != 0 && reversee_check_bool)
				transform.LookAt (car);


			// Lowers the local x Euler angle by 12 degrees after LookAt, shifting the pitch away
			// from dead-on the target.
			transform.localEulerAngles =  new Vector3 ( (transform.localEulerAngles.x - 12),transform.localEulerAngles.y,transform.localEulerAngles.z);

		}
		else if(CamPos == 6 && !reversee_check_bool)
		{
			// The LookAt is overridden two lines later: the position comes from DriverView and the
			// rotation from BusView.
			transform.LookAt (DriverView);
			gameObject.transform.position = DriverView.position;
			gameObject.transform.rotation = BusView.transform.rotation;
		}
	}

	/// <summary>
	/// Gates reverse detection in FixedUpdate; every preset 0 to 5 sets it true again each Update.
	/// </summary>
	public bool rotate = true;
	private Vector3 rotationVector;
	public bool started;
	void FixedUpdate ()
	{
		// Velocity in the local space of the transform in car, which needs a rigidbody; moving
		// backward faster than 0.5 wins over any preset.
		if(car.InverseTransformDirection(car.rigidbody.velocity).z < -0.5F && rotate)
		{
			// Adding 180 flips the offset, so LateUpdate puts the camera ahead of the vehicle,
			// looking back at it.
			rotationVector.y = car.eulerAngles.y + 180;

			reversee_check_bool = true;
		}
		else if(CamPos == 1 || CamPos == 0 || CamPos == 5)
		{
			rotationVector.y = car.eulerAngles.y;
			reversee_check_bool = false;
		}
		else if(CamPos == 3)
		{
			// With the yaw at +90, LateUpdate subtracts the vehicle's right vector and places the
			// camera on its left, which suits the left button (preset 3).
			rotationVector.y = car.eulerAngles.y + 90;
			reversee_check_bool = false;
		}
		else if(CamPos == 2)
		{
			// With the yaw at -90, the camera sits on the vehicle's right side.
			rotationVector.y = car.eulerAngles.y - 90;
			reversee_check_bool = false;
		}
		else if(CamPos == 4)
		{
			rotationVector.y = car.eulerAngles.y - 180;
			// Preset 4 sets the reverse flag even when the vehicle is not moving backward, so its
			// follow path and highlighting act as in reverse.
			reversee_check_bool = true;
		}
		else if(CamPos == 6)
		{
			// rotationVector is left as it was; preset 6 uses the DriverView and BusView
			// transforms instead.
			reversee_check_bool = false;
		}
	}




	//--------------------------------------------------//----------------//
	//---------------------------------Main----------------//-------------//
	private int counter;
	/// <summary>
	/// Written in FixedUpdate and read by LateUpdate and by the button highlighting in Update.
	/// </summary>
	private bool reversee_check_bool =false;
	int camera_hide_int;
	bool Active_textures =false;
	/// <summary>
	/// Preset index 0 to 6; any other value gets no movement in LateUpdate and no settings in
	/// Update.
	/// </summary>
	public int CamPos;
	/// <summary>
	/// Lockout for the camera button: the first press waits 2 seconds, and later presses wait 0.5
	/// seconds.
	/// </summary>
	public float Timer =2;
	public bool StartTimer;
	void Update ()
	{
		if (PlayerPrefs.GetInt("resume_button")==1)
		{

			// Latches once; the camera button is ignored until CanControlScript reports started.
			if(CanControlScript.started && !started)	started = true;

			if(StartTimer)
				Timer -= Time.deltaTime;
			// When the countdown passes zero it resets to 0.5 and clears StartTimer, so the button
			// can be pressed again.
			if(Timer < 0)
			{
				Timer = 0.5F;
				StartTimer = false;
			}

			// Runs every frame, so height and distance changes made in the Inspector are
			// overwritten for presets 0 to 5.
			switch (CamPos)
			{
				case 0:
					car = BusView;
					height = 7;
					distance = (firstCamDistance - 10);
					rotate = true;
					// camera_forward is 1 only for presets 0 and 6, and 0 for all others.
					PlayerPrefs.SetInt("camera_forward",1);

					break;

				case 1:
					car = BusView;
					height = 20;
					distance = (firstCamDistance + 10);
					rotate = true;
					PlayerPrefs.SetInt("camera_forward",0);

					break;

				case 2:
					car = BusView;
					height = 16;
					distance = 12;
					rotate = true;
					PlayerPrefs.SetInt("camera_forward",0);

					break;

				case 3:
					car = BusView;
					height = 12;
					distance = firstCamDistance;

					rotate = true;
					PlayerPrefs.SetInt("camera_forward",0);

					break;

				case 4:
					car = BusView;
					height = 12;
					distance = firstCamDistance;
					rotate = true;
					PlayerPrefs.SetInt("camera_forward",0);

					break;
				case 5:
					car = BusView;
					height = 18;
					distance = firstCamDistance+5;
					rotate = true;
					PlayerPrefs.SetInt("camera_forward",0);

					break;
				case 6:

					// Preset 6 leaves car, height and distance as the previous preset set them.
					PlayerPrefs.SetInt("camera_forward",1);

					break;
			}
			if(Active_textures)
			{
				if(camera_hide_int == 0)
				{


					// GetMouseButton is true while the button is held; if several checks match,
					// the last matching one in this order decides.
					if(Input.GetMouseButton(0) && emp_back_T.HitTest(Input.mousePosition))
					{
						CamPos = 1;
						counter = 1;
					}
					if(Input.GetMouseButton(0) && emp_driver_T.HitTest(Input.mousePosition))
					{
						CamPos = 6;
						counter = 6;
					}
					if(Input.GetMouseButton(0) && emp_top_T.HitTest(Input.mousePosition))
					{
						CamPos = 0;
						counter = 0;
					}
					if(Input.GetMouseButton(0) && emp_top2_T.HitTest(Input.mousePosition))
					{
						CamPos = 5;
						counter = 5;
					}
					if(Input.GetMouseButton(0) && emp_left_T.HitTest(Input.mousePosition))
					{
						CamPos = 3;
						counter = 3;
					}
					if(Input.GetMouseButton(0) && emp_right_T.HitTest(Input.mousePosition))
					{
						CamPos = 2;
						counter = 2;
					}
					if(Input.GetMouseButton(0) && emp_reverse_T.HitTest(Input.mousePosition))
					{
						CamPos = 4;
						counter = 4;
					}


					// Touches count only in their Began phase, unlike the held mouse checks above.
					for (int i = 0,  numTouches = Input.touches.Length; i < numTouches; i++)
					{
						if(Input.touches[i].phase == TouchPhase.Began && emp_back_T.HitTest(Input.touches[i].position))
						{
							CamPos = 1;
							counter = 1;
						}
						if(Input.touches[i].phase == TouchPhase.Began && emp_driver_T.HitTest(Input.touches[i].position))
						{
							CamPos = 6;
							counter = 6;
						}
						if(Input.touches[i].phase == TouchPhase.Began && emp_top_T.HitTest(Input.touches[i].position))
						{
							CamPos = 0;
							counter = 0;
						}
						if(Input.touches[i].phase == TouchPhase.Began && emp_top2_T.HitTest(Input.touches[i].position))
						{
							CamPos = 5;
							counter = 5;
						}
						if(Input.touches[i].phase == TouchPhase.Began && emp_left_T.HitTest(Input.touches[i].position))
						{
							CamPos = 3;
							counter = 3;
						}
						if(Input.touches[i].phase == TouchPhase.Began && emp_right_T.HitTest(Input.touches[i].position))
						{
							CamPos = 2;
							counter = 2;
						}
						if(Input.touches[i].phase == TouchPhase.Began && emp_reverse_T.HitTest(Input.touches[i].position))
						{
							CamPos = 4;
							counter = 4;
						}
					}

					//-------------------------------------------------------------------------//

					if ( counter == 1)
					{

						// Each counter block shows the green texture of the chosen view and the
						// emp textures of the others.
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

					// Preset 0 is highlighted only while not reversing; the reverse case falls to
					// the block below.
					if (counter == 0 && !reversee_check_bool) {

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
					if (counter == 5) {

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
					if (counter == 6) {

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

					if (counter == 3) {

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

					if (counter == 2 ) {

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

					// Comes after the other blocks, so while reversing it overrides their
					// highlight and applies the reverse view's height and distance this frame.
					// LateUpdate then uses these values, but only while the panel is shown.
					if(counter == 4 || reversee_check_bool)
					{
						car = BusView;

						height = 12;
						distance = firstCamDistance;
						rotate = true;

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
					// The background is enabled on every visible frame.
					camera_BG.guiTexture.enabled = true;

				}
				else
				{
					// Hidden state: every looked-up view texture and the background are disabled.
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

			// A press flips camera_hide_int between 1 and 0 and starts the lockout timer.
			if(Input.GetMouseButton(0) && CamBtn.HitTest(Input.mousePosition) && StartTimer == false  && started)
			{
				StartTimer = true;
				camera_hide_int ++;
				if(camera_hide_int > 1)
					camera_hide_int = 0;
			}		
			// Once a mouse press in the same frame has set StartTimer, these touch checks fail, so
			// one frame toggles at most once.
			for (int i = 0,  numTouches = Input.touches.Length; i < numTouches; i++)
				if(Input.touches[i].phase == TouchPhase.Began && CamBtn.HitTest(Input.touches[i].position)  && StartTimer == false  && started)
				{
					StartTimer = true;
					camera_hide_int ++;
					if(camera_hide_int > 1)
						camera_hide_int = 0;
				}
		}
	}
}
