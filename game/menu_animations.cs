using UnityEngine;

public class menu_animations : MonoBehaviour {
    private Animator _animation;

    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {

    }
}
