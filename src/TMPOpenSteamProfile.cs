using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// RequireComponent makes Unity add a TMP_Text to the object whenever this component is added.
/// </summary>
[RequireComponent(typeof(TMP_Text))]
public class TMPOpenSteamProfile : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler, IPointerMoveHandler
{
	public PointerEventData PointerEventData;

	public TMP_Text TextMeshPro;

	/// <summary>
	/// Holds the last hover state that was applied.
	/// </summary>
	public bool previousHoverState;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerClick(PointerEventData eventData)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHover(bool hoverState)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerMove(PointerEventData eventData)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
	}
}
