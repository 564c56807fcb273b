/*
 * Tests drive the level-2 truck through a simulated engine by pressing screen points and keys and
 * stepping frames, then check wheel torques, steer angles, audio, HUD text and game-over state.
 * Each test starts from PlayLevel(2), and most first tap the ignition point (0.62, 0.1), since the
 * expected torques only appear once the truck is on. Hold and Let each change the mouse state and
 * advance one frame so the truck reads the change.
 */
using UnityEngine;
using Xunit;

public class TruckTests : SceneTest
{
	/// <summary>
	/// Turns screen fractions into pixels; with W = 1000 and H = 500, (0.9, 0.1) becomes (900, 50).
	/// </summary>
	static Vector2 At(float x, float y) => new Vector2(W * x, H * y);
	/// <summary>
	/// Accelerator and brake positions as fractions of the screen, passed through At by Hold and
	/// Let.
	/// </summary>
	static readonly Vector2 Acc = new Vector2(0.9f, 0.1f), Brake = new Vector2(0.78f, 0.1f);

	static void Hold(Vector2 button) { Engine.Mouse(At(button.x, button.y), true); Engine.Frame(); }
	static void Let(Vector2 button) { Engine.Mouse(At(button.x, button.y), false); Engine.Frame(); }

	[Fact]
	public void TheIgnitionAcceleratorAndBrakeDriveTheWheels()
	{
		var truck = PlayLevel(2);
		Tap(0.62f, 0.1f);
		Assert.True(truck.carON);
		Assert.Equal("EngineStart11", truck.transform.FindChild("CarAudio").audio.oneShots[0].name);
		Assert.False(truck.audio.isPlaying);
		// The engine loop sound is only expected after 100 frames, once the start one-shot has
		// played.
		Engine.Frame(100);
		Assert.True(truck.audio.isPlaying);

		Hold(Acc);
		Assert.Equal(6, truck.FL.motorTorque, 3);
		Assert.Equal(6, truck.RR.motorTorque, 3);
		Let(Acc);
		Assert.Equal(0, truck.FL.motorTorque);
		// Releasing the accelerator is expected to leave a light 2.5 brake torque rather than
		// none.
		Assert.Equal(2.5f, truck.FL.brakeTorque);

		Hold(Brake);
		Assert.Equal(30, truck.RL.brakeTorque);
		Assert.True(((Behaviour)truck.halo1.GetComponent("Halo")).enabled);
		Let(Brake);
		Assert.Equal(0, truck.RL.brakeTorque);
		Assert.False(((Behaviour)truck.halo2.GetComponent("Halo")).enabled);

		truck.FL.rpm = 300;
		Engine.Frame();
		Assert.Equal(54, truck.CurrentSpeed);
		// With the front-left wheel at 300 rpm the speed is expected to be 54, giving a pitch of
		// about 0.982 + 0.75 = 1.732.
		Assert.Equal(54f / 55 + 0.75f, truck.audio.pitch, 3);

		Tap(0.62f, 0.1f);
		Assert.False(truck.carON);
		Assert.False(truck.audio.isPlaying);
	}

	[Fact]
	public void NothingDrivesWhileTheTruckIsOff()
	{
		var truck = PlayLevel(2);
		Engine.Hold(KeyCode.W);
		Hold(Acc);
		Hold(Brake);
		Assert.Equal(0, truck.FL.motorTorque);
		Assert.Equal(0, truck.FL.brakeTorque);
	}

	[Fact]
	public void TheGearLeverSwitchesToReverseTorque()
	{
		var truck = PlayLevel(2);
		Tap(0.62f, 0.1f);
		// (0.95, 0.5) is the gear lever; the 40 frames before pressing W let the shift take
		// effect.
		Tap(0.95f, 0.5f);
		Engine.Frame(40);
		Key(KeyCode.W);
		Assert.Equal(-6, truck.FL.motorTorque, 3);

		Tap(0.95f, 0.5f);
		Engine.Frame(40);
		Key(KeyCode.W);
		Assert.Equal(6, truck.FL.motorTorque, 3);
	}

