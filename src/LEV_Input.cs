/*
 * Holds the editor's input action assets and, each frame, samples raw shift, mouse and scroll
 * state into public fields that other code reads. Update folds the two lock flags into one; while
 * either is set, shift, click, held and scroll read as released or zero, but the mouse position is
 * still tracked. disableDeltaResets lets another script keep its own scroll value for one frame,
 * because Update then consumes the flag instead of overwriting scroll.
 */
using UnityEngine;

public class LEV_Input : MonoBehaviour
{
    public bool inputLocked;
    public bool lockedByInputmode;

    [Header("State")]
    public bool hovering;
    public bool shift;
    public bool click;
    public bool leftClick_isHeld;
    public Vector2 mousePosNormalized;
    public float scroll;
    /// <summary>
    /// Keeps this frame's scroll delta for one more frame; it switches itself off after.
    /// </summary>
    public bool disableDeltaResets;

    [Header("Inputs")]
    public InputActionScriptableObject Escape;
    public InputActionScriptableObject MenuPause;
    public InputActionScriptableObject MenuCancel;

    public InputActionScriptableObject MoveVertical;
    public InputActionScriptableObject MoveHorizontal;
    public InputActionScriptableObject MoveUpDown;
    public InputActionScriptableObject MoveFast;

    public InputActionScriptableObject Delete;
    public InputActionScriptableObject Dublicate;
    public InputActionScriptableObject SelectAll;
    public InputActionScriptableObject DeselectAll;

    public InputActionScriptableObject SwitchToolMode;
    public InputActionScriptableObject SwitchEyedropperMode;
    public InputActionScriptableObject SwitchTrashMode;
    public InputActionScriptableObject SwitchPivotMode;

    public InputActionScriptableObject RotateObjects;
    public InputActionScriptableObject FlipObjects;
    public InputActionScriptableObject ResetRotation;

    public InputActionScriptableObject SnapGridY;
    public InputActionScriptableObject SnapGridXZ;
    public InputActionScriptableObject GridSizeXZ;
    public InputActionScriptableObject GridSizeY;
    public InputActionScriptableObject GridRotation;
    public InputActionScriptableObject GridReset;
    public InputActionScriptableObject MultiSelect;
    public InputActionScriptableObject SelectModifier;
    public InputActionScriptableObject ShowHotkeys;
    public InputActionScriptableObject ToggleTooltips;

    public InputActionScriptableObject[] ToggleKeys;

    public InputActionScriptableObject SelectEditTool;
    public InputActionScriptableObject SelectPaintTool;
    public InputActionScriptableObject SelectNatureGun;
    public InputActionScriptableObject OpenSettings;
    public InputActionScriptableObject TestMap;
    public InputActionScriptableObject OpenLoadMenu;
    public InputActionScriptableObject OpenSaveMenu;
    public InputActionScriptableObject ChangeTime;
    public InputActionScriptableObject Undo;
    public InputActionScriptableObject Redo;
    public InputActionScriptableObject ToggleRockTrash;
    public InputActionScriptableObject TogglePlantOnTrees;
    public InputActionScriptableObject ToggleAdvancedInspector;
    public InputActionScriptableObject ToggleGlobalRotation;

    [Header("Gizmo")]
    public InputActionScriptableObject GizmoGridToggle;
    public InputActionScriptableObject GizmoGridVertical;
    public InputActionScriptableObject GizmoGridStopCameraFollow;

    /// <summary>
    /// Reads the modifiers, click and scroll each frame; while locked they read as released.
    /// </summary>
    public void Update()
    {
        // Either flag alone is enough to lock input.
        bool locked = inputLocked || lockedByInputmode;
        shift = !locked && Input.GetKey(KeyCode.LeftShift);
        // GetMouseButtonDown is true only on the frame a press starts, unlike leftClick_isHeld
        // below, which stays true for as long as the button is held.
        click = !locked && Input.GetMouseButtonDown(0);
        leftClick_isHeld = !locked && Input.GetKey(KeyCode.Mouse0);
        // Pixel position divided by screen size and not affected by the lock: (960, 540) on a 1920
        // by 1080 screen gives (0.5, 0.5), with (0, 0) at the bottom left.
        mousePosNormalized = new Vector2(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height);
        // When set, this Update leaves scroll untouched and only clears the flag, so a value
        // written by another script lasts one more frame and the next Update reads the wheel
        // again.
        if (disableDeltaResets)
        {
            disableDeltaResets = false;
        }
        else
        {
            // Only the vertical wheel delta is kept; locked input gives 0.
            scroll = locked ? 0f : Input.mouseScrollDelta.y;
        }
    }
}
