using UnityEngine;
using Xunit;

public class CarTransportTests : SceneTest
{
	static GameObject Obj(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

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
		car.carON = true;

		GameObject.Find("Car zone").SendMessage("OnTriggerEnter", Body(car));
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.rigidbody.constraints);
		Engine.Frame(16);
		Assert.True(truck.enabled);
		Assert.True(flow.truck_camera.activeSelf);
		Assert.False(flow.car_Camera.activeSelf);
		Assert.Equal("Trailer", car.transform.parent.gameObject.name);
		Assert.True(car.rigidbody.isKinematic);
		Engine.Frame(50);
		Assert.False(car.enabled);
		Engine.Frame(250);
		Assert.False(flow.truck_collider.GetComponent<BoxCollider>().isTrigger);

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

	[Fact]
	public void TheSwappingFlowHidesTheCarsButtonsAndSwapsInTheParkedCopies()
	{
		main_gameplay1 flow = null;
		Engine.AddScene(5, "CarLevel", () =>
		{
			flow = new GameObject("Gameplay").AddComponent<main_gameplay1>();
			flow.Truck = Scenes.Vehicle<CanControlScript>("truck", "Player").gameObject;
			flow.Truck.GetComponent<CanControlScript>().enabled = false;
			flow.park_car1 = Scenes.Vehicle<CanControlScript1>("Car", "Car").gameObject;
			var copy = Scenes.Vehicle<CanControlScript1>("Car", "Car");
			copy.enabled = false;
			flow.car_in_trailer = copy.gameObject;
			flow.car_in_trailer.SetActive(false);
			flow.before_car_park = Obj("before car park");
			flow.truck_collider = Obj("truck collider", false);
			flow.truck_collider.AddComponent<BoxCollider>().isTrigger = true;
			flow.park_car1_camera = Obj("car camera");
			flow.truck_camera = Obj("truck camera", false);
			flow.after_park_Car = Obj("parked car", false);
			flow.after_park_Car_camera = Obj("parked car camera", false);
			flow.truck_after_parked = Obj("parked truck", false);
			flow.trailer_first = Obj("trailer");
			flow.trailer_second = Obj("parked trailer", false);
			var zone = new GameObject("Car zone");
			zone.AddComponent<AudioSource>();
			zone.AddComponent<park_Car1>();
			new GameObject("Truck bay").AddComponent<park_trailer>();
		});
		Engine.LoadLevel(5);
		Engine.Frame();
		var car = flow.park_car1.GetComponent<CanControlScript1>();
		var carButtons = (GameObject)typeof(CanControlScript).GetField("Buttons", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(car);

		GameObject.Find("Car zone").SendMessage("OnTriggerEnter", Body(car));
		Assert.False(carButtons.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("park"));
		Engine.Frame(16);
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
}
