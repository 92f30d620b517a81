/*
 * Holds one choice, steering or braking inversion, with no logic here.
 */
using UnityEngine;

public class BlockTriggerInvertControls : MonoBehaviour
{
	public SwitchControlsTo whatTo;

	public enum SwitchControlsTo
    {
		InvertSteering,
		InvertBraking
    }
}
