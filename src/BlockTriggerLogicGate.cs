using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds logic gate settings; singleUseWasUsed tracks the single-use state.
/// </summary>
public class BlockTriggerLogicGate : MonoBehaviour
{
	public BlockProperties properties;

	public List<Rigidbody> rigidbodies;

	public bool spawnBall;
	public bool useSingleUse;
	public bool singleUseWasUsed;

	//affection
	public int affection;
}
