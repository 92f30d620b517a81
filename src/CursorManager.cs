/*
 * Keeps cursor textures and state flags, maps one bool property onto Unity's global cursor lock
 * and visibility, and plays a one-shot FMOD click for sliders.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    [Header("Default Cursors")]
    [SerializeField]
    public Texture2D DefaultCursor;
    [SerializeField]
    public Texture2D HoverCursor;
    [SerializeField]
    public Texture2D ClickCursor;
    [SerializeField]
    public Texture2D LoadingCursor;
    public bool IsEnabled;
    public bool IsHovering;
    public bool IsClicking;
    public bool IsLoading;
    public PlayerManager PlayerManager;

    /// <summary>
    /// Locking the cursor also hides it; unlocking shows it again.
    /// </summary>
    public bool CursorLocked
    {
        get { return Cursor.lockState == CursorLockMode.Locked; }
        set
        {
            Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
            // Visibility is always set to the opposite of the lock, so the getter only needs to
            // read the lock state.
            Cursor.visible = !value;
        }
    }

    public void PlayClickForSlider()
    {
        FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
    }
}
