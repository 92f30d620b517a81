/*
 * Holds one byte state value for a trigger block, with no logic here.
 */
using UnityEngine;

public class BlockTriggerSetZeepkistState : MonoBehaviour
{
	public byte stateToSwitchTo;
}
