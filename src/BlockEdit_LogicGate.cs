using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector settings for a logic-gate block. Each value is paired with a NUMBER_ field of the same
/// stem.
/// </summary>
public class BlockEdit_LogicGate : BlockEdit
{

	[Header("Behavior / Spawn Ice")]
    public int NUMBER_behavior;
	/// <summary>
	/// Cast straight to v16BallLogicBrain.TheBehaviorTypes in UpdateBooster with no range check, so
	/// out-of-range ints pass through as undefined enum values.
	/// </summary>
	public int behavior = 1;
    public bool spawnIce = false;

	[Header("Type / Ball")]
    public int NUMBER_gateType;
	/// <summary>
	/// Cast to v16BallLogicBrain.TheColors in the same unchecked way as behavior.
	/// </summary>
	public int gateType = 1;

	[Header("Trigger Visbility")]
	public int NUMBER_invisibleTriggers;
	public bool invisibleTriggers = false;

	[Header("Input Distance")]
	public int NUMBER_distance1;
	/// <summary>
	/// Blue triggers sit at +distance1 and -distance1 along local z. With the default 25 they are
	/// 50 units apart.
	/// </summary>
	public float distance1 = 25;
	public int NUMBER_distance2;
	/// <summary>
	/// Red triggers mirror across z like the blue ones. The default 0 puts both red triggers on the
	/// same point.
	/// </summary>
	public float distance2 = 0;

	public int NUMBER_height1;
	/// <summary>
	/// The y offset of both blue triggers. With the defaults, blue sits at (0, -25, ±25).
	/// </summary>
	public float height1 = -25f;
	public int NUMBER_height2;
	/// <summary>
	/// The y offset of both red triggers. With the defaults, red sits at (0, 25, 0).
	/// </summary>
	public float height2 = 25f;

	[Header("Affect Shit")]
	public int NUMBER_affection;
	public int affection = 0;

	public v16BallLogicBrain ballLogicBrain;
    public LEV_InspectorBridge bridge;

	public UnityEngine.Events.UnityAction 
	ACTION_gateBehaviorChanged = null,
	ACTION_gateTypeChanged = null,
	ACTION_triggerVisibilityChanged = null,
	ACTION_inputDistance1Changed = null,
	ACTION_inputDistance2Changed = null,
	ACTION_inputHeight1Changed = null,
	ACTION_inputHeight2Changed = null,
	ACTION_affection = null;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LogicValueChanged()
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Restart()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void UpdateBooster(bool loadedValue)
	{

		// StartCoroutine fails on an inactive object, so an inactive gate applies nothing.
		if(base.gameObject.activeInHierarchy)
		{
			StartCoroutine(Banana());

			IEnumerator Banana()
			{
				// Waits one frame before the values are pushed to the brain.
				yield return null;

				try
				{
					ballLogicBrain.behavior = (v16BallLogicBrain.TheBehaviorTypes) behavior;
					ballLogicBrain.gateType = (v16BallLogicBrain.TheColors) gateType;
					ballLogicBrain.spawnIce = spawnIce;

					// invisibleBlocks and TriggerAffection are static, so the last gate to update
					// sets them for every gate.
					v16BallLogicBrain.invisibleBlocks = invisibleTriggers;
					v16BallLogicBrain.TriggerAffection = affection;

					// Each trigger pair is placed symmetrically about the block's local origin,
					// one at +distance and one at -distance.
					ballLogicBrain.blueTrigger1.transform.localPosition = new Vector3(0f, height1, distance1);
					ballLogicBrain.blueTrigger2.transform.localPosition = new Vector3(0f, height1, -distance1);
					ballLogicBrain.redTrigger1.transform.localPosition = new Vector3(0f, height2, distance2);
					ballLogicBrain.redTrigger2.transform.localPosition = new Vector3(0f, height2, -distance2);

					// Restart runs only after all values and positions are set. If any earlier
					// line throws, the empty catch ends the step and Restart is skipped.
					ballLogicBrain.Restart();
				}
				catch { }
			}
		}
	}
}
