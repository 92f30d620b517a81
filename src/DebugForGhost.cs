using UnityEngine;

/// <summary>
/// Measures how fast this object moves: speed is the distance moved since the last frame divided by
/// the frame time.
/// </summary>
public class DebugForGhost : MonoBehaviour
{
	public float speed;

	public Vector3 previousPosition;

	public void Start()
	{
		this.previousPosition = base.transform.position;
	}

	public void Update()
	{
		// A paused frame (no time passed) keeps the last speed.
		if (Time.deltaTime > 0f)
		{
			this.speed = Vector3.Distance(base.transform.position, this.previousPosition) / Time.deltaTime;
		}
		this.previousPosition = base.transform.position;
	}
}
