using UnityEngine;

/// <summary>
/// Bobs the object up and down around its starting height.
/// </summary>
public class indication : MonoBehaviour {
	
	//maximum speed 
	public int maxSpeed;
	//Start position of the object
	Vector3 startPosition;
	
	// Use this for initialization
	void Start () {
		//Setting the maxspeed 
		maxSpeed=4;
		//Getting the objects current position
		startPosition = transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {
		//Calling the MoveVertical function to move the key up and down
		MoveVertical ();
	}
	
	//Function to change the current y position values
	void MoveVertical()
	{
		//Changing the vertical position(Y position)
		transform.position = new Vector3 (transform.position.x,startPosition.y+Mathf.Sin (Time.time*maxSpeed),transform.position.z);
		//if the y position is more than 1
		if(transform.position.y>1f)
		{
			//Changing the Y position 
			transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		//if the y position is lessthan -1
		else if(transform.position.y<-1f)
		{
			//Changing the Y position 
			transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
			
		}
	}
}
