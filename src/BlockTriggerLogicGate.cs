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

	[Header("Gate Input")]
	public GameObject owner;
	public bool useSingleInput;
	public int affectsPlayerType;
	/// <summary>
	/// Set while something is in the trigger during a physics step; the gate counts it into
	/// hitNumber and clears it.
	/// </summary>
	public bool allowdFrame;
	public int hitNumber;
	public bool latchInput;

	public void OnTriggerEnter(Collider other)
	{
		// On a latch gate the first contact latches the input.
		v16BallLogicBrain brain = owner ? owner.GetComponent<v16BallLogicBrain>() : null;
		if (brain != null && (brain.logicType1 == v16BallLogicBrain.LogicType1Enum.latch || brain.logicType1 == v16BallLogicBrain.LogicType1Enum.latch_inverted))
		{
			latchInput = true;
		}
	}

	public void OnTriggerStay(Collider other)
	{
		allowdFrame = true;
	}

	public void SetTriggerVisibility(bool visible)
	{
		foreach (Renderer triggerRenderer in GetComponentsInChildren<Renderer>())
		{
			triggerRenderer.enabled = visible;
		}
	}
}
