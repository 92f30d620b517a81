using UnityEngine;

/// <summary>
/// Keeps a trail that was detached from the car at the car's position.
/// </summary>
public class TrailTrailFade : MonoBehaviour
{
	public GameObject car;

	public void LateUpdate()
	{
		if (car)
		{
			transform.position = car.transform.position;
		}
	}
}
