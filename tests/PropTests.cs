/*
 * Covers small gameplay scripts, each set up alone in scene 6 by Scene: the attack trigger, pause
 * handling, moving props, a hinge builder, the level counters, the Enter trigger and the viewport
 * camera. Scene registers the builder and loads it, and the first Engine.Frame runs the scripts'
 * start-up.
 */
using UnityEngine;
using Xunit;

public class PropTests : SceneTest
{
	static void Scene(System.Action build)
	{
		Engine.AddScene(6, "Props", () => build());
		Engine.LoadLevel(6);
	}

	[Fact]
	public void TheAttackButtonOrKPlaysTheAttackUntilItEnds()
	{
		Scene(() =>
		{
			new GameObject("attack Audio").AddComponent<AudioSource>();
			new GameObject("PlayerSolider").AddComponent<Animation>();
			new GameObject("Enemy").AddComponent<enemy_trigger>();
		});
		// Captured before the frames run so the same components can be checked afterwards.
		var sound = GameObject.Find("attack Audio").audio;
		var animation = GameObject.Find("PlayerSolider").animation;
		Engine.Frame();
		// K starts the attack sound unmuted and plays the named animation. The sound is still
		// unmuted after 70 frames and muted by 75, once the attack is over.
		Key(KeyCode.K);
		Engine.Frame();
		Assert.True(sound.isPlaying);
		Assert.False(sound.mute);
		Assert.Equal("Allosaurus_Attack01", animation.playing);
		Engine.Frame(70);
		Assert.False(sound.mute);
		Engine.Frame(5);
		Assert.True(sound.mute);

		// After the sound is stopped, a mouse press near the bottom right, where the attack button
		// is, plays it again within two frames.
		sound.Stop();
		Engine.Mouse(new Vector2(W * 0.9f, H * 0.1f), true);
		Engine.Frame(2);
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void EscapeOrHoldingThePauseButtonPauses()
	{
		Scene(() => new GameObject("Enemy").AddComponent<enemy_trigger>());
		Engine.Frame();
		// The enemy trigger creates this button set, and pausing with Escape hides it.
		var buttons = GameObject.Find("Buttons22(Clone)");
		Key(KeyCode.Escape);
		Assert.True(gameplay_manager.pause_bool);
		Assert.False(buttons.activeSelf);

		// Clearing the pause and setting resume_button to 1 shows the buttons again. A stationary
		// touch at the top right then pauses, setting timeScale to 0 and hiding them.
		gameplay_manager.pause_bool = false;
		PlayerPrefs.SetInt("resume_button", 1);
		Engine.Frame();
		Assert.True(buttons.activeSelf);
		Engine.Touches(new Touch(0, new Vector2(W * 0.95f, H * 0.92f), TouchPhase.Stationary));
		Engine.Frame();
		Assert.True(gameplay_manager.pause_bool);
		Assert.Equal(0, Time.timeScale);
		Assert.False(buttons.activeSelf);
	}

	[Fact]
	public void ThePropsBlinkBobMoveSpinAndJoin()
	{
		Scene(() =>
		{
			new GameObject("Blink").AddComponent<onoff>();
			new GameObject("Bob").AddComponent<indication>();
			new GameObject("Mover").AddComponent<hfhhf>();
			new GameObject("Spinner").AddComponent<RotateCar>();
			var hinge = new GameObject("Hinge").AddComponent<join>();
			hinge.object_A = new GameObject("A");
			hinge.object_B = new GameObject("B");
			hinge.object_B.AddComponent<Rigidbody>();
			new GameObject("Count").AddComponent<levelcount>();
		});
		var blink = GameObject.Find("Blink");
		var bob = GameObject.Find("Bob").transform;
		var mover = GameObject.Find("Mover").transform;
		var spinner = GameObject.Find("Spinner").transform;
		var hinge = GameObject.Find("Hinge").GetComponent<join>();
		// After 51 frames the blink object is off and bob's y follows sin(4t). Mover is at 10
		// units per second along z, and spinner has turned 0.1 degrees per frame. A holds a
		// HingeJoint to B's rigidbody, and Level is "1". 50 more frames switch the blink object
		// back on.
		Engine.Frame(51);
		Assert.False(blink.activeSelf);
		Assert.Equal(Mathf.Sin(Time.time * 4), bob.position.y, 3);
		Assert.Equal(51 * 0.02f * 10, mover.position.z, 1);
		Assert.Equal(51 * 0.1f, spinner.eulerAngles.y, 1);
		Assert.Same(hinge.object_B.rigidbody, hinge.object_A.GetComponent<HingeJoint>().connectedBody);
		Assert.Equal("1", PlayerPrefs.GetString("Level"));
		Engine.Frame(50);
		Assert.True(blink.activeSelf);

		// levelcount2 on the same object overwrites Level with "2" on the next frame.
		GameObject.Find("Count").AddComponent<levelcount2>();
		Engine.Frame();
		Assert.Equal("2", PlayerPrefs.GetString("Level"));
	}

	[Fact]
	public void TheEnterKeyIsSetWhileThePlayerIsInside()
	{
		Scene(() => new GameObject("Door").AddComponent<in_trigger>());
		Engine.Frame();
		var door = GameObject.Find("Door");
		var player = new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider>();
		var other = new GameObject("Other").AddComponent<BoxCollider>();
		// Only the collider tagged Player sets Enter to 1, and its exit sets Enter back to 0.
		door.SendMessage("OnTriggerEnter", other);
		Assert.Equal(0, PlayerPrefs.GetInt("Enter"));
		door.SendMessage("OnTriggerEnter", player);
		Assert.Equal(1, PlayerPrefs.GetInt("Enter"));
		door.SendMessage("OnTriggerExit", player);
		Assert.Equal(0, PlayerPrefs.GetInt("Enter"));
	}

	[Fact]
	public void TheViewportCameraFitsTheRegionBetweenItsCornersAndTheSpriteTiles()
	{
		Scene(() =>
		{
			// Orthographic size 5 gives a view 10 units tall. At the 1280 by 720 aspect these
			// numbers use, the corners sit a quarter of the width and height from the centre. They
			// enclose the middle half, hence rect (0.25, 0.25, 0.5, 0.5).
			var source = new GameObject("UICamera") { tag = "MainCamera" }.AddComponent<Camera>();
			source.orthographicSize = 5;
			var view = new GameObject("ViewCamera");
			view.AddComponent<Camera>();
			var viewport = view.AddComponent<UIViewport>();
			viewport.topLeft = new GameObject("TopLeft").transform;
			viewport.topLeft.position = new Vector3(-5 * 1280f / 720 / 2, 2.5f, 10);
			viewport.bottomRight = new GameObject("BottomRight").transform;
			viewport.bottomRight.position = new Vector3(5 * 1280f / 720 / 2, -2.5f, 10);
			new GameObject("Sprite").AddComponent<UITiledSprite>();
		});
		Engine.Frame();
		var camera = GameObject.Find("ViewCamera").camera;
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f).ToString(), camera.rect.ToString());
		Assert.Equal(0.5f, camera.orthographicSize, 3);
		// Adding UITiledSprite gives a UISprite that reports the Tiled type.
		Assert.Equal(UISprite.Type.Tiled, GameObject.Find("Sprite").GetComponent<UISprite>().type);
	}
}
