/*
 * Sets the dynamic placer's isHoveringUI flag while the pointer is over this object and clears it
 * on exit; Awake finds the editor central used to reach it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LEV_BlockInputOnHoverOverThisGUIthing : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler
{
	public LEV_LevelEditorCentral central;

	public void Awake()
	{
		central = UnityEngine.Object.FindFirstObjectByType<LEV_LevelEditorCentral>();
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		central.dynamicPlacer.isHoveringUI = true;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		central.dynamicPlacer.isHoveringUI = false;
	}
}
