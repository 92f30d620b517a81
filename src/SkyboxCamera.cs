/*
 * Holds two camera references, baseCamera and thisCamera, and has no methods.
 */
using UnityEngine;

public class SkyboxCamera : MonoBehaviour
{
	public Camera baseCamera;

	public Camera thisCamera;
}
