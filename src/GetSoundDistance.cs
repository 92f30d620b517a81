using UnityEngine;

/// <summary>
/// Once started, keeps the distance from this object to the main camera, for distance-based sound.
/// </summary>
public class GetSoundDistance : MonoBehaviour
{
	public bool isStarted;
	public float distance;

	public void DoStart()
	{
		isStarted = true;
	}

	public void Update()
	{
		if (isStarted && Camera.main != null)
		{
			distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		}
	}
}
