using UnityEngine;

/// <summary>
/// A ground check point of the car, scaled with the car; ny is its indicator object.
/// </summary>
public class New_GroundDetect : MonoBehaviour
{
	public float scaleFactor = 1f;

	public GameObject car;

	public GameObject ny;
}
