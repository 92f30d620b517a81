/*
 * A selectable UI control that works as a plain button, a slider or an input field, driven by
 * pointer events, selection calls and per-frame polling. Update calls RedrawButton every frame,
 * which eases the image and text colors toward a target chosen from the disabled, isClick, isHover
 * and isSelected flags; most other members just set those flags. The pointer handlers set isHover,
 * EnableTextVisuals and DisableTextVisuals set isSelected, and SetPressed sets isClick. Clicks
 * reach listeners through ExternalInvokeOnClick, which Update also calls for selected input fields
 * and for hoverOnAccept buttons. The disabled flag is shared by several setters and by the FadeOut
 * timer.
 */
using System;
using System.Collections;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class GenericButton : MonoBehaviour, IPointerEnterHandler, IEventSystemHandler, IPointerExitHandler {
    [Header("Behaviour")]
    public ButtonBehaviorEnum buttonBehavior;
    [Header("Components")]
    public Image buttonImage;
    public TMP_Text buttonText2;
    [Header("Optional Components")]
    public TMP_Text buttonText;
    public Slider sliderBehavior;
    public TMP_InputField inputFieldBehavior;
    public GenericNavigator currentNavigator;
    [Header("Colors")]
    public Color normalColor;
    public Color hoverColor;
    public Color selectedColor;
    public Color selectedHoverColor;
    public Color selectedTextColor;
    public Color activeColor;
    public Color clickColor;
    [Header("Button Disabled Stuff")]
    public bool disabled;
    /// <summary>
    /// Lets OnPointerEnter still set isHover and fire onHover on a disabled button; OnPointerExit
    /// clears hover either way.
    /// </summary>
    public bool doHoverEvenWhenDisabled;
    public Color normalColor_disabled;
    public Color hoverColor_disabled;
    public Color selectedColor_disabled;
    public Color selectedHoverColor_disabled;
    public Color selectedTextColor_disabled;
    public Color clickColor_disabled;
    [Header("Events")]
    public UnityEvent onClick;
    public UnityEvent onHover;
    public UnityEvent onLeft;
    public UnityEvent onRight;
    public UnityEvent onSliderEnd;
    /// <summary>
    /// isClick, isHover and isSelected are the inputs to RedrawButton; within this class isHover is
    /// written only by the pointer handlers, isClick only by SetPressed and isSelected only by the
    /// text-visual methods.
    /// </summary>
    public bool isClick;
    public bool isHover;
    /// <summary>
    /// When false, neither pointer entry nor ExternalInvokeOnHover fires onHover.
    /// </summary>
    public bool invokeOnHover;
    public bool isSelected;
    public bool isInputFieldActive;
    /// <summary>
    /// Checked together with isSelected and isHover by the input-field coloring; this class only
    /// clears it, in OnDisable.
    /// </summary>
    public bool previousIsSelected;
    public bool hoverOnLeftOrRight;
    /// <summary>
    /// While this is set and the button is selected, any button pressed on the current device's
    /// controllers fires onClick from Update.
    /// </summary>
    public bool hoverOnAccept;
    /// <summary>
    /// Panel ID used to look up the device controllers; it is filled in Start and refreshed in
    /// Update before each poll.
    /// </summary>
    public int scrollID;
    public GraphicRaycaster Raycaster;
    public PointerEventData PointerEventData;
    public EventSystem EventSystem;
    [Header("Navigation")]
    public GenericButton up;
    public GenericButton down;
    public GenericButton left;
    public GenericButton right;
    /// <summary>
    /// Text color captured in Awake from the authored setting; resting states ease the text back to
    /// it.
    /// </summary>
    public Color normalTextColor;

    public void Awake() {
        // The true argument makes both lookups include inactive parents.
        this.EventSystem = base.gameObject.GetComponentInParent<EventSystem>(true);
        this.Raycaster = base.gameObject.GetComponentInParent<GraphicRaycaster>(true);
        // Read before any redraw changes the text, so it holds the authored color; buttonText must
        // be assigned for this and for every RedrawButton branch.
        this.normalTextColor = this.buttonText.color;
    }
    
    public void Start() {
        // Starts easing the colors toward their targets before the first Update runs.
        this.RedrawButton();
        GLOBAL.TryGetCurrentScrollPanelID(out this.scrollID);
    }
    
    public void OnDisable() {
        // Clears the held-selection memory so an input field enabled again later does not start in
        // the click tint.
        this.previousIsSelected = false;
    }
    
    public void Update() {
        this.RedrawButton();
        // A selected hoverOnAccept button treats any button on its panel's current controllers as
        // a press; the panel ID is re-read first so the poll follows the active panel.
        if (this.isSelected && this.hoverOnAccept) {
            GLOBAL.TryGetCurrentScrollPanelID(out this.scrollID);
            if (GLOBAL.GetCurrentDeviceContollers(this.scrollID).GetAnyButtonDown()) {
                this.ExternalInvokeOnClick();
            }
        }
        // With no input field assigned, a selected InputField button fires onClick on every frame
        // it stays selected, and the rest of Update is skipped.
        if (this.buttonBehavior == ButtonBehaviorEnum.InputField && this.inputFieldBehavior == null) {
            if (this.isSelected) {
                this.ExternalInvokeOnClick();
                return;
            }
        }
        else if (this.buttonBehavior == ButtonBehaviorEnum.InputField)
        {
            // A field that is gone or hidden in the hierarchy ends editing and fires onClick.
            if (this.isSelected && (!this.inputFieldBehavior || !this.inputFieldBehavior.gameObject.activeInHierarchy))
            {
                this.EndInputField();
                this.ExternalInvokeOnClick();
                return;
            }
            // Selected while the field is not marked active: editing is closed and onClick fires,
            // once per frame while this holds.
            if (this.isSelected && !this.isInputFieldActive)
            {
                this.EndInputField();
                this.ExternalInvokeOnClick();
                return;
            }
            // Losing the selection while the field still has keyboard focus drops that focus, so
            // typing stops when the selection moves off.
            if (!this.isSelected && this.inputFieldBehavior.isFocused)
            {
                this.EndInputField();
            }
        }
    }
    
    /// <summary>
    /// Fires the hover event without touching isHover, so the tint does not change; like pointer
    /// entry, it respects invokeOnHover.
    /// </summary>
    public void ExternalInvokeOnHover() {
        if (this.invokeOnHover) {
            this.onHover.Invoke();
        }
    }
    
    public void ExternalInvokeOnClick() {
        // A throwing listener is caught and logged with its message, stack, source and object
        // name, so the exception does not propagate into Update or the caller.
        try {
            this.onClick.Invoke();
        } catch (Exception ex) {
            Debug.LogError(ex.Message);
            Debug.LogError(ex.StackTrace);
            Debug.LogError(ex.Source);
            Debug.LogError("OnClick event thrown inside " + this.gameObject.name + ".");
        }
    }
    
    public void EndSlider() {
        // Without an assigned slider the end event is not raised.
        if (this.sliderBehavior != null) {
            this.onSliderEnd.Invoke();
        }
    }
    
    public void EndInputField() {
        if (this.inputFieldBehavior != null) {
            // The flag is cleared before deactivation, and with no field assigned neither happens;
            // passing true also clears the field's text selection.
            this.isInputFieldActive = false;
            this.inputFieldBehavior.DeactivateInputField(true);
        }
    }
    
    /// <summary>
    /// Each branch eases toward one target with Color.Lerp at a factor of 24 times the unscaled
    /// frame time. At 60 fps that is 0.4, closing 40 percent of the gap per frame; at 24 fps or
    /// slower it reaches 1, where Lerp clamps and the color snaps. Unscaled time keeps the easing
    /// going when Time.timeScale is zero.
    /// </summary>
    public void RedrawButton() {
        if (this.buttonBehavior == ButtonBehaviorEnum.InputField) {
            // Input-field text eases to the authored color while editing and to an opaque dark
            // grey (22, 22, 22) otherwise.
            if (this.isInputFieldActive) {
                this.buttonText.color = Color.Lerp(this.buttonText.color, this.normalTextColor, 24f * Time.unscaledDeltaTime);
            }
            else {
                this.buttonText.color = Color.Lerp(this.buttonText.color, new Color32(22, 22, 22, byte.MaxValue), 24f * Time.unscaledDeltaTime);
            }
            if (!this.disabled) {
                // The first matching state wins: editing, then selected with the held flag and
                // hover, selected with hover, selected, hover, click, and finally the resting
                // color.
                if (this.isInputFieldActive) {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isSelected && this.previousIsSelected && this.isHover) {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isSelected && this.isHover) {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.selectedHoverColor, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isSelected) {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.hoverColor, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isHover) {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.hoverColor, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isClick) {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor, 24f * Time.unscaledDeltaTime);
                    return;
                }
                this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.normalColor, 24f * Time.unscaledDeltaTime);
                return;
            }
            else
            {
                // Disabled input fields use the _disabled palette in their own order: editing,
                // hover with selection, click with selection, selection, hover, click, rest.
                if (this.isInputFieldActive)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.selectedColor_disabled, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isHover && this.isSelected)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.selectedHoverColor_disabled, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isClick && this.isSelected)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor_disabled, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isSelected)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.selectedColor_disabled, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isHover)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.hoverColor_disabled, 24f * Time.unscaledDeltaTime);
                    return;
                }
                if (this.isClick)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor_disabled, 24f * Time.unscaledDeltaTime);
                    return;
                }
                this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.normalColor_disabled, 24f * Time.unscaledDeltaTime);
                return;
            }
        }
        else if (!this.disabled)
        {
            // Plain buttons and sliders check click before hover before selection, and each state
            // sets image and text together; selection changes only the text choice within click
            // and hover, for example clicked and selected gives clickColor with selectedTextColor.
            if (this.isClick)
            {
                if (this.isSelected)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor, 24f * Time.unscaledDeltaTime);
                    this.buttonText.color = Color.Lerp(this.buttonText.color, this.selectedTextColor, 24f * Time.unscaledDeltaTime);
                }
                else
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.clickColor, 24f * Time.unscaledDeltaTime);
                    this.buttonText.color = Color.Lerp(this.buttonText.color, new Color32(22, 22, 22, byte.MaxValue), 24f * Time.unscaledDeltaTime);
                }
            }
            else if (this.isHover)
            {
                if (this.isSelected)
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.selectedHoverColor, 24f * Time.unscaledDeltaTime);
                    this.buttonText.color = Color.Lerp(this.buttonText.color, this.selectedTextColor, 24f * Time.unscaledDeltaTime);
                }
                else
                {
                    this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.hoverColor, 24f * Time.unscaledDeltaTime);
                    this.buttonText.color = Color.Lerp(this.buttonText.color, new Color32(22, 22, 22, byte.MaxValue), 24f * Time.unscaledDeltaTime);
                }
            }
            else if (this.isSelected)
            {
                this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.selectedColor, 24f * Time.unscaledDeltaTime);
                this.buttonText.color = Color.Lerp(this.buttonText.color, this.selectedTextColor, 24f * Time.unscaledDeltaTime);
            }
            else
            {
                this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.normalColor, 24f * Time.unscaledDeltaTime);
                this.buttonText.color = Color.Lerp(this.buttonText.color, this.normalTextColor, 24f * Time.unscaledDeltaTime);
            }
            // Slider parts follow the button image's current color, which is itself still easing,
            // so they trail slightly behind it.
            if (this.buttonBehavior == ButtonBehaviorEnum.Slider && this.sliderBehavior != null)
            {
                if (this.sliderBehavior.handleRect != null)
                {
                    this.sliderBehavior.handleRect.GetComponent<Image>().color = Color.Lerp(this.sliderBehavior.handleRect.GetComponent<Image>().color, this.buttonImage.color, 24f * Time.unscaledDeltaTime);
                }
                if (this.sliderBehavior.fillRect != null)
                {
                    this.sliderBehavior.fillRect.GetComponent<Image>().color = Color.Lerp(this.sliderBehavior.fillRect.GetComponent<Image>().color, this.buttonImage.color, 24f * Time.unscaledDeltaTime);
                    return;
                }
            }
        }
        else
        {
            // Disabled plain buttons ignore hover, click and selection; the text eases to the dark
            // grey at alpha 32 of 255, about 13 percent opaque.
            this.buttonImage.color = Color.Lerp(this.buttonImage.color, this.normalColor_disabled, 24f * Time.unscaledDeltaTime);
            this.buttonText.color = Color.Lerp(this.buttonText.color, new Color32(22, 22, 22, 32), 24f * Time.unscaledDeltaTime);
        }
    }
    
    /// <summary>
    /// Parameterless overloads let events or other code drive the same hover logic without pointer
    /// data.
    /// </summary>
    public void OnPointerEnter() {
        this.OnPointerEnter(null);
    }
    
    public void OnPointerExit() {
        this.OnPointerExit(null);
    }
    
    public void OnPointerEnter(PointerEventData eventData) {
        if (this.disabled && !this.doHoverEvenWhenDisabled) {
            return;
        }
        // Entering while already hovered is ignored, so onHover fires once per entry rather than
        // once per call.
        if (this.isHover) {
            return;
        }
        this.isHover = true;
        if (this.onHover != null && this.invokeOnHover) {
            this.onHover.Invoke();
        }
    }
    
    public void OnPointerExit(PointerEventData eventData) {
        // Exit is not gated by disabled, so hover clears on a disabled button as well.
        if (!this.isHover) {
            return;
        }
        this.isHover = false;
    }
    
    public void OnDrawGizmos() {
        // Lines are drawn only when a navigator is assigned. Each direction is offset 400 units to
        // a different side (up toward minus x, down toward plus x, left toward minus y, right
        // toward plus y), so the lines between the same pair of buttons do not overlap.
        Gizmos.color = new Color(1f, 0f, 0f, 0.6f);
        if (this.currentNavigator != null) {
            if (this.up != null) {
                Gizmos.DrawLine(this.up.gameObject.transform.position + new Vector3(-400f, 0f, 0f), base.transform.position + new Vector3(-400f, 0f, 0f));
            }
            if (this.down != null) {
                Gizmos.DrawLine(this.down.gameObject.transform.position + new Vector3(400f, 0f, 0f), base.transform.position + new Vector3(400f, 0f, 0f));
            }
            if (this.left != null) {
                Gizmos.DrawLine(this.left.gameObject.transform.position + new Vector3(0f, -400f, 0f), base.transform.position + new Vector3(0f, -400f, 0f));
            }
            if (this.right != null) {
                Gizmos.DrawLine(this.right.gameObject.transform.position + new Vector3(0f, 400f, 0f), base.transform.position + new Vector3(0f, 400f, 0f));
            }
        }
    }
    
    [Header("Sounds")]
    public string sfxHover;
    public string sfxClick;
    public string sfxBack;
    public string sfxError;
    [Header("Navigation Clamping")]
    public bool clampVertical;
    public bool clampHorizontal;
    /// <summary>
    /// Set while a panel is being edited, so the button is not offered for selection.
    /// </summary>
    public bool CanSelect = true;
    /// <summary>
    /// The pending FadeBackIn coroutine, or null when no fade is running; ResetFade uses it to stop
    /// the timer.
    /// </summary>
    public Coroutine fadeRoutine;

    /// <summary>
    /// Read-only, inverted view of the shared disabled flag.
    /// </summary>
    public bool buttonEnabled {
        get { return !this.disabled; }
    }

    /// <summary>
    /// interactable and TemporarilyDisableInteractable write the same field with opposite sense, so
    /// setting one changes the other.
    /// </summary>
    public bool interactable {
        get { return !this.disabled; }
        set { this.disabled = !value; }
    }

    /// <summary>
    /// Blocks the button until it is set false again, for instance while a menu animates away.
    /// </summary>
    public bool TemporarilyDisableInteractable {
        get { return this.disabled; }
        set { this.disabled = value; }
    }

    public Slider SLIDER {
        get { return this.sliderBehavior; }
    }

    /// <summary>
    /// The neighbours above and below, and whether a move along them needs a fresh press.
    /// </summary>
    public NavigationLinks verticalNavigation {
        // A new struct is built on each read, with left and right unset; changing it does not
        // change the button.
        get { return new NavigationLinks { up = this.up, down = this.down, clamp = this.clampVertical }; }
    }

    public NavigationLinks horizontalNavigation {
        get { return new NavigationLinks { left = this.left, right = this.right, clamp = this.clampHorizontal }; }
    }

    /// <summary>
    /// Reads and writes the same text that SetText writes.
    /// </summary>
    public string Line1Override {
        get { return this.buttonText.text; }
        set { this.buttonText.text = value; }
    }

    public void SetText(string text) {
        this.buttonText.text = text;
    }

    public void SetDisabled(bool value) {
        this.disabled = value;
    }

    public void SetNormal(Color color) {
        this.normalColor = color;
    }

    public void SetHighlight(Color color) {
        this.hoverColor = color;
    }

    /// <summary>
    /// isClick makes RedrawButton use clickColor until it is cleared by SetPressed(false) or
    /// UnpressButton.
    /// </summary>
    public void SetPressed(bool value) {
        this.isClick = value;
    }

    public void UnpressButton() {
        SetPressed(false);
    }

    public void HideGO() {
        gameObject.SetActive(false);
    }

    public void ShowGoGeneric() {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// True only on the frame the left mouse button goes down while the pointer is over this
    /// button, read from the legacy Input class.
    /// </summary>
    public bool mousePressed() {
        return this.isHover && Input.GetMouseButtonDown(0);
    }

    public bool IsMouseClick_Left_Up() {
        return this.isHover && Input.GetMouseButtonUp(0);
    }

    /// <summary>
    /// The navigator shows the selection through these: the selected colors are used while set.
    /// </summary>
    public void EnableTextVisuals() {
        // Besides the colors, selection also arms hoverOnAccept polling and the input-field
        // handling in Update.
        this.isSelected = true;
    }

    public void DisableTextVisuals() {
        this.isSelected = false;
    }

    /// <summary>
    /// Disables the button for the given number of seconds (unscaled); ResetFade ends it early.
    /// </summary>
    public void FadeOut(float time) {
        // Stopping any earlier timer first keeps a single pending fade: FadeOut(0.5) followed 0.3
        // seconds later by FadeOut(2) re-enables the button 2.3 seconds after the first call.
        this.ResetFade();
        this.disabled = true;
        this.fadeRoutine = this.StartCoroutine(this.FadeBackIn(time));
    }

    public IEnumerator FadeBackIn(float time) {
        // Realtime waiting ignores Time.timeScale, so the fade still ends while the game is
        // paused.
        yield return new WaitForSecondsRealtime(time);
        // Clears the shared flag even if something else disabled the button during the wait.
        this.disabled = false;
        this.fadeRoutine = null;
    }

    public void ResetFade() {
        if (this.fadeRoutine != null) {
            this.StopCoroutine(this.fadeRoutine);
            this.fadeRoutine = null;
        }
        // Clears disabled even when no fade was running.
        this.disabled = false;
    }

    /// <summary>
    /// Built by the navigation properties: vertical reads fill up and down, horizontal reads fill
    /// left and right, each with its own clamp flag.
    /// </summary>
    public struct NavigationLinks {
        public GenericButton up;
        public GenericButton down;
        public GenericButton left;
        public GenericButton right;
        public bool clamp;
    }

    /// <summary>
    /// Button takes the default path in RedrawButton; only Slider and InputField have extra
    /// handling.
    /// </summary>
    public enum ButtonBehaviorEnum {
        Button,
        Slider,
        InputField
    }
}
