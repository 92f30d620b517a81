using UnityEngine;

/// <summary>
/// Spins its object around a local axis, as loading indicators do.
/// </summary>
public class RotateLocalAxis : MonoBehaviour
{
	public Vector3 axis = Vector3.forward;
	public float degreesPerSecond = 180f;

	/// <summary>
	/// Spins steadily at full speed instead of easing in and out every half second.
	/// </summary>
	public bool alwaysFullSpeed;

	private void Update()
	{
		float speed = alwaysFullSpeed ? degreesPerSecond : degreesPerSecond * Mathf.Abs(Mathf.Sin(Time.realtimeSinceStartup * Mathf.PI));
		transform.Rotate(axis * (speed * Time.deltaTime), Space.Self);
	}
}
