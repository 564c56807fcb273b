using UnityEngine;

/// <summary>
/// Links object_A to object_B with a hinge joint created at runtime.
/// </summary>
public class join : MonoBehaviour {


    public GameObject object_A;
    public GameObject object_B;

    private HingeJoint joint;
    // Use this for initialization
    void Start()
    {

        // Each Start adds a new hinge, so enabling this twice on one object gives two joints.
        object_A.AddComponent<HingeJoint>();
        joint = object_A.GetComponent<HingeJoint>();

    }

	// Update is called once per frame
	void Update () {


        

        // Reassigned every frame, so a change to object_B's body is picked up.
        joint.connectedBody = object_B.rigidbody;

	}
}
