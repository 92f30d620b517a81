/*
 * Moves keyboard and gamepad focus across GenericButtons each frame. Update reads a direction from
 * GetMenuInput, follows the current button's up, down, left or right link, or nudges its slider,
 * then raises the navigation event. Focus always changes in the order DeselectCurrentButton,
 * GoToNewButton, SelectCurrentButton, so the old button loses its visuals before currentButton
 * moves. The static buttons are the defaults a menu returns to. The dynamic ones are swapped by
 * submenus and restored by ResetUi, ResetButtonsForClose or ResetCancelButton. The debounce flag
 * and pressTimer together turn a held direction into one step, then a step every frame after a
 * quarter second.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Ui = UnityEngine.UI;

public partial class GenericNavigator : MonoBehaviour
{
    [Header("Buttons")]
    public GenericButton staticDefault;
    /// <summary>
    /// Awake copies this Inspector value into staticDefault, so it becomes the target every reset
    /// returns to.
    /// </summary>
    public GenericButton dynamicDefault;
    /// <summary>
    /// Update reads this button's navigation links directly, so it must be set before a direction
    /// arrives. When INPUT_FIX_NO_HACK is off, Update refills it from dynamicDefault whenever it is
    /// null.
    /// </summary>
    public GenericButton currentButton;
    public GenericButton staticCancelButton;
    /// <summary>
    /// Replaced by SetCancelButton or GoToSubMenu, and restored from staticCancelButton by the
    /// reset methods.
    /// </summary>
    public GenericButton dynamicCancelButton;

    [Header("Events")]
    public bool overrideCancel;
    /// <summary>
    /// Raised right after GetInput.Cancel() when the cancel input is pressed. The whole check is
    /// skipped while overrideCancel is true.
    /// </summary>
    public UnityEngine.Events.UnityEvent EVENT_OverrideCancel;
    public UnityEngine.Events.UnityEvent EVENT_OnNavigatedLeftRightUpDown;
    public UnityEngine.Events.UnityEvent<GenericButton> EVENT_OnButtonClicked;

    [Header("Logic")]
    public bool navigatorActive;
    /// <summary>
    /// True from EndLock until the end of that frame; Update returns early while it is set.
    /// </summary>
    public bool lockForInput;
    /// <summary>
    /// Used as a divisor: once a direction is held past 0.25 s, buttonDownTime grows by deltaTime /
    /// scrollFasterAfter each frame, so a value of 0.5 adds 2 per second.
    /// </summary>
    public float scrollFasterAfter;
    public float scrollSpeed;
    /// <summary>
    /// Added to or subtracted from the slider value on each repeat step when the button has no
    /// horizontal link.
    /// </summary>
    public float sliderSpeed;
    public GetMenuInput GetInput;
    public CursorManager CursorManager;

    public float buttonDownTime;
    /// <summary>
    /// Unscaled seconds the current direction has been held; 0 marks the first frame of a press,
    /// and release resets it.
    /// </summary>
    public float pressTimer;
    public bool debounce;

    [Header("Pages")]
    public int amountPerPage;
    public GenericButton nextPageButton;
    public GenericButton prevPageButton;
    public int cursorPosition;
    /// <summary>
    /// Set by a submenu that handles Escape itself, so the menu behind it does not close too.
    /// </summary>
    public bool ignoreEscapeEvenOnce;

    /// <summary>
    /// GetMenuInput must sit on this same GameObject, while the CursorManager is searched for
    /// across the whole scene.
    /// </summary>
    public void Awake()
    {
        staticDefault = dynamicDefault;

        GetInput = GetComponent<GetMenuInput>();
        CursorManager = FindObjectOfType<CursorManager>();
        navigatorActive = true;
    }

    /// <summary>
    /// SelectCurrentButton dereferences currentButton, so it must be set before Open is called.
    /// </summary>
    public void Open()
    {
        enabled = true;
        EndLock();
        SelectCurrentButton();
    }

    /// <summary>
    /// Deselects before ResetButtonsForClose nulls currentButton. Open does not set navigatorActive
    /// back, so after this Update stays idle until something else sets it true.
    /// </summary>
    public void UltraClose()
    {
        EndLock();
        DeselectCurrentButton();
        ResetButtonsForClose();
        navigatorActive = false;
    }

    public void ResetButtonsForClose()
    {
        dynamicDefault = staticDefault;
        dynamicCancelButton = staticCancelButton;
        currentButton = null;
        enabled = false;
    }

    public void EndLock()
    {
        StartCoroutine(EndLockCoroutine());
    }

    /// <summary>
    /// WaitForEndOfFrame resumes after the current frame has rendered, so input read later in this
    /// frame is ignored as well.
    /// </summary>
    public IEnumerator EndLockCoroutine()
    {
        lockForInput = true;
        yield return new WaitForEndOfFrame();
        lockForInput = false;
    }

    // Update is called once per frame
    public void Update()
    {
        if (!navigatorActive) return;

        if (lockForInput) return;

        // Debounce is re-armed each frame before input is read; it is cleared below on the first
        // frame of a press, once a direction has been held past 0.25 s, or on release.
        if (!debounce) debounce = true;

        // Fallback when nothing has focus: the EventSystem selection is dropped and dynamicDefault
        // becomes current.
        if (!DEV_CONSTANTS.Instance.INPUT_FIX_NO_HACK && currentButton == null)
        {
            EventSystem.current.SetSelectedGameObject(null);
            GoToNewButton(dynamicDefault);
        }

        var buttonPressed = GetInput.GetButton();

        // Trace at 60 fps: on the first frame pressTimer is 0, so debounce clears and one step
        // happens. On the next ~15 frames debounce stays armed with pressTimer at or below 0.25,
        // so there is no step. After that, debounce clears and a step happens every frame until
        // release.
        if ((buttonPressed.y > 0 || buttonPressed.y < 0 || buttonPressed.x > 0 || buttonPressed.x < 0) && debounce)
        {
            if (pressTimer == 0f) debounce = false;
            pressTimer += Time.unscaledDeltaTime;
            if(pressTimer > 0.25f) debounce = false;
        }
        else if(buttonPressed.y == 0 && buttonPressed.x == 0)
        {
            buttonDownTime = 0;
            pressTimer = 0;
            debounce = false;
        }

        if (!debounce)
        {
            // buttonDownTime only accumulates during the repeating phase; release zeroes it.
            if (pressTimer > 0.25f)
            {
                buttonDownTime += Time.deltaTime / scrollFasterAfter;
            }

            // Vertical and horizontal are handled separately, so a diagonal can make two moves in
            // one frame, the horizontal one starting from the button just reached.
            if (buttonPressed.y > 0)
            {
                if (currentButton.verticalNavigation.up != null)
                {
                    DeselectCurrentButton();
                    GoToNewButton(currentButton.verticalNavigation.up);
                    SelectCurrentButton();
                    if (currentButton.verticalNavigation.clamp)
                        debounce = true;
                    EVENT_OnNavigatedLeftRightUpDown?.Invoke();
                }
            }
            else if (buttonPressed.y < 0)
            {
                if (currentButton.verticalNavigation.down != null)
                {
                    DeselectCurrentButton();
                    GoToNewButton(currentButton.verticalNavigation.down);
                    SelectCurrentButton();
                    if (currentButton.verticalNavigation.clamp)
                        debounce = true;
                    EVENT_OnNavigatedLeftRightUpDown?.Invoke();
                }
            }

            if (buttonPressed.x > 0)
            {
                if (currentButton.horizontalNavigation.right != null)
                {
                    DeselectCurrentButton();
                    GoToNewButton(currentButton.horizontalNavigation.right);
                    SelectCurrentButton();
                    if (currentButton.horizontalNavigation.clamp)
                        debounce = true;
                    EVENT_OnNavigatedLeftRightUpDown?.Invoke();
                }
                else if (buttonPressed.x > 0.9f && currentButton.SLIDER != null)
                {
                    debounce = false;
                    currentButton.SLIDER.value += sliderSpeed;
                    CursorManager.PlayClickForSlider();
                }
            }
            else if (buttonPressed.x < 0)
            {
                if (currentButton.horizontalNavigation.left != null)
                {
                    DeselectCurrentButton();
                    GoToNewButton(currentButton.horizontalNavigation.left);
                    SelectCurrentButton();
                    if (currentButton.horizontalNavigation.clamp)
                        debounce = true;
                    EVENT_OnNavigatedLeftRightUpDown?.Invoke();
                }
                else if (buttonPressed.x < -0.9f && currentButton.SLIDER != null)
                {
                    debounce = false;
                    currentButton.SLIDER.value -= sliderSpeed;
                    CursorManager.PlayClickForSlider();
                }
            }
        }

        // Cancel is consumed through GetInput.Cancel() before the event, and only when no override
        // is set.
        if (!overrideCancel)
        {
            if (GetInput.IsItPressed(GetInput.GetCancel()))
            {
                GetInput.Cancel();
                EVENT_OverrideCancel?.Invoke();
            }
        }
    }

    /// <summary>
    /// Calls the Selectable's OnDeselect directly with null event data to drop its highlight.
    /// currentButton must be non-null and carry a Selectable.
    /// </summary>
    public void DeselectCurrentButton()
    {
        currentButton.DisableTextVisuals();
        var sel = currentButton.GetComponent<Ui::Selectable>();
        sel.OnDeselect(null);
    }

    /// <summary>
    /// Besides the button's own visuals, this also makes it the EventSystem's selected object.
    /// </summary>
    public void SelectCurrentButton()
    {
        currentButton.EnableTextVisuals();
        var sel = currentButton.GetComponent<Ui::Selectable>();
        sel.OnSelect(null);
        EventSystem.current.SetSelectedGameObject(currentButton.gameObject);
    }

    /// <summary>
    /// A pointer hover takes keyboard focus, so the hovered button and the focused button are
    /// always the same.
    /// </summary>
    public void OnButtonHovered(GenericButton button)
    {
        DeselectCurrentButton();
        currentButton = button;
        SelectCurrentButton();
        debounce = true;
    }

    public void OnButtonUnhovered(GenericButton button)
    {
        //just disable all text visuals for now I think it'll be fine :)
        DisableAll();
        debounce =true;
    }

    /// <summary>
    /// Only swaps the reference; callers call DeselectCurrentButton and SelectCurrentButton around
    /// it to move the visuals.
    /// </summary>
    public void GoToNewButton(GenericButton newButton)
    {
        //debounce blocks input
        debounce = false;

        //cancel hover if it's still up
        EventSystem.current.SetSelectedGameObject(null);

        //set current button to new button
        currentButton = newButton;
    }

    /// <summary>
    /// The cancel target is set first, then focus moves; nothing is highlighted until the caller
    /// selects.
    /// </summary>
    public void GoToSubMenu(GenericButton newButton, GenericButton cancelButton)
    {
        SetCancelButton(cancelButton);

        GoToNewButton(newButton);
    }

    public void SetCancelButton(GenericButton newButton)
    {
        dynamicCancelButton = newButton;
    }

    /// <summary>
    /// This button becomes the fallback Update picks when currentButton is null.
    /// </summary>
    public void SetSubMenuButton(GenericButton newButton)
    {
        dynamicDefault = newButton;
    }

    public void ResetCancelButton()
    {
        dynamicCancelButton = staticCancelButton;
    }

    /// <summary>
    /// Takes the focus off this menu's buttons and back to its defaults.
    /// </summary>
    public void ResetUi()
    {
        // Unlike ResetButtonsForClose, currentButton is set to staticDefault rather than null, so
        // Update can navigate from it straight away.
        DisableAll();
        dynamicDefault = staticDefault;
        dynamicCancelButton = staticCancelButton;
        currentButton = staticDefault;
    }

    public void DisableAll()
    {
        // GetComponentsInChildren skips inactive children by default, so buttons under inactive
        // objects keep their visuals.
        foreach (GenericButton button in GetComponentsInChildren<GenericButton>())
        {
            button.DisableTextVisuals();
        }
    }
}
