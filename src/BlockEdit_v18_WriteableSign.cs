using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

/// <summary>
/// Sign block whose text is stored under one string key and copied to every TextMeshPro in
/// signTexts.
/// </summary>
public class BlockEdit_v18_WriteableSign : BlockEdit_v18
{
	public SLOT_v18_Label labelSlot; //Assigned on creation
	public SLOT_v18_InputField inputSlot; //Assigned on creation
	
	[Header("Components")] 
	public List<TextMeshPro> signTexts;
	
	[Header("Default Values")] 
	public string writeableText;
	public int numberLabel;
	public int numberInput;
	public string labelText;
	
	public string KEY_writeableText; //general key name that we will save to, you can say it is a base

	// While set, slot updates leave the input slot as it is.
	public bool firstTime;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateBlock(BlockProperties props)
	{
		// ---- You sometimes need to do other things at creation then in LoadProperties. Write custom creation logic here. ---
		
		// And afterwards the load block code, so we don't have to copy paste it here, BUT this code will always run, that is just how this thing works.
		
		keysToEdit = KeyList(KEY_writeableText);
		
		LoadProperties();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SavePropertiesToMain(bool breakValidation)
	{
		UpdateThisBlockEdit(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void LoadProperties()
	{
		// -- Code to load properties from a loaded level ---
		InternalLoadProperties();
		UpdateThisBlockEdit(true);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void GetUpdateFromSlot(int slotNumber)
	{
		// ---- What to do when a slot reports a new value ---

		switch (slotNumber)
		{
			case 3:
				writeableText = inputSlot.textValue;
                
				labelSlot.RedrawSlot();
                
				// While saving, selecting the field locks input. Afterwards selecting it breaks
				// the lock. RemoveAllListeners clears any other onSelect handlers too.
				inputSlot.input.onSelect.RemoveAllListeners();
				inputSlot.input.onSelect.AddListener(delegate { inputSlot.LockInput(); });
                
				UpdateThisBlockEdit(false);
                
				inputSlot.input.onSelect.RemoveAllListeners();
				inputSlot.input.onSelect.AddListener(delegate { inputSlot.BreakLock(); });
				break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InternalLoadProperties()
	{
		// A new block has no text yet and keeps the default one.
		if (localBlockProperties.modIOPropertyData.stringValues.TryGetValue(keysToEdit[0], out string text))
		{
			writeableText = text;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs)
	{
		//Due to this being an Example block, for multiple needed "keys" or "locations", the code writer has fixed this by letting you write the "location" for every slot manually, since each slot has a field that says "int x" to fill it in. Its slot fields are taken from the panel's slots at those numbers, and then referenced directly.
		labelSlot = (SLOT_v18_Label) slots[2].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
		inputSlot = (SLOT_v18_InputField) slots[3].GetComponentInChildren<LEV_InspectorSlot>().theSlot;

		// The text is pushed to the slot before its setup, so the setup's redraw shows the stored
		// text.
		inputSlot.textValue = writeableText;

		labelSlot.SetupSlot(this, KeyList(KEY_writeableText), 2);
		inputSlot.SetupSlot(this, KeyList(KEY_writeableText), 3);
	   
		foreach (TextMeshPro t in signTexts)
		{
			t.text = writeableText;
		}

		slots.MoveSlotsToShowForCurrentSlotAmount();
		
		SLOT18_PageSelector searchedPageSelector = (SLOT18_PageSelector) slots[1].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
		searchedPageSelector.inspectorGuiCreator = inspectorGUICreator;
		searchedPageSelector.bridge = bridge;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateThisBlockEdit(bool loadedValue)
	{
		// ---- What to do when the block updates ---

		// Example
		localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]] = writeableText;

		foreach (TextMeshPro t in signTexts)
		{
			t.text = writeableText;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateSlots(string source)
	{
		// ---- What to do when the block triggers a slots update ---

		if (!firstTime)
		{
			inputSlot.textValue = localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]];

			inputSlot.RedrawSlot();
		}
	}
}
