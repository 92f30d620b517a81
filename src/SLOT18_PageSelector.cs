/*
 * A page-selector slot. It asks the inspector's GUI creator to turn the page, then sends
 * "changeslots" with a tuple of (not first page, page count, current page). bridge must be
 * assigned before use, as the block edits' CreateGUI does.
 */
using System.Runtime.CompilerServices;
using com.ootii.Messages;
using TMPro;
using UnityEngine;

public class SLOT18_PageSelector : SLOT_v18
{
	[Header("Assign on Creation")]
	[HideInInspector] public LEV_InspectorGUICreator inspectorGuiCreator;
	[HideInInspector] public LEV_InspectorBridge bridge;

	[Header("Components")] 
	public TextMeshProUGUI pageNumber;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NextPage()
	{
		// The tuple is built inside the callback, so it carries the page values after the page has
		// turned.
		bridge.inspectorGUICreator.nextPage(()=> MessageDispatcher.SendMessage(bridge, "changeslots", (!bridge.inspectorGUICreator.IsFirstPage(), bridge.inspectorGUICreator.GetAmountOfPages(), bridge.inspectorGUICreator.GetCurrentPage()), 0.0f));

		Debug.LogWarning("NEXT PAGE");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PreviousPage()
	{
		bridge.inspectorGUICreator.previousPage(()=> MessageDispatcher.SendMessage(bridge, "changeslots", (!bridge.inspectorGUICreator.IsFirstPage(), bridge.inspectorGUICreator.GetAmountOfPages(), bridge.inspectorGUICreator.GetCurrentPage()), 0.0f));

		Debug.LogWarning("PREVIOUS PAGE");
	}
}
