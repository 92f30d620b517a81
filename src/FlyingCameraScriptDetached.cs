/*
 * Holds a camera's movement speeds, zoom speed, field-of-view limits, a curve, sensitivity and a
 * stored previous position.
 */
using UnityEngine;

public class FlyingCameraScriptDetached : MonoBehaviour
{
	public float speed;

	public float actualspeed;

	public float zoomspeed;

	public Camera nikon;

	public float cameraX;

	public float minFOV;

	public float maxFOV;

	public AnimationCurve curve;

	public Vector3 previousPosition;

	public float sensitivity;
}
