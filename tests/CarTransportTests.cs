/*
 * Checks the car-transport levels by building each scene in code, loading it, and then faking
 * vehicles entering zones. A zone is triggered by sending OnTriggerEnter with the vehicle's
 * BoxCollider, and SendMessage runs the zone script at once, so some effects are asserted straight
 * away and others only after Engine.Frame has let delayed steps come due. The level's counters
 * pass between scripts through PlayerPrefs, and keys such as Counter_arrow, open_gate and park are
 * read as results.
 */
using UnityEngine;
using Xunit;

public class CarTransportTests : SceneTest
{
	/// <summary>
	/// Returns the BoxCollider on the vehicle's object, which the zone scripts receive as the
	/// OnTriggerEnter argument, as if the vehicle's body had touched them.
	/// </summary>
	static BoxCollider Body(Component vehicle) => vehicle.GetComponent<BoxCollider>();

	[Fact]
	public void ACarLoadedInItsZoneHandsControlToTheTruckWhichUnloadsItInTheBay()
	{
		main_gameplay flow = null;
		Engine.AddScene(5, "CarLevel", () =>
		{
			Scenes.Vehicle<CanControlScript>("truck", "Player").enabled = false;
			Scenes.Vehicle<CanControlScript1>("Car", "Car");
			new GameObject("Trailer");
			flow = new GameObject("Gameplay").AddComponent<main_gameplay>();
			flow.before_car_park = Obj("before car park");
			flow.truck_collider = Obj("truck collider", false);
			flow.truck_collider.AddComponent<BoxCollider>().isTrigger = true;
			flow.car_Camera = Obj("car camera");
			flow.truck_camera = Obj("truck camera", false);
			new GameObject("Car zone").AddComponent<park_Car>();
			new GameObject("Truck bay").AddComponent<park_trailer>();
		});
		Engine.LoadLevel(5);
		Engine.Frame();
		var truck = GameObject.Find("truck").GetComponent<CanControlScript>();
		var car = GameObject.Find("Car").GetComponent<CanControlScript1>();
		// Marks this car as the one being driven; the truck bay later turns it back off, which the
		// test asserts.
		car.carON = true;

		// The freeze is asserted right away because the zone's handler runs synchronously. The
		// swap to the truck is checked only after frames have passed.
		GameObject.Find("Car zone").SendMessage("OnTriggerEnter", Body(car));
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
		// At 0.02 s a frame, 16 frames are about a third of a second and 50 frames make one
		// second, enough for the delayed steps to come due.
		Engine.Frame(16);
		Assert.True(truck.enabled);
		Assert.True(flow.truck_camera.activeSelf);
		Assert.False(flow.car_Camera.activeSelf);
		// The car rides the truck as a child of Trailer, and the stub's parent setter keeps its
		// world pose when it is attached.
		Assert.Equal("Trailer", car.transform.parent.gameObject.name);
		Assert.True(car.rigidbody.isKinematic);
		Engine.Frame(50);
		Assert.False(car.enabled);
		// 250 more frames, five seconds at 0.02 s each, pass before the truck's collider stops
		// being a trigger.
		Engine.Frame(250);
		Assert.False(flow.truck_collider.GetComponent<BoxCollider>().isTrigger);

		// The truck reaching the bay unloads synchronously: carON and Counter_arrow change before
		// any frame runs, while detaching the car and giving back its control follow frames later.
		GameObject.Find("Truck bay").SendMessage("OnTriggerEnter", Body(truck));
		Assert.False(car.carON);
		Assert.Equal(2, PlayerPrefs.GetInt("Counter_arrow"));
		Engine.Frame(16);
		Assert.Null(car.transform.parent);
		Assert.False(car.rigidbody.isKinematic);
		Assert.True(flow.car_Camera.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("open_gate"));
		Engine.Frame(50);
		Assert.True(car.enabled);
		Assert.False(truck.enabled);
	}

	/// <summary>The level flow that swaps in prebuilt objects: the driven cars, their loaded and parked copies.</summary>
	static main_gameplay1 SwapScene(int scene)
	{
		main_gameplay1 flow = null;
		Engine.AddScene(scene, "CarLevel", () =>
		{
			flow = new GameObject("Gameplay").AddComponent<main_gameplay1>();
			// GiveObjects must fill the flow's object fields, because before_car_park,
			// truck_collider, park_car1_camera and others are used below without being set in this
			// builder.
			GiveObjects(flow, false);
			flow.Truck = Scenes.Vehicle<CanControlScript>("truck", "Player").gameObject;
			flow.Truck.GetComponent<CanControlScript>().enabled = false;
			flow.park_car1 = Scenes.Vehicle<CanControlScript1>("Car", "Car").gameObject;
			flow.park_car_2 = Scenes.Vehicle<CanControlScript1>("Car2", "Car2").gameObject;
			flow.park_car_2.SetActive(false);
			flow.car_in_trailer = Scenes.Vehicle<CanControlScript1>("Car", "Car").gameObject;
			flow.car2_in_trailer = Scenes.Vehicle<CanControlScript1>("Car2", "Car2").gameObject;
			// The loaded copies share the driven cars' names. Deactivating them keeps
			// GameObject.Find, which returns only active objects, pointed at the driven Car.
			foreach (var copy in new[] { flow.car_in_trailer, flow.car2_in_trailer })
			{
				copy.GetComponent<CanControlScript1>().enabled = false;
				copy.SetActive(false);
			}
			flow.before_car_park.SetActive(true);
			flow.truck_collider.AddComponent<BoxCollider>().isTrigger = true;
			flow.park_car1_camera.SetActive(true);
			flow.trailer_first.SetActive(true);
			flow.after_park_Car2.AddComponent<Rigidbody>();
			// The zones get their AudioSource before the park scripts are added, because
			// AddComponent wakes a behaviour at once in a loaded scene.
			foreach (var name in new[] { "Car zone", "Car2 zone" })
				new GameObject(name).AddComponent<AudioSource>();
			GameObject.Find("Car zone").AddComponent<park_Car1>();
			GameObject.Find("Car2 zone").AddComponent<park_Car3>();
			new GameObject("Truck bay").AddComponent<park_trailer>();
		});
		Engine.LoadLevel(scene);
		Engine.Frame();
		return flow;
	}