	[Fact]
	public void DraggingTheWheelSteersUpToTwentyFiveDegreesAndItRecentres()
	{
		var truck = PlayLevel(2);
		// The wheel centre sits 0.145 of the width across and 0.125 of the width above 0.45 of the
		// height.
		var centre = new Vector2(W * 0.145f, H * 0.45f - W * 0.125f);
		// Gives a point 100 pixels from the centre, with the angle measured clockwise from the +y
		// axis.
		Vector2 Around(float degrees) => centre + new Vector2((float)System.Math.Sin(degrees * Mathf.Deg2Rad), (float)System.Math.Cos(degrees * Mathf.Deg2Rad)) * 100;
		Engine.Mouse(Around(1), true);
		Engine.Frame();
		Engine.Mouse(Around(91), true);
		Engine.Frame(2);
		// A 90-degree drag from 1 to 91 degrees is expected to give 4.5 degrees of steer on both
		// front wheels.
		Assert.Equal(4.5f, truck.FL.steerAngle, 3);
		Assert.Equal(4.5f, truck.FR.steerAngle, 3);
		// Dragging on past 700 degrees must still leave the steer clamped at 25.
		for (int a = 101; a < 720; a += 10)
		{
			Engine.Mouse(Around(a), true);
			Engine.Frame();
		}
		Engine.Frame();
		Assert.Equal(25, truck.FL.steerAngle, 3);

		Engine.Mouse(Around(0), false);
		Engine.Frame(50);
		Assert.Equal(0, truck.FL.steerAngle);
	}

	[Fact]
	public void EachHitCostsFifteenAndTheSeventhEndsTheGameFiveSecondsLater()
	{
		var truck = PlayLevel(2);
		var wall = new GameObject("Wall");
		var car = new GameObject("Other") { tag = "Car" };
		// The seven "Car"-tagged hits are expected to add nothing, because only the seventh wall
		// hit starts the smoke.
		for (int i = 0; i < 7; i++) truck.SendMessage("OnCollisionEnter", new Collision(car));
		for (int i = 0; i < 6; i++) truck.SendMessage("OnCollisionEnter", new Collision(wall));
		Engine.Frame(300);
		Assert.False(truck.smoke.emit);
		Assert.False(gameplay_manager.gameover_bool);

		truck.SendMessage("OnCollisionEnter", new Collision(wall));
		// Smoke is expected within 245 frames, and game over between 245 and 255 frames.
		Engine.Frame(245);
		Assert.True(truck.smoke.emit);
		Assert.False(gameplay_manager.gameover_bool);
		Engine.Frame(10);
		Assert.True(gameplay_manager.gameover_bool);
	}

	[Fact]
	public void LeavingARedLightsTriggerPastTheLightIsAViolationForThreeSeconds()
	{
		var truck = PlayLevel(2);
		var light = new GameObject("Light") { tag = "TrafficLight" };
		light.transform.position = new Vector3(0, 0, 10);
		var lights = light.AddComponent<TrafficLights>();
		var trigger = light.AddComponent<BoxCollider>();

		// The light is at z = 10, so z = 12 is past it and z = 8 is before it; only past-and-red
		// counts.
		truck.transform.position = new Vector3(0, 0, 12);
		truck.SendMessage("OnTriggerExit", trigger);
		Assert.False(truck.trafficLightCrossed);

		lights.redON = true;
		truck.transform.position = new Vector3(0, 0, 8);
		truck.SendMessage("OnTriggerExit", trigger);
		Assert.False(truck.trafficLightCrossed);

		truck.transform.position = new Vector3(0, 0, 12);
		truck.SendMessage("OnTriggerExit", trigger);
		Assert.True(truck.trafficLightCrossed);
		Engine.Frame(145);
		Assert.True(truck.trafficLightCrossed);
		Engine.Frame(10);
		Assert.False(truck.trafficLightCrossed);
	}

	[Fact]
	public void TheHudShowsTheStartPromptThenHealthGearAndWheel()
	{
		PlayLevel(2);
		Assert.Contains("Start Your Truck", Engine.Shown);
		Assert.DoesNotContain("[redcolor]", Engine.Shown);
		// The red health bar, gear handle and wheel only appear after 100 frames.
		Engine.Frame(101);
		Assert.Contains("[redcolor]", Engine.Shown);
		Assert.Contains("[GearHandleTex]", Engine.Shown);
		Assert.Contains("[SteeringWheel]", Engine.Shown);
		Tap(0.62f, 0.1f);
		Assert.DoesNotContain("Start Your Truck", Engine.Shown);
	}
}
