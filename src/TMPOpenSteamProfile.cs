using System.Runtime.CompilerServices;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// RequireComponent makes Unity add a TMP_Text to the object whenever this component is added.
/// The text's links carry a player's Steam ID: a click on one opens that player's profile in the
/// Steam overlay.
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
		TextMeshPro = GetComponent<TMP_Text>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerClick(PointerEventData eventData)
	{
		int link = TMP_TextUtilities.FindIntersectingLink(TextMeshPro, Input.mousePosition, null);
		if (link != -1 && ulong.TryParse(TextMeshPro.textInfo.linkInfo[link].GetLinkID(), out ulong steamID))
		{
			SteamFriends.OpenUserOverlay(steamID, "steamid");
		}
	}

	/// <summary>
	/// A link under the pointer is underlined.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetHover(bool hoverState)
	{
		if (hoverState == previousHoverState)
		{
			return;
		}
		previousHoverState = hoverState;
		TextMeshPro.fontStyle = hoverState ? TextMeshPro.fontStyle | FontStyles.Underline : TextMeshPro.fontStyle & ~FontStyles.Underline;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerMove(PointerEventData eventData)
	{
		PointerEventData = eventData;
		SetHover(TMP_TextUtilities.FindIntersectingLink(TextMeshPro, Input.mousePosition, null) != -1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerEnter(PointerEventData eventData)
	{
		OnPointerMove(eventData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerExit(PointerEventData eventData)
	{
		PointerEventData = null;
		SetHover(false);
	}
}
