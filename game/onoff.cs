using UnityEngine;

/// <summary>
/// Blinks this object on a one-second cycle.
/// </summary>
public class onoff : MonoBehaviour {

    bool visible;
	// Use this for initialization
	void Start () {
        visible = true;
        // While the object is inactive, its Invoke calls keep running, so it is switched on again
        // the next second.
        InvokeRepeating("ONOO", 1f, 1f);

	}

    void ONOO()
    {
        visible = !visible;
        if (visible)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
