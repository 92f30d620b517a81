using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

/// <summary>
/// Example block edit showing slot wiring. The slot fields are set before CreateGUI runs.
/// </summary>
public class BlockEdit_v18_Template : BlockEdit_v18
{
	public SLOT_v18_Example exampleSlot; //Assigned on creation
	public SLOT_v18_Toggle toggleSlot; //Assigned on creation
	public SLOT_v18_Label labelSlot1; //Assigned on creation
	public SLOT_v18_Value valueSlot; //Assigned on creation
	
	[Header("Slot Numbers")] 
	public int exampleSlotNumber;
	public int toggleSlotNumber;
	public int labelSlotNumber;
	public int valueSlotNumber;

	public TextMeshPro exampleText;
	
	[Header("Default Values")] 
	public float exampleVelocity;
	public bool exampleToggleValue;
	public float exampleValueValue;
	
	public string KEY_exampleVelocity; //general key name that we will save to, you can say it is a base
	public string KEY_exampleToggle;
	public string KEY_exampleValue;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateBlock(BlockProperties props)
	{
		// ---- You sometimes need to do other things at creation then in LoadProperties. Write custom creation logic here. ---
		
		// And afterwards the load block code, so we don't have to copy paste it here, BUT this code will always run, that is just how this thing works.
		
		keysToEdit = KeyList(KEY_exampleVelocity, KEY_exampleToggle, KEY_exampleValue);

		LoadProperties();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SavePropertiesToMain(bool breakValidation)
	{
		UpdateThisBlockEdit(false, breakValidation);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void LoadProperties()
	{
		// -- Code to load properties from a loaded level ---
		InternalLoadProperties();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void GetUpdateFromSlot(int slotNumber)
	{
		// ---- What to do when a slot reports a new value ---
		
		switch (slotNumber)
		{
			case 0:
				Debug.Log("Slot reporting back: " + slotNumber);
				break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InternalLoadProperties()
	{
		// Each key must already be in its typed dictionary, or the indexer throws.
		exampleVelocity = localBlockProperties.modIOPropertyData.floatValues[keysToEdit[0]];
		exampleToggleValue = localBlockProperties.modIOPropertyData.boolValues[keysToEdit[1]];
		exampleValueValue = localBlockProperties.modIOPropertyData.floatValues[keysToEdit[2]];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs)
	{
		//Due to this being an Example block, for multiple needed "keys" or "locations", the code writer has fixed this by letting you write the "location" for every slot manually, since each slot has a field that says "int x" to fill it in. Another examnple is that it has a direct reference to the GUI element, so it doesn't need to fetch the GUI itself like in previous versions.
		//We are going to write to keysToEdit[0] here, which will link to the exampleVelocity thing we are manipulating.
		exampleSlot.SetupSlot(this, KeyList(KEY_exampleVelocity), 0);
		toggleSlot.SetupSlot(this, KeyList(KEY_exampleToggle), 2);
		// The label and value slots share one key but report different slot numbers, 3 and 4.
		labelSlot1.SetupSlot(this, KeyList(KEY_exampleValue), 3);
		valueSlot.SetupSlot(this, KeyList(KEY_exampleValue), 4);
		
		//Now we manually write the current value to the actual GUI element.
		exampleText.text = "Example Velocity: "+exampleVelocity.ToString("0.00");

		slots.MoveSlotsToShowForCurrentSlotAmount();
		
		SLOT18_PageSelector searchedPageSelector = (SLOT18_PageSelector) slots[1].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
		searchedPageSelector.inspectorGuiCreator = inspectorGUICreator;
		searchedPageSelector.bridge = bridge;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateThisBlockEdit(bool updateSlots, bool breakValidation)
	{
		// ---- What to do when the block updates ---
		
		localBlockProperties.modIOPropertyData.floatValues[keysToEdit[0]] = exampleVelocity;
		exampleText.text = "Example Velocity: "+exampleVelocity.ToString("0.00");
		
		// Example
		if (exampleVelocity < 0)
		{
			localBlockProperties.transform.forward = -Vector3.right;
			levelEditor.blockDisplayCols.arrowSprite.transform.parent.localScale = new Vector3(1, -1, 1);
		}
		else
		{
			localBlockProperties.transform.forward = Vector3.right;
			levelEditor.blockDisplayCols.arrowSprite.transform.parent.localScale = new Vector3(1, 1, 1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateSlots(string source)
	{
		// ---- What to do when the block triggers a slots update ---
		
		exampleSlot.RedrawSlot();
	}
}
