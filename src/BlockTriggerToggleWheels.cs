/*
 * Holds one boolean flag for a trigger block, with no logic here.
 */
using UnityEngine;

public class BlockTriggerToggleWheels : MonoBehaviour
{
	public bool MakeDead;
}
