using UnityEngine;

/// <summary>
/// The helicopter's radar; Pause switches it off and on.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
