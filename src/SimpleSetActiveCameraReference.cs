/*
 * Holds a camera and a rigidbody, the same pair SoapboxCameraManager passes to
 * SetActiveCameraReference.
 */
using UnityEngine;

public class SimpleSetActiveCameraReference : MonoBehaviour
{
	public Camera theCameraWeMean;

	public Rigidbody optionalRigidbody;
}
