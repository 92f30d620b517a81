/*
 * Edits a road block built from three parts, a, b and c. Toggle slots 0, 2 and 4 switch the parts
 * on and off, and a piece from blockPieces is chosen for each. Each part's model path is stored
 * under KEY_base plus ".a", ".b" or ".c". ".d" holds a "-"-joined list of part indices whose third
 * toggle object is shown. Loading reads the piece number from each path into its toggle and sets
 * the toggle on or off. In KeepOneActive mode, GetUpdateFromSlot picks each active part's piece
 * from per-part history and rewrites the paths and markers. toggleSlots must exist, as built in
 * CreateGUI, before any load reads it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class BlockEdit_v18_RoadABCD : BlockEdit_v18
{
	/// <summary>
	/// Keyed by slot number: 0 for part a, 2 for b, 4 for c. The toggle and slider of a part share
	/// that number.
	/// </summary>
	public Dictionary<int, SLOT_v18_Toggle> toggleSlots;
	/// <summary>
	/// Only KeepOneActive has handling in GetUpdateFromSlot; the other modes change nothing there.
	/// </summary>
	public ToggleMode blockMode;
	
	public enum ToggleMode
	{
		KeepOneActive,
		AllowAllUntoggled,
		OnlyAllowOne
	}

	/// <summary>
	/// Each piece carries a SLOT_v18_Slider. CreateBlock copies its nr and label text into
	/// blockPieceNR and blockPieceName at the same index.
	/// </summary>
	public List<GameObject> blockPieces;
	public List<int> blockPieceNR;
	public List<string> blockPieceName;

	public string KEY_base;

	/// <summary>
	/// Per part slot (0, 2, 4): the piece index it last loaded with, and the one it had before that.
	/// </summary>
	public Dictionary<int, int> previousStableValues = new Dictionary<int, int>();
	public Dictionary<int, int> beforeEditValues = new Dictionary<int, int>();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateBlock(BlockProperties props)
	{
		// ---- You sometimes need to do other things at creation then in LoadProperties. Write custom creation logic here. ---
		
		keysToEdit = KeyList(KEY_base+ ".a", KEY_base+ ".b", KEY_base+ ".c", KEY_base+ ".d");
		
		// Rebuilt on every creation, so calling CreateBlock again does not duplicate entries.
		blockPieceNR = new List<int>();
		blockPieceName = new List<string>();
		foreach (GameObject child in blockPieces)
		{
			blockPieceNR.Add(child.GetComponent<SLOT_v18_Slider>().nr);

			blockPieceName.Add(child.GetComponent<SLOT_v18_Slider>().label.text);
		}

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
		InternalLoadProperties();
		// After loading, the block is registered in the tracker under its levelUID.
		AddToWizard();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void GetUpdateFromSlot(int slotNumber)
	{
		switch (slotNumber)
		{
			case 0:
				// Acts only when one of the three part toggles reports a changed value.
				if (toggleSlots[0].changedValue || toggleSlots[2].changedValue || toggleSlots[4].changedValue)
				{
					if (blockMode == ToggleMode.KeepOneActive)
					{
						// temp is the current ".d" marker list; the intValues write below goes to
						// a separate dictionary and does not change it.
						string temp = localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]];
						localBlockProperties.modIOPropertyData.intValues[keysToEdit[3]] = 1;

						// Each part is its index (0, 1, 2) while its toggle is on and -1 while
						// off; the chosen values index blockPieceNR.
						int isMultiple_a = -1;
						int isMultiple_b = -1;
						int isMultiple_c = -1;
						
						if (toggleSlots[0].toggle.isOn)
						{
							isMultiple_a = 0;
						}

						if (toggleSlots[2].toggle.isOn)
						{
							isMultiple_b = 1;
						}

						if (toggleSlots[4].toggle.isOn)
						{
							isMultiple_c = 2;
						}

						// With all three on, each part swaps between its two remembered values.
						// For example, with a = 0, stable[0] = 1 and before[0] = 0, a becomes 1.
						// Without history, each part gets 2.
						if (isMultiple_a != -1 && isMultiple_b != -1 && isMultiple_c != -1)
						{
							if (previousStableValues.ContainsKey(0) && beforeEditValues.ContainsKey(0))
							{
								if (isMultiple_a == previousStableValues[0])
								{
									isMultiple_a = beforeEditValues[0];
								}
								else
								{
									isMultiple_a = previousStableValues[0];
								}
							}
							else
							{
								isMultiple_a = 2;
							}
							
							if (previousStableValues.ContainsKey(2) && beforeEditValues.ContainsKey(2))
							{
								if (isMultiple_b == previousStableValues[2])
								{
									isMultiple_b = beforeEditValues[2];
								}
								else
								{
									isMultiple_b = previousStableValues[2];
								}
							}
							else
							{
								isMultiple_b = 2;
							}
							
							if (previousStableValues.ContainsKey(4) && beforeEditValues.ContainsKey(4))
							{
								if (isMultiple_c == previousStableValues[4])
								{
									isMultiple_c = beforeEditValues[4];
								}
								else
								{
									isMultiple_c = previousStableValues[4];
								}
							}
							else
							{
								isMultiple_c = 2;
							}
						}
						else if (isMultiple_a != -1 && isMultiple_b != -1)
						{
							if (previousStableValues.ContainsKey(0) && beforeEditValues.ContainsKey(0))
							{
								if (isMultiple_a == previousStableValues[0])
								{
									isMultiple_a = beforeEditValues[0];
								}
								else
								{
									isMultiple_a = previousStableValues[0];
								}
							}
							else
							{
								// With no history the part takes the value of the other part that is on,
								// never of the part that is off.
								isMultiple_a = isMultiple_b;
							}
							
							if (previousStableValues.ContainsKey(2) && beforeEditValues.ContainsKey(2))
							{
								if (isMultiple_b == previousStableValues[2])
								{
									isMultiple_b = beforeEditValues[2];
								}
								else
								{
									isMultiple_b = previousStableValues[2];
								}
							}
							else
							{
								// b copies a after a has already been replaced, so b takes a's new
								// value, not its index.
								isMultiple_b = isMultiple_a;
							}
						}
						else if (isMultiple_a != -1 && isMultiple_c != -1)
						{
							if (previousStableValues.ContainsKey(0) && beforeEditValues.ContainsKey(0))
							{
								if (isMultiple_a == previousStableValues[0])
								{
									isMultiple_a = beforeEditValues[0];
								}
								else
								{
									isMultiple_a = previousStableValues[0];
								}
							}
							else
							{
								isMultiple_a = isMultiple_c;
							}
							
							if (previousStableValues.ContainsKey(4) && beforeEditValues.ContainsKey(4))
							{
								if (isMultiple_c == previousStableValues[4])
								{
									isMultiple_c = beforeEditValues[4];
								}
								else
								{
									isMultiple_c = previousStableValues[4];
								}
							}
							else
							{
								isMultiple_c = isMultiple_a;
							}
						}
						else if (isMultiple_b != -1 && isMultiple_c != -1)
						{
							if (previousStableValues.ContainsKey(2) && beforeEditValues.ContainsKey(2))
							{
								if (isMultiple_b == previousStableValues[2])
								{
									isMultiple_b = beforeEditValues[2];
								}
								else
								{
									isMultiple_b = previousStableValues[2];
								}
							}
							else
							{
								isMultiple_b = isMultiple_c;
							}
							
							if (previousStableValues.ContainsKey(4) && beforeEditValues.ContainsKey(4))
							{
								if (isMultiple_c == previousStableValues[4])
								{
									isMultiple_c = beforeEditValues[4];
								}
								else
								{
									isMultiple_c = previousStableValues[4];
								}
							}
							else
							{
								isMultiple_c = isMultiple_b;
							}
						}
						
						// Part a's path is the fixed folder plus the piece number; with
						// blockPieceNR[1] = 7, ".a" becomes ".../Road_A/7".
						if (isMultiple_a != -1)
						{
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]] = "res/models/blocks/Road_ABCD/res/Road_A/" + blockPieceNR[isMultiple_a];
							toggleSlots[0].toggleObjects[0].enabled = false;
							
							// A marker list of just "1" is treated as empty.
							if (temp.Equals("1"))
							{
								temp = "";
							}

							// Flips marker "0". If it is present, every "0" character is removed
							// and toggleObjects[2] is shown, so "-0-1" becomes "--1". If it is
							// absent, "-0" is appended and the object is hidden.
							if (temp.Split('-').Contains("0"))
							{
								toggleSlots[0].toggleObjects[2].enabled = true;
								temp = temp.Replace("0", "");
							}
							else
							{
								toggleSlots[0].toggleObjects[2].enabled = false;

								temp += "-0";
							}
						}
						else if (!toggleSlots[0].toggle.isOn)
						{
							// An inactive part has its path cleared and its toggleObjects[0]
							// shown.
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]] = "";
							toggleSlots[0].toggleObjects[0].enabled = true;
						}
						
						
						if (isMultiple_b != -1)
						{
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[1]] = "res/models/blocks/Road_ABCD/res/Road_B/" + blockPieceNR[isMultiple_b];
							toggleSlots[2].toggleObjects[0].enabled = false;
						
							if (temp.Equals("1"))
							{
								temp = "";
							}

							if (temp.Split('-').Contains("1"))
							{
								toggleSlots[2].toggleObjects[2].enabled = true;
								temp = temp.Replace("1", "");
							}
							else
							{
								toggleSlots[2].toggleObjects[2].enabled = false;

								temp += "-1";
							}
						}
						else if (!toggleSlots[2].toggle.isOn)
						{
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[1]] = "";
							toggleSlots[2].toggleObjects[0].enabled = true;
						}
						
						
						if (isMultiple_c != -1)
						{
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[2]] = "res/models/blocks/Road_ABCD/res/Road_C/" + blockPieceNR[isMultiple_c];
							toggleSlots[4].toggleObjects[0].enabled = false;
							
							if (temp.Equals("1"))
							{
								temp = "";
							}

							if (temp.Split('-').Contains("2"))
							{
								toggleSlots[4].toggleObjects[2].enabled = true;
								temp = temp.Replace("2", "");
							}
							else
							{
								toggleSlots[4].toggleObjects[2].enabled = false;

								temp += "-2";
							}
						}
						else if (!toggleSlots[4].toggle.isOn)
						{
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[2]] = "";
							toggleSlots[4].toggleObjects[0].enabled = true;
						}
						
						
						// The marker list is stored in ".d", which becomes "2" when a or c is
						// unselected.
						localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]] = temp;
						if (isMultiple_a == -1 || isMultiple_c == -1)
						{
							localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]] = "2";
						}
					}
				}
				break;
		}
		
		
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InternalLoadProperties()
	{
		// For each part, the model is the last "/" segment of the text before the first "-". value
		// is the 1-based position of that number in blockPieceNR; the last match wins, and it
		// defaults to 1. With ".../Road_A/7" and blockPieceNR [5, 7], value is 2. An empty path
		// gives model "" and value 1.
		int value = 1;
		string model = "";
		int index = -1;
		
		foreach (string s in localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]].Split('-')[0].Split('/'))
		{
			index++;
			if (index == localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]].Split('-')[0].Split('/').Length-1)
			{
				model = s;
			}
		}

		int i = 1;
		foreach (int prefabvalue in blockPieceNR)
		{
			if (itos(prefabvalue).Equals(model))
			{
				value = i;
			}

			i++;
		}
		
		// previousValue is 1-based; UpdatePartActive keeps previousValue - 1 as the part's 0-based
		// stable index.
		toggleSlots[0].previousValue = value;
		UpdateAActive();
		
		
		value = 1;
		i = 1;
		foreach (int prefabvalue in blockPieceNR)
		{
			int index2 = -1;
			
			// The path is parsed again inside each loop pass; every pass yields the same model.
			foreach (string s in localBlockProperties.modIOPropertyData.stringValues[keysToEdit[1]].Split('-')[0].Split('/'))
			{
				index2++;
				if (index2 == localBlockProperties.modIOPropertyData.stringValues[keysToEdit[1]].Split('-')[0].Split('/').Length-1)
				{
					model = s;
				}
			}
			
			if (itos(prefabvalue).Equals(model))
			{
				value = i;
			}

			i++;
		}
		
		toggleSlots[2].previousValue = value;
		UpdateBActive();
		
		
		value = 1;
		i = 1;
		foreach (int prefabvalue in blockPieceNR)
		{
			index = -1;
			foreach (string s in localBlockProperties.modIOPropertyData.stringValues[keysToEdit[2]].Split('-')[0].Split('/'))
			{
				index++;
				if (index == localBlockProperties.modIOPropertyData.stringValues[keysToEdit[2]].Split('-')[0].Split('/').Length-1)
				{
					model = s;
				}
			}
			
			if (itos(prefabvalue).Equals(model))
			{
				value = i;
			}

			i++;
		}
		
		toggleSlots[4].previousValue = value;
		UpdateCActive();

		// Shows toggleObjects[2] for each part index listed in ".d"; parts not listed keep their
		// current state.
		if (localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]].Split('-').Contains("0"))
		{
			toggleSlots[0].toggleObjects[2].enabled = true;
		}
		
		if (localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]].Split('-').Contains("1"))
		{
			toggleSlots[2].toggleObjects[2].enabled = true;
		}
		
		if (localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]].Split('-').Contains("2"))
		{
			toggleSlots[4].toggleObjects[2].enabled = true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void CreateGUI(int currentPage, List<RectTransform> slots, LEV_SlotPrefabHolder slotPrefabs)
	{
		createdGUI = true;
		slots.MoveSlotsToShowForCurrentSlotAmount();
		
		BlockProperties myB_props = GetComponentInParent<BlockProperties>();
		
		SLOT18_PageSelector searchedPageSelector = (SLOT18_PageSelector) slots[1].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
		searchedPageSelector.inspectorGuiCreator = inspectorGUICreator;
		searchedPageSelector.bridge = bridge;


		// A block made by dragging from another block edit gets its toggles forced off after
		// loading. Its sliders show the labels of the pieces that match the dragged block's float
		// values.
		if (myB_props.previouslyDraggedBlockEdit != null)
		{
			toggleSlots = new Dictionary<int, SLOT_v18_Toggle>();
			// Toggles sit in slots 2, 4 and 6 and sliders in 3, 5 and 7, with slot numbers 0, 2
			// and 4 per part.
			SLOT_v18_Toggle newToggle1 = (SLOT_v18_Toggle) slots[2].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newToggle1.SetupSlot(this, KeyList(KEY_base+ ".a"), 0);
			toggleSlots.Add(0, newToggle1);
			
			SLOT_v18_Slider newSlider1 = (SLOT_v18_Slider) slots[3].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newSlider1.SetupSlot(this, KeyList(KEY_base + ".a"), 0);
			
			SLOT_v18_Toggle newToggle2 = (SLOT_v18_Toggle) slots[4].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newToggle2.SetupSlot(this, KeyList(KEY_base + ".b"), 2);
			toggleSlots.Add(2, newToggle2);
			
			SLOT_v18_Slider newSlider2 = (SLOT_v18_Slider) slots[5].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newSlider2.SetupSlot(this, KeyList(KEY_base + ".b"), 2);
			
			SLOT_v18_Toggle newToggle3 = (SLOT_v18_Toggle) slots[6].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newToggle3.SetupSlot(this, KeyList(KEY_base + ".c"), 4);
			toggleSlots.Add(4, newToggle3);
			
			SLOT_v18_Slider newSlider3 = (SLOT_v18_Slider) slots[7].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newSlider3.SetupSlot(this, KeyList(KEY_base + ".c"), 4);
			// Properties are loaded into this build's slots, once they exist.
			InternalLoadProperties();
			
			toggleSlots[0].toggle.isOn = false;
			toggleSlots[2].toggle.isOn = false;
			toggleSlots[4].toggle.isOn = false;

			foreach (GameObject child in blockPieces)
			{
				// A piece's label is shown when its slider KEY is this part's key and its nr
				// equals the dragged block's float value, rounded.
				if (child.GetComponent<SLOT_v18_Slider>().KEY == KEY_base+ ".a" && child.GetComponent<SLOT_v18_Slider>().nr ==
					Mathf.RoundToInt(myB_props.previouslyDraggedBlockEdit.localBlockProperties.modIOPropertyData.floatValues["custom.roadabcd.a"]))
				{
					newSlider1.textInput.text = child.GetComponent<SLOT_v18_Slider>().label.text;
				}
			}
			
			foreach (GameObject child in blockPieces)
			{
				if (child.GetComponent<SLOT_v18_Slider>().KEY == KEY_base+ ".b" && child.GetComponent<SLOT_v18_Slider>().nr ==
					Mathf.RoundToInt(myB_props.previouslyDraggedBlockEdit.localBlockProperties.modIOPropertyData.floatValues["custom.roadabcd.b"]))
				{
					newSlider2.textInput.text = child.GetComponent<SLOT_v18_Slider>().label.text;
				}
			}
			
			foreach (GameObject child in blockPieces)
			{
				if (child.GetComponent<SLOT_v18_Slider>().KEY == KEY_base+ ".c" && child.GetComponent<SLOT_v18_Slider>().nr ==
					Mathf.RoundToInt(myB_props.previouslyDraggedBlockEdit.localBlockProperties.modIOPropertyData.floatValues["custom.roadabcd.c"]))
				{
					newSlider3.textInput.text = child.GetComponent<SLOT_v18_Slider>().label.text;
				}
			}
		}
		else
		{
			toggleSlots = new Dictionary<int, SLOT_v18_Toggle>();
			SLOT_v18_Toggle newToggle1 = (SLOT_v18_Toggle) slots[2].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newToggle1.SetupSlot(this, KeyList(KEY_base+ ".a"), 0);
			toggleSlots.Add(0, newToggle1);
			
			SLOT_v18_Slider newSlider1 = (SLOT_v18_Slider) slots[3].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newSlider1.SetupSlot(this, KeyList(KEY_base + ".a"), 0);
			
			SLOT_v18_Toggle newToggle2 = (SLOT_v18_Toggle) slots[4].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newToggle2.SetupSlot(this, KeyList(KEY_base + ".b"), 2);
			toggleSlots.Add(2, newToggle2);
			
			SLOT_v18_Slider newSlider2 = (SLOT_v18_Slider) slots[5].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newSlider2.SetupSlot(this, KeyList(KEY_base + ".b"), 2);
			
			SLOT_v18_Toggle newToggle3 = (SLOT_v18_Toggle) slots[6].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newToggle3.SetupSlot(this, KeyList(KEY_base + ".c"), 4);
			toggleSlots.Add(4, newToggle3);
			
			SLOT_v18_Slider newSlider3 = (SLOT_v18_Slider) slots[7].GetComponentInChildren<LEV_InspectorSlot>().theSlot;
			newSlider3.SetupSlot(this, KeyList(KEY_base + ".c"), 4);
			InternalLoadProperties();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateThisBlockEdit(bool updateSlots, bool breakValidation)
	{
		// Saving does not read the toggles. It writes 2 to all four float values, empties the
		// three paths and sets ".d" to "0".
		localBlockProperties.modIOPropertyData.floatValues[keysToEdit[0]] = 2;
		localBlockProperties.modIOPropertyData.floatValues[keysToEdit[1]] = 2;
		localBlockProperties.modIOPropertyData.floatValues[keysToEdit[2]] = 2;
		localBlockProperties.modIOPropertyData.floatValues[keysToEdit[3]] = 2;
		
		localBlockProperties.modIOPropertyData.stringValues[keysToEdit[0]] = "";
		localBlockProperties.modIOPropertyData.stringValues[keysToEdit[1]] = "";
		localBlockProperties.modIOPropertyData.stringValues[keysToEdit[2]] = "";
		localBlockProperties.modIOPropertyData.stringValues[keysToEdit[3]] = "0";
	}

	public string itos(int number)
	{
		return number.ToString();
	}

	public void UpdateAActive()
	{
		// Slot 0 pairs with key index 0, slot 2 with 1, and slot 4 with 2.
		UpdatePartActive(0, 0);
	}

	public void UpdateBActive()
	{
		UpdatePartActive(2, 1);
	}

	public void UpdateCActive()
	{
		UpdatePartActive(4, 2);
	}

	/// <summary>
	/// A part is on when it has a stored path. Its loaded piece becomes its stable value, and the
	/// stable value it had becomes its value before the edit.
	/// </summary>
	public void UpdatePartActive(int slotNumber, int keyIndex)
	{
		SLOT_v18_Toggle part = toggleSlots[slotNumber];
		bool active = localBlockProperties.modIOPropertyData.stringValues[keysToEdit[keyIndex]] != "";
		part.toggle.isOn = active;
		// toggleObjects[0] is shown while the part is off.
		part.toggleObjects[0].enabled = !active;

		if (previousStableValues.TryGetValue(slotNumber, out int stable))
		{
			beforeEditValues[slotNumber] = stable;
		}
		// On a first load with previousValue 2, stable[0] becomes 1. On the next load with
		// previousValue 3, before[0] becomes 1 and stable[0] becomes 2.
		previousStableValues[slotNumber] = part.previousValue - 1;
	}

	/// <summary>
	/// Registers the block by its UID so connectors can find it.
	/// </summary>
	public void AddToWizard()
	{
		StaticConnectorTracker.AddBlockToTracker(localBlockProperties.levelUID, localBlockProperties, levelEditor.activeLevel.levelUID);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateSlots(string source)
	{
		// While the flag is set, one call only clears it and saves an undo breaklock.
		if (defaultsBreaklocked)
		{
			defaultsBreaklocked = false;
			ManualUndoRedoBreaklock(source);
			return;
		}
		
		// Resets the UI only: all parts off, no markers, previousValue 1 and toggleObjects[0]
		// shown. The stored strings are not touched.
		toggleSlots[0].toggle.isOn = false;
		toggleSlots[0].toggleObjects[2].enabled = false;
		toggleSlots[2].toggle.isOn = false;
		toggleSlots[2].toggleObjects[2].enabled = false;
		toggleSlots[4].toggle.isOn = false;
		toggleSlots[4].toggleObjects[2].enabled = false;
			
		toggleSlots[0].previousValue = 1;
		toggleSlots[2].previousValue = 1;
		toggleSlots[4].previousValue = 1;
		
		toggleSlots[0].toggleObjects[0].enabled = true;
		toggleSlots[2].toggleObjects[0].enabled = true;
		toggleSlots[4].toggleObjects[0].enabled = true;
	}
}
