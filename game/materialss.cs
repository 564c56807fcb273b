using UnityEngine;

public class materialss : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("park", 0);
        InvokeRepeating("rpt", 0.1f, 0.1f);
        gameObject.renderer.material.color = Color.red;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void again_red()
    {
        PlayerPrefs.SetInt("park", 0); 
    }
    /// <summary>
    /// Polled every 0.1 seconds: the marker turns green when a car parks and red otherwise.
    /// </summary>
    void rpt()
    {
        if(PlayerPrefs.GetInt("park") == 1)
        {
            gameObject.renderer.material.color = Color.green;

            // One reset is queued at a time, so the key returns to 0 about 4 seconds after it is
            // first set.
            if(!IsInvoking("again_red"))
                Invoke("again_red", 4f);


        }
        else
        {
            gameObject.renderer.material.color = Color.red;
        }
    }
}