	[Fact]
	public void TheSwappingFlowHidesTheCarsButtonsAndSwapsInTheParkedCopies()
	{
		var flow = SwapScene(5);
		var car = flow.park_car1.GetComponent<CanControlScript1>();
		// Buttons is a private field of CanControlScript read from a CanControlScript1, which
		// works only because CanControlScript1 derives from it.
		var carButtons = (GameObject)typeof(CanControlScript).GetField("Buttons", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(car);

		GameObject.Find("Car zone").SendMessage("OnTriggerEnter", Body(car));
		Assert.False(carButtons.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("park"));
		Engine.Frame(16);
		Assert.False(carButtons.activeSelf);
		Assert.False(flow.park_car1.activeSelf);
		Assert.True(flow.car_in_trailer.activeSelf);
		Assert.True(flow.Truck.GetComponent<CanControlScript>().enabled);
		Assert.True(flow.truck_camera.activeSelf);

		GameObject.Find("Truck bay").SendMessage("OnTriggerEnter", Body(flow.Truck.transform));
		Engine.Frame(16);
		Assert.False(flow.Truck.activeSelf);
		Assert.True(flow.truck_after_parked.activeSelf);
		Assert.True(flow.after_park_Car.activeSelf);
		Assert.False(flow.car_in_trailer.activeSelf);
		Assert.True(flow.trailer_second.activeSelf);
	}

	[Fact]
	public void InSceneTwelveTheSecondCarLoadsBeforeTheTruckTakesOver()
	{
		var flow = SwapScene(12);
		GameObject.Find("Car zone").SendMessage("OnTriggerEnter", Body(flow.park_car1.transform));
		Engine.Frame(16);
		Assert.True(flow.park_car_2.activeSelf && flow.park_car_2.GetComponent<CanControlScript1>().enabled);
		Assert.True(flow.park_car_2_camera.activeSelf);
		Assert.False(flow.Truck.GetComponent<CanControlScript>().enabled);

		GameObject.Find("Car2 zone").SendMessage("OnTriggerEnter", Body(flow.park_car_2.transform));
		Assert.Equal(2, PlayerPrefs.GetInt("Counter_arrow"));
		Engine.Frame(16);
		Assert.True(flow.Truck.GetComponent<CanControlScript>().enabled);
		Assert.False(flow.park_car_2.activeSelf);
		Assert.True(flow.car2_in_trailer.activeSelf);

		GameObject.Find("Truck bay").SendMessage("OnTriggerEnter", Body(flow.Truck.transform));
		Assert.Equal(3, PlayerPrefs.GetInt("Counter_arrow"));
		Engine.Frame(16);
		Assert.True(flow.second_park_2nd_trailer.activeSelf && flow.after_park_Car2.activeSelf);
		Assert.False(flow.car2_in_trailer.activeSelf);
	}

	[Fact]
	public void InSceneTwelveTheFirstCarsZoneHandsControlToTheSecondCarWhoseZoneLoadsIt()
	{
		Engine.AddScene(12, "TwoCars", () =>
		{
			Scenes.Vehicle<CanControlScript1>("Car", "Car");
			Scenes.Vehicle<CanControlScript1>("Car2", "Car2").enabled = false;
			new GameObject("Car zone").AddComponent<park_Car>().car2_camera = Obj("car2 camera", false);
			new GameObject("Car2 zone").AddComponent<park_Car2>();
		});
		Engine.LoadLevel(12);
		Engine.Frame();
		var car = GameObject.Find("Car").GetComponent<CanControlScript1>();
		var car2 = GameObject.Find("Car2").GetComponent<CanControlScript1>();
		GameObject.Find("Car zone").SendMessage("OnTriggerEnter", Body(car));
		Assert.False(car.enabled);
		Assert.True(car2.enabled);
		Assert.True(GameObject.Find("car2 camera").activeSelf);
		// car_traila_park stays 0 until the second car is parked, since GetInt gives 0 for a key
		// that was never set.
		Assert.Equal(0, PlayerPrefs.GetInt("car_traila_park"));

		GameObject.Find("Car2 zone").SendMessage("OnTriggerEnter", Body(car2));
		Assert.Equal(RigidbodyConstraints.FreezeAll, car2.rigidbody.constraints);
		Assert.Equal(1, PlayerPrefs.GetInt("car_traila_park"));
		Assert.Equal(2, PlayerPrefs.GetInt("Counter_arrow"));
	}
}
