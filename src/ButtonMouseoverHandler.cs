/*
 * Tracks hover and click state for a UI button image and recolours it. Start finds the shared
 * cursor and this object's Image. Pointer enter and exit set internalHover and repaint through
 * UpdateHover. A left click fires onClick and, if the pointer was inside, sets the click flags.
 * ExternalClick and DoManualMouseHover set the same flags without a pointer, and
 * DoManualMouseHover also asks the cursor for its hover sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public class ButtonMouseoverHandler : MonoBehaviour
{
    public bool externalHover;
    public bool internalHover;
    public bool internalClick;

    [Header("Components")]
    public GraphicRaycaster Raycaster;
    public PointerEventData PointerEventData;
    public EventSystem EventSystem;
    public MainMenuCursorHandler cursor;
    public Image buttonImage;
    public bool isClick;
    public bool isHover;
    public bool isSelected;

    [Header("Colors")]
    public Color normalColor;
    public Color hoverColor;
    public Color selectedColor;
    public Color selectedHoverColor;
    public Color clickColor;

    [Header("Button Disabled Stuff")]
    public bool disabled;
    public Color normalColor_disabled;
    public Color hoverColor_disabled;
    public Color selectedColor_disabled;
    public Color selectedHoverColor_disabled;
    public Color clickColor_disabled;

    [Header("Events")]
    public UnityEngine.Events.UnityEvent onClick;

    [Header("Navigation")]
    public ButtonMouseoverHandler up;
    public ButtonMouseoverHandler down;
    public ButtonMouseoverHandler left;
    public ButtonMouseoverHandler right;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // The cursor is found by the name of its instantiated clone; if no object has that name,
        // Find returns null and this line throws, leaving buttonImage unassigned.
        cursor = GameObject.Find("Cursor(Clone)").GetComponent<MainMenuCursorHandler>();
        buttonImage = GetComponent<Image>();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDisable()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ExternalClick()
    {
        isHover = true;
        // While Settings reports window scaling, the hover flag is still set but the click is not.
        isClick = !Settings.IsScalingWindow();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DoManualMouseHover()
    {
        isHover = true;

        // cursor is null until Start assigns it, so the call is guarded.
        if (cursor != null) { cursor.MouseEnter(); }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateHover()
    {
        // Only the normal colours are applied, the disabled one or the enabled one; the hover,
        // selected and click colours are not read here. Comparing first skips writing an equal
        // colour.
        if (disabled)
        {
            if (buttonImage.color != normalColor_disabled)
            {
                buttonImage.color = normalColor_disabled;
            }
        }
        else
        {
            if (buttonImage.color != normalColor)
            {
                buttonImage.color = normalColor;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnPointerEnter()
    {
        internalHover = true;
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnPointerExit()
    {
        internalHover = false;
        // Leaving clears isHover as well as internalHover, so a hover set by ExternalClick or
        // DoManualMouseHover ends when the pointer exits.
        isHover = false;
        UpdateHover();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnPointerClick(PointerEventData eventData)
    {

        // Right and middle clicks are ignored entirely: no event and no click flags.
        if (eventData.button != PointerEventData.InputButton.Left)
        {
            return;
        }
        // onClick fires on any left click, even when internalHover is false; the click flags below
        // are set only if the pointer entered first.
        if (onClick != null)
        {
            onClick.Invoke();
        }
        if (internalHover)
        {
            internalClick = true;
            isClick = true;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnDrawGizmos()
    {
    }
}
