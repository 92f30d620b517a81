using UnityEngine;

/// <summary>
/// A flying camera's objects: its alternative camera.
/// </summary>
public class FlyingCameraData : MonoBehaviour
{
	public GameObject alternativeCam;
}
