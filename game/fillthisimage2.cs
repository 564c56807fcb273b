using UnityEngine;

/// <summary>
/// Shows level progress as a fill meter driven by the goal zone timer.
/// </summary>
public class fillthisimage2 : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{

	}


	// Update is called once per frame
	void Update()
	{
		 // The goal zone needs 3 seconds, so 1.5 seconds inside fills the image halfway.
		 GetComponent<UnityEngine.UI.Image>().fillAmount = levelcomplete.timer / 3;

	}

}
