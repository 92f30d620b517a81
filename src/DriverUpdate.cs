using UnityEngine;

/// <summary>
/// One of the driver's hand targets: the steering hand or the other one.
/// </summary>
public class DriverUpdate : MonoBehaviour
{
	public bool steer;
}
