using UnityEngine;

/// <summary>
/// The car's controls: the truck's controls driving the car, whose buttons are hidden once it is
/// loaded on the trailer.
/// </summary>
public class CanControlScript1 : CanControlScript {

	public void buttonss () {
		check_buttons_false();
		// The controls go off with the buttons, or their OnGUI would show them again.
		enabled = false;
	}
}
