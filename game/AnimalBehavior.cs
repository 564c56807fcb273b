using UnityEngine;

/// <summary>
/// A deer spawned by LevelControlScript. Put straight into its run, it moves toward each of its
/// runningPoints in turn and stops at the last.
/// </summary>
public class AnimalBehavior : MonoBehaviour {

	public Transform[] walkPoints;
	public Transform[] runningPoints;
	public Transform[] shotTextPoints;
	public bool headShot;
	public bool bodyShot;
	public GameObject canvas;

	const float runSpeed = 8.0f;
	bool running;
	int point;

	public void DirectRunState ()
	{
		running = true;
		point = 0;
	}

	void Update ()
	{
		if (!running || point >= runningPoints.Length)
			return;
		Vector3 toPoint = runningPoints[point].position - transform.position;
		float step = runSpeed * Time.deltaTime;
		if (toPoint.magnitude <= step)
		{
			transform.position = runningPoints[point].position;
			point++;
		}
		else
		{
			transform.rotation = Quaternion.LookRotation(toPoint);
			transform.position += toPoint.normalized * step;
		}
	}
}
