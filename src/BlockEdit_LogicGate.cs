/*
 * Keeps the logic gate block's eight settings in step across three places: the saved float list in
 * properties2, the inspector bridge slots, and the v16BallLogicBrain that runs the gate. Each
 * setting's slot index is held in its NUMBER_ field and is used for both the list and the bridge.
 * Awake sends every slot's change to LogicValueChanged, which rereads all eight values, saves them
 * and calls UpdateBooster. LoadProperties fills the fields from the list instead. UpdateBooster
 * shows the values in the inspector and, one frame later, hands them to the brain, places its four
 * triggers and restarts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlockEdit_LogicGate : BlockEdit
{

	[Header("Behavior / Spawn Ice")]
    public int NUMBER_behavior;
	public int behavior = 1;
    /// <summary>
    /// spawnIce is not stored in the property list or read from the bridge, so the brain only ever
    /// gets the value set on the component.
    /// </summary>
    public bool spawnIce = false;

	[Header("Type / Ball")]
    public int NUMBER_gateType;
	/// <summary>
	/// Cast to v16BallLogicBrain.TheColors in UpdateBooster.
	/// </summary>
	public int gateType = 1;

	[Header("Trigger Visbility")]
	public int NUMBER_invisibleTriggers;
	/// <summary>
	/// Stored as 1 or 0. Any stored value other than exactly 1 loads as false.
	/// </summary>
	public bool invisibleTriggers = false;

	[Header("Input Distance")]
	public int NUMBER_distance1;
	/// <summary>
	/// Both blue triggers sit distance1 in front of and behind the block's centre along local z.
	/// distance2 does the same for the red triggers.
	/// </summary>
	public float distance1 = 25;
	public int NUMBER_distance2;
	public float distance2 = 0;

	public int NUMBER_height1;
	/// <summary>
	/// Local y of both blue triggers; height2 is the local y of both red ones.
	/// </summary>
	public float height1 = -25f;
	public int NUMBER_height2;
	public float height2 = 25f;

	[Header("Affect Shit")]
	public int NUMBER_affection;
	/// <summary>
	/// Rounded to an int and written to the brain's TriggerAffection, which is reached through the
	/// type, so it is one value shared by every gate.
	/// </summary>
	public int affection = 0;

	public v16BallLogicBrain ballLogicBrain;
    public LEV_InspectorBridge bridge;

	/// <summary>
	/// After Awake all eight fields hold the same delegate, LogicValueChanged.
	/// </summary>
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
		// One handler serves every slot, so a change to any one of them rereads and saves all
		// eight values.
		ACTION_gateBehaviorChanged = ACTION_gateTypeChanged = ACTION_triggerVisibilityChanged = ACTION_inputDistance1Changed =
			ACTION_inputDistance2Changed = ACTION_inputHeight1Changed = ACTION_inputHeight2Changed = ACTION_affection = LogicValueChanged;
		bridge.GetValueChanged(NUMBER_behavior).AddListener(ACTION_gateBehaviorChanged);
		bridge.GetValueChanged(NUMBER_gateType).AddListener(ACTION_gateTypeChanged);
		bridge.GetValueChanged(NUMBER_invisibleTriggers).AddListener(ACTION_triggerVisibilityChanged);
		bridge.GetValueChanged(NUMBER_distance1).AddListener(ACTION_inputDistance1Changed);
		bridge.GetValueChanged(NUMBER_distance2).AddListener(ACTION_inputDistance2Changed);
		bridge.GetValueChanged(NUMBER_height1).AddListener(ACTION_inputHeight1Changed);
		bridge.GetValueChanged(NUMBER_height2).AddListener(ACTION_inputHeight2Changed);
		bridge.GetValueChanged(NUMBER_affection).AddListener(ACTION_affection);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LogicValueChanged()
    {
		// Integer settings are rounded, so a slot showing 1.6 becomes 2.
		behavior = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_behavior));
		gateType = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_gateType));
		// Only exactly 1 counts as on.
		invisibleTriggers = bridge.GetFloatValue(NUMBER_invisibleTriggers) == 1f;
		distance1 = bridge.GetFloatValue(NUMBER_distance1);
		distance2 = bridge.GetFloatValue(NUMBER_distance2);
		height1 = bridge.GetFloatValue(NUMBER_height1);
		height2 = bridge.GetFloatValue(NUMBER_height2);
		affection = Mathf.RoundToInt(bridge.GetFloatValue(NUMBER_affection));
		// The list gets the new values before UpdateBooster passes them to the brain.
		SavePropertiesToMain(true);
		UpdateBooster(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Restart()
	{
		// Out of the editor, the gate's output switches the blocks that its connectors lead to,
		// together with its own on-objects.
		if (!BlockProperties.EditorIsEditor(central))
		{
			// Outside the editor, each child connector's outgoing connections are walked. Target
			// UIDs that the tracker does not know, or whose block is destroyed, are skipped. The
			// Contains check keeps repeated restarts from adding the same object twice.
			foreach (Connector_Base output in GetComponentsInChildren<Connector_Base>())
			{
				foreach (ConnectionStruct connection in output.outgoingConnections)
				{
					if (StaticConnectorTracker.allBlocksByUID.TryGetValue(connection.targetUID, out BlockProperties connected) && connected != null
						&& !ballLogicBrain.gateObjects_on.Contains(connected.gameObject))
					{
						ballLogicBrain.gateObjects_on.Add(connected.gameObject);
					}
				}
			}
		}
		// The brain restarts in the editor too, just without the gathered targets.
		ballLogicBrain.Restart();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void LoadProperties()
	{
		// The list is indexed directly, so it must already reach every NUMBER_ index; CreateBlock
		// pads it for new blocks.
		List<float> values = properties2.properties;
		behavior = Mathf.RoundToInt(values[NUMBER_behavior]);
		gateType = Mathf.RoundToInt(values[NUMBER_gateType]);
		invisibleTriggers = values[NUMBER_invisibleTriggers] == 1f;
		distance1 = values[NUMBER_distance1];
		distance2 = values[NUMBER_distance2];
		height1 = values[NUMBER_height1];
		height2 = values[NUMBER_height2];
		affection = Mathf.RoundToInt(values[NUMBER_affection]);
		UpdateBooster(true);
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void SavePropertiesToMain(bool breakValidation)
    {
		List<float> values = properties2.properties;
		values[NUMBER_behavior] = behavior;
		values[NUMBER_gateType] = gateType;
		values[NUMBER_invisibleTriggers] = invisibleTriggers ? 1f : 0f;
		values[NUMBER_distance1] = distance1;
		values[NUMBER_distance2] = distance2;
		values[NUMBER_height1] = height1;
		values[NUMBER_height2] = height2;
		values[NUMBER_affection] = affection;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void CreateBlock(BlockProperties prop)
    {
		// Pads the list with zeros until the highest slot index exists. For example, if the
		// highest NUMBER_ is 7 and the list holds 3 entries, five zeros are added to reach 8.
		while (prop.properties.Count <= Mathf.Max(NUMBER_behavior, NUMBER_gateType, NUMBER_invisibleTriggers, NUMBER_distance1, NUMBER_distance2, NUMBER_height1, NUMBER_height2, NUMBER_affection))
		{
			prop.properties.Add(0f);
		}
		// Save and then load: the component's inspector defaults go into the fresh list, then come
		// back through the normal load path so the bridge and brain get them.
		SavePropertiesToMain(false);
		LoadProperties();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void UpdateBooster(bool loadedValue)
	{
		bridge.ShowFloatValue(NUMBER_behavior, behavior);
		bridge.ShowFloatValue(NUMBER_gateType, gateType);
		bridge.ShowFloatValue(NUMBER_invisibleTriggers, invisibleTriggers ? 1f : 0f);
		bridge.ShowFloatValue(NUMBER_distance1, distance1);
		bridge.ShowFloatValue(NUMBER_distance2, distance2);
		bridge.ShowFloatValue(NUMBER_height1, height1);
		bridge.ShowFloatValue(NUMBER_height2, height2);
		bridge.ShowFloatValue(NUMBER_affection, affection);

		// A coroutine can only start on an active object. On an inactive gate the inspector is
		// updated, but the brain gets nothing from this call.
		if(base.gameObject.activeInHierarchy)
		{
			StartCoroutine(Banana());

			IEnumerator Banana()
			{
				// The brain is updated one frame after the call.
				yield return null;

				// Any exception inside ends the coroutine quietly, and the Restart that follows
				// the failing line does not run.
				try
				{
					ballLogicBrain.behavior = (v16BallLogicBrain.TheBehaviorTypes) behavior;
					ballLogicBrain.gateType = (v16BallLogicBrain.TheColors) gateType;
					ballLogicBrain.spawnIce = spawnIce;

					v16BallLogicBrain.invisibleBlocks = invisibleTriggers;
					v16BallLogicBrain.TriggerAffection = affection;

					// The blue pair mirrors across the block's centre. With distance1 25 and
					// height1 -25 the triggers go to (0, -25, 25) and (0, -25, -25).
					ballLogicBrain.blueTrigger1.transform.localPosition = new Vector3(0f, height1, distance1);
					ballLogicBrain.blueTrigger2.transform.localPosition = new Vector3(0f, height1, -distance1);
					ballLogicBrain.redTrigger1.transform.localPosition = new Vector3(0f, height2, distance2);
					ballLogicBrain.redTrigger2.transform.localPosition = new Vector3(0f, height2, -distance2);

					Restart();
				}
				catch { }
			}
		}
	}
}
