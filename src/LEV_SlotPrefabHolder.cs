/*
 * Holds inspector-assigned slot prefabs: two special ones (example and page selector) and four
 * regular slot kinds.
 */
using UnityEngine;

public class LEV_SlotPrefabHolder : MonoBehaviour
{
	[Header("Special Prefabs")]
	public SLOT_v18_Example exampleSlot;

	public SLOT18_PageSelector pageSelector;

	[Header("Regular Prefabs")]
	public SLOT_v18_InputField inputFieldSlot;

	public SLOT_v18_Label labelSlot;

	public SLOT_v18_Toggle toggleSlot;

	public SLOT_v18_Value valueSlot;
}
