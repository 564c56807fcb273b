using UnityEngine;

/// <summary>
/// A traffic light's trigger: whether it shows red, and which side of it the truck is on.
/// </summary>
public class TrafficLights : MonoBehaviour
{
    public bool redON;

    /// <summary>
    /// True when the position lies past the light, on its forward side.
    /// </summary>
    public bool CheckPlayerPosition(Vector3 position)
    {
        return Vector3.Dot(transform.forward, position - transform.position) > 0;
    }
}
