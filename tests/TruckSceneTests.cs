/*
 * Checks the truck level's parking zone, tutorial, trailer messages, camera choice and camera
 * follow, plus the arrow and parking-marker scripts. Most tests play scene 2 through PlayLevel,
 * while the bus, arrow and marker tests build a scene 5 holding one script. SendMessage calls the
 * trigger handlers directly instead of waiting for physics, and PlayerPrefs keys carry signals
 * between scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TruckSceneTests : SceneTest
{
	[Fact]
	public void StayingThreeSecondsInTheZoneClearsTheLevelAndLeavingResets()
	{
		var truck = PlayLevel(2);
		var zone = GameObject.Find("ParkingZone");
		var canvas = zone.GetComponent<levelcomplete>().canvas;
		// Entering plays the "reached" clip. After 75 frames, 1.5 s of the 3 s, the canvas shows
		// 50% and the fill is about half.
		zone.SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
		Assert.Equal("reached", zone.audio.oneShots[0].name);
		Engine.Frame(75);
		Assert.True(canvas.activeSelf);
		Assert.Contains("50%", Engine.Shown);
		Assert.InRange(canvas.transform.FindChild("Fill").GetComponent<Image>().fillAmount, 0.45f, 0.5f);

		// Leaving hides the canvas and resets the static timer to 0, so the next entry starts
		// over.
		zone.SendMessage("OnTriggerExit", truck.GetComponent<BoxCollider>());
		Engine.Frame();
		Assert.False(canvas.activeSelf);
		Assert.Equal(0, levelcomplete.timer);
		Assert.DoesNotContain("50%", Engine.Shown);

		zone.SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
		// After re-entering, 149 frames fall just short of 3 s. Two more clear the level and
		// request a vibration.
		Engine.Frame(149);
		Assert.False(gameplay_manager.level_clear_bool);
		Engine.Frame(2);
		Assert.True(gameplay_manager.level_clear_bool);
		Assert.Contains("Vibrate", Engine.Asked);
	}

	[Fact]
	public void TheTutorialStartsTwoSecondsInAndEndsItsFirstStepWhenTheTruckStarts()
	{
		// With tips and objective closed, started turns true between 90 and 105 frames, about two
		// seconds. Tapping the start button at (0.62, 0.1) removes the first step's text.
		LoadLevel(1);
		Key(KeyCode.R);
		Key(KeyCode.M);
		Engine.Frame(90);
		Assert.False(CanControlScript.started);
		Engine.Frame(15);
		Assert.True(CanControlScript.started);
		Assert.Contains("1) Start Your Truck", Engine.Shown);

		Tap(0.62f, 0.1f);
		Engine.Frame();
		Assert.DoesNotContain("1) Start Your Truck", Engine.Shown);
	}

	[Fact]
	public void TheTrailerMessagesShowForFiveSeconds()
	{
		PlayLevel(2);
		// get_traila 1 shows the trailer message, still there at 246 frames and gone by 256.
		// Drop_traila 2 shows the truck message and is reset to 0 within about five seconds.
		PlayerPrefs.SetInt("get_traila", 1);
		Engine.Frame();
		Assert.Contains("Excellent, Now Park Your Trailer ", Engine.Shown);
		Engine.Frame(245);
		Assert.Contains("Excellent, Now Park Your Trailer ", Engine.Shown);
		Engine.Frame(10);
		Assert.DoesNotContain("Excellent, Now Park Your Trailer ", Engine.Shown);

		PlayerPrefs.SetInt("Drop_traila", 2);
		Engine.Frame();
		Assert.Contains("Excellent, Now Park your Truck", Engine.Shown);
		Engine.Frame(255);
		Assert.Equal(0, PlayerPrefs.GetInt("Drop_traila"));
	}

	/// <summary>
	/// Each HUD button is a named child of the instantiated Buttons prefab.
	/// </summary>
	static GUITexture Button(string name) => GameObject.Find("Buttons(Clone)").transform.FindChild(name).guiTexture;

	[Fact]
	public void TheCameraButtonShowsTheViewPanelWhoseButtonsPickAndHighlightTheView()
	{
		PlayLevel(2);
		var chase = GameObject.Find("Main Camera").GetComponent<CarCameraScript_truck>();
		// Before the panel opens, tapping (0.45, 0.75) sets CamPos 5. With the panel open, (0.85,
		// 0.75) picks view 1 and moves the green highlight to the back button. The first spot then
		// gives view 4.
		Engine.Frame(160);
		Tap(0.45f, 0.75f);
		Assert.Equal(5, chase.CamPos);

		Tap(0.85f, 0.92f);
		Assert.True(Button("Camera_BG_button").enabled);
		Assert.True(Button("green_Top2_button").enabled);
		Tap(0.85f, 0.75f);
		Assert.Equal(1, chase.CamPos);
		Assert.True(Button("green_back_button").enabled);
		Assert.False(Button("Emp_back_button").enabled);
		Assert.False(Button("green_Top2_button").enabled);
		Tap(0.45f, 0.75f);
		Assert.Equal(4, chase.CamPos);
		Assert.Equal(0, PlayerPrefs.GetInt("camera_forward"));

		// 100 frames later the camera button closes the panel, disabling its background and
		// highlight.
		Engine.Frame(100);
		Tap(0.85f, 0.92f);
		Assert.False(Button("Camera_BG_button").enabled);
		Assert.False(Button("green_Rev_button").enabled);
	}

	[Fact]
	public void TheCameraFollowsBehindAndSwingsAheadWhenReversing()
	{
		var truck = PlayLevel(2);
		var camera = GameObject.Find("Main Camera").transform;
		// With the truck moved to z 100, after 200 frames the camera trails behind it at height
		// 30. Reversing at 3 units per second swings the camera ahead of it over 300 frames.
		truck.transform.position = new Vector3(0, 0, 100);
		Engine.Frame(200);
		Assert.True(camera.position.z < 100);
		Assert.Equal(30, camera.position.y, 0);

		truck.rigidbody.velocity = new Vector3(0, 0, -3);
		Engine.Frame(300);
		Assert.True(camera.position.z > 100);
	}

	[Fact]
	public void TheBusCamerasFollowFromTheirViewAndTakeTheDriversSeat()
	{
		// After 300 frames Camera1 settles at z -12.8 and Camera2, with distance 10, at z -8 and
		// height 9. CamPos 6 moves both to the seat's world position within one frame.
		Engine.AddScene(5, "Bus", () =>
		{
			var bus = new GameObject("Bus");
			bus.AddComponent<Rigidbody>();
			var seat = Scenes.Child(bus, "Seat", new Vector3(-1, 3, 2)).transform;
			var one = new GameObject("Camera1").AddComponent<CarCameraScript>();
			one.car = one.BusView = one.before_Driver_look_at = bus.transform;
			one.DriverView = seat;
			var two = new GameObject("Camera2").AddComponent<CarCameraScript22>();
			two.car = two.BusView = bus.transform;
			two.DriverView = seat;
			two.firstCamDistance = 10;
			Object.Instantiate(Resources.Load("Buttons", typeof(GameObject)));
		});
		Engine.LoadLevel(5);
		Engine.Frame(300);
		var cameras = new[] { GameObject.Find("Camera1").transform, GameObject.Find("Camera2").transform };
		Assert.Equal(-12.8f, cameras[0].position.z, 1);
		Assert.Equal(-8, cameras[1].position.z, 1);
		Assert.Equal(9, cameras[1].position.y, 0);

		GameObject.Find("Camera1").GetComponent<CarCameraScript>().CamPos = 6;
		GameObject.Find("Camera2").GetComponent<CarCameraScript22>().CamPos = 6;
		Engine.Frame();
		foreach (var camera in cameras) Assert.Equal(new Vector3(-1, 3, 2).ToString(), camera.position.ToString());
	}

	[Fact]
	public void TheArrowKeepsAbovePlayerThenTurnsToEachStagesTarget()
	{
		PlayerPrefs.SetInt("loadlevel", 1);
		ArrowDirection arrow = null;
		Engine.AddScene(5, "Arrow", () =>
		{
			arrow = new GameObject("Arrow").AddComponent<ArrowDirection>();
			arrow.player = new[] { new GameObject("Player") };
			arrow.player[0].transform.position = new Vector3(10, 0, 0);
			arrow.target = new Transform[4];
			// The targets lie north, east, west and south of (12, 5, 3). The arrow's yaw toward
			// them is 0, 90, 270 and 180 degrees as Counter_arrow goes from 0 to 3.
			var at = new[] { new Vector3(12, 5, 100), new Vector3(112, 5, 3), new Vector3(-90, 5, 3), new Vector3(12, 5, -100) };
			for (int i = 0; i < 4; i++)
			{
				arrow.target[i] = new GameObject("Target" + i).transform;
				arrow.target[i].position = at[i];
			}
		});
		Engine.LoadLevel(5);
		Engine.Frame(100);
		Assert.Equal(new Vector3(12, 5, 3).ToString(), arrow.transform.position.ToString());
		Assert.Equal(0, arrow.transform.eulerAngles.y, 0);

		// The arrow keeps (12, 5, 3) after the player moves to the origin.
		arrow.player[0].transform.position = Vector3.zero;
		PlayerPrefs.SetInt("Counter_arrow", 1);
		Engine.Frame(100);
		Assert.Equal(new Vector3(12, 5, 3).ToString(), arrow.transform.position.ToString());
		Assert.Equal(90, arrow.transform.eulerAngles.y, 0);
		PlayerPrefs.SetInt("Counter_arrow", 2);
		Engine.Frame(100);
		Assert.Equal(270, arrow.transform.eulerAngles.y, 0);
		PlayerPrefs.SetInt("Counter_arrow", 3);
		Engine.Frame(100);
		Assert.Equal(180, arrow.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void TheParkingMarkerTurnsGreenWhileACarParksAndRedFourSecondsLater()
	{
		// park 1 turns the marker green within 6 frames. It stays green for 196 frames and is red
		// again by 216, about four seconds.
		Engine.AddScene(5, "Marker", () => new GameObject("Marker").AddComponent<Renderer>().gameObject.AddComponent<materialss>());
		Engine.LoadLevel(5);
		Engine.Frame();
		var marker = GameObject.Find("Marker").renderer.material;
		Assert.True(marker.color == Color.red);
		PlayerPrefs.SetInt("park", 1);
		Engine.Frame(6);
		Assert.True(marker.color == Color.green);
		Engine.Frame(190);
		Assert.True(marker.color == Color.green);
		Engine.Frame(20);
		Assert.True(marker.color == Color.red);
	}
}
