using UnityEngine;

/// <summary>
/// The helicopter's control, its engine sound and its animation, switched by Pause.
/// </summary>
public class HeliController : MonoBehaviour {

	public AudioSource heliAudio;

	public void StopAnimation () {
		animation.Stop();
	}
}
