/*
 * Plays the truck game without a real engine, through the Engine stub. It registers the built
 * scenes, loads the menu, and then runs a fixed list of steps. Each step feeds clicks, keys or
 * mouse drags and advances frames, then prints what OnGUI drew along with PlayerPrefs and truck
 * state. The truck is looked up only once a level has been played, and again after Next, when a
 * load may have replaced the scene's objects.
 */
using System;
using UnityEngine;

// The start: does the engine's part for the truck game. It loads the menu and plays level 1 with
// the input a player gives, printing after each step what the screen shows and what changed.
int W = Screen.width, H = Screen.height;
Scenes.Register();
// Build index 1 is the menu scene, so the level is reached only through the menu's buttons.
Engine.LoadLevel(1);
CanControlScript truck = null;

void Step(string title, Action act)
{
	act();
	Console.WriteLine("== " + title);
	Console.WriteLine("   screen: " + string.Join(" | ", Engine.Shown));
	string state = $"   scene {Application.loadedLevel} ({Application.loadedLevelName}), loadlevel {PlayerPrefs.GetInt("loadlevel")}, level_cleared {PlayerPrefs.GetInt("level_cleared")}";
	// Truck fields are added only after the "play level 1" step has found the truck.
	if (truck) state += $", carON {truck.carON}, torque {truck.FL.motorTorque} brake {truck.FL.brakeTorque}, steer {truck.FL.steerAngle:F1}, speed {truck.CurrentSpeed}";
	Console.WriteLine(state);
}
void TurnWheels(float rpm) { foreach (var wheel in new[] { truck.FL, truck.FR, truck.RL, truck.RR }) wheel.rpm = rpm; }
// Turns screen fractions into a y-down GUI rect, whose centre ClickGui clicks. With a 1280x720
// screen, (0.87, 0.8, 0.13, 0.17) gives a centre of (1196.8, 637.2), sent as the y-up point
// (1196.8, 82.8).
void Click(float x, float y, float w, float h) => Engine.ClickGui(new Rect(W * x, H * y, W * w, H * h));

Step("menu", () => Engine.Frame());
Step("open the level grid", () => Click(0.87f, 0.8f, 0.13f, 0.17f));
// The level cell is square, so its height is also a share of the screen width.
Step("pick level 1", () => Engine.ClickGui(new Rect(W * 0.03f, H * 0.2f, W * 0.1f, W * 0.1f)));
Step("play level 1", () => { Click(0.735f, 0.869f, 0.265f, 0.13f); Engine.Frame(); truck = GameObject.Find("Truck").GetComponent<CanControlScript>(); });
Step("close the control tips", () => Click(0.448f, 0.435f, 0.11f, 0.11f));
Step("close the objective", () => Click(0.448f, 0.735f, 0.11f, 0.11f));
// A frame lasts 0.02 s at timeScale 1, so 110 frames is 2.2 s.
Step("wait 2 s for the controls", () => Engine.Frame(110));
// Engine.Click takes a y-up pixel point directly, so 10% height is near the bottom of the screen.
Step("turn the ignition", () => { Engine.Click(new Vector2(W * 0.62f, H * 0.1f)); Engine.Frame(150); });
Step("accelerate (W) while the wheels turn", () =>
{
	Engine.Hold(KeyCode.W);
	// No physics turns the wheels here, so their rpm is set by hand.
	TurnWheels(300);
	Engine.Frame(2);
});
Step("steer: drag the wheel a quarter turn clockwise", () =>
{
	// The steering wheel's centre. Dragging from 100 px above it to 100 px right of it sweeps a
	// quarter turn clockwise.
	var centre = new Vector2(W * 0.145f, H * 0.45f - W * 0.125f);
	Engine.Mouse(centre + new Vector2(0, 100), true); Engine.Frame();
	Engine.Mouse(centre + new Vector2(100, 0), true); Engine.Frame(2);
});
Step("let go of the wheel and the pedal", () =>
{
	Engine.Mouse(Vector2.zero, false);
	Engine.Release(KeyCode.W);
	Engine.Frame(10);
});
Step("drive into the parking zone and stay 3 s", () =>
{
	truck.transform.position = GameObject.Find("ParkingZone").transform.position;
	// Nothing raises triggers here, so the zone gets OnTriggerEnter by hand. The 151 frames come
	// to 3.02 s, just past the 3 s stay.
	GameObject.Find("ParkingZone").SendMessage("OnTriggerEnter", truck.GetComponent<BoxCollider>());
	TurnWheels(0);
	Engine.Frame(151);
});
Step("press Next", () => { Click(0.60f, 0.85f, 0.22f, 0.15f); truck = GameObject.Find("Truck").GetComponent<CanControlScript>(); Engine.Frame(); });
Console.WriteLine("Asked of the device: " + string.Join(", ", Engine.Asked));
