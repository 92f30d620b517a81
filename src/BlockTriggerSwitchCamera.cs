/*
 * Holds one choice, first- or third-person camera, with no logic here.
 */
using UnityEngine;

public class BlockTriggerSwitchCamera : MonoBehaviour
{
	public SwitchCameraTo whatTo;

	public enum SwitchCameraTo
	{
		First_Person,
		Third_Person
	}
}
