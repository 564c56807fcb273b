/*
 * Moves the fire and the landing point to per-level transforms chosen by the saved CurrentLevel
 * name, where Level_i uses index i − 1.
 */
using UnityEngine;
using System.Xml.XPath;
public class LevelsScript : MonoBehaviour
{
	public Transform[] fireTransforms;
	public Transform[] landingPointTransforms;
	public Transform fire;
	public Transform landingPoint;
	
	void Start()
	{
		for(int i=1; i<=10; i++)
		{
			if(PlayerPrefs.GetString("CurrentLevel") == "Level_" + i)
			{
				fire.position = fireTransforms[i-1].position;
				fire.rotation = fireTransforms[i-1].rotation;
				
				landingPoint.position = landingPointTransforms[i-1].position;
				landingPoint.rotation = landingPointTransforms[i-1].rotation;
			}
		}
		
		// A missing key reads as empty, so first play uses index 0; names outside Level_1 to
		// Level_10 leave both objects where the scene placed them.
		if(PlayerPrefs.GetString("CurrentLevel") == string.Empty)
		{
			fire.position = fireTransforms[0].position;
			fire.rotation = fireTransforms[0].rotation;
			
			landingPoint.position = landingPointTransforms[0].position;
			landingPoint.rotation = landingPointTransforms[0].rotation;
		}
	}
	
	void Update()
	{
	
	}
}
