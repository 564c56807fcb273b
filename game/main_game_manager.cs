using UnityEngine;

/// <summary>
/// Empty manager with no per-frame or GUI work.
/// </summary>
public class main_game_manager : MonoBehaviour {

    // Use this for initialization
    void Start()
    {




       
    }

    // Update is called once per frame
    void Update()
    {




    }

    void OnGUI()
    {

    }

}
