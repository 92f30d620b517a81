/*
 * The base of inspector slots. SetupSlot binds a slot to a block edit, its property keys and a
 * slot number, then runs subclass setup and a redraw. central finds the level editor on first use.
 * Update fires HotkeyWasPressed when the slot is selected and its hotkey is pressed. Subclasses
 * override RedrawSlot, HotkeyWasPressed and RunCustomSetupCode.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class SLOT_v18 : MonoBehaviour
{
	public LEV_LevelEditorCentral internalCentral;
	public bool internalCentralExists;
	
	public int slotNumber;
	public int nr;
	
	[Header("Assign on Creation (base)")]
	[HideInInspector] public BlockEdit_v18 ourBlockEdit;
	[HideInInspector] public List<string> keysToEdit;
	
	public LEV_LevelEditorCentral central
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The first read looks the editor up and marks it found, so a null result is also kept
			// for later reads.
			if (!internalCentralExists)
			{
				internalCentral = FindObjectOfType<LEV_LevelEditorCentral>();
				internalCentralExists = true;
				
				return internalCentral;
			}
			else
			{
				return internalCentral;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// The first set ignores value and looks the editor up; only later sets store value.
			if (!internalCentralExists)
			{
				internalCentral = FindObjectOfType<LEV_LevelEditorCentral>();
				internalCentralExists = true;
			}
			else
			{
				internalCentral = value;
			}
		}
    }

    [Header("Components (base)")] 
    public RectTransform rectTransform;
    public bool useHotKey;
    
    [Header("Components (base - optional)")]
    public LEV_HotkeyButton hotkey;
    public TextMeshProUGUI hotkeyNumber;

    
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
    {
	    rectTransform = GetComponent<RectTransform>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void RedrawSlot()
    {
	    
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void HotkeyWasPressed()
    {
    
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
	    // Hotkeys act only while this slot's own object is selected in the event system.
	    if (EventSystem.current.currentSelectedGameObject != null)
	    {
		    if (EventSystem.current.currentSelectedGameObject == gameObject)
		    {
			    if (useHotKey)
			    {
				    if (hotkey.Get())
				    {
					    HotkeyWasPressed();
				    }
			    }
		    }
	    }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void RunCustomSetupCode()
    {
	    
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetupSlot(BlockEdit_v18 theBlockEdit, List<string> dictionaryKeys, int _slotNumber)
    {
	    slotNumber = _slotNumber;
	    // For slot number 2 at sibling index 3, nr is 1.
	    nr = (slotNumber + 2) - this.transform.GetSiblingIndex();
	    ourBlockEdit = theBlockEdit;
	    keysToEdit = dictionaryKeys;

	    // Custom setup runs before the first redraw, so subclass wiring is in place when the slot
	    // draws.
	    RunCustomSetupCode();
	    RedrawSlot();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateHotkey(int slotHotkeyNumber)
    {
	    hotkeyNumber = transform.Find("LeftNumComp").GetComponentInChildren<TextMeshProUGUI>();
	    hotkeyNumber.text = slotHotkeyNumber.ToString();
    }
}
