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
    /// <summary>
    /// Independent flags that default to false, so several may be true at the same time.
    /// </summary>
    public bool IsEnabled;
    public bool IsHovering;
    public bool IsClicking;
    public bool IsLoading;
    public PlayerManager PlayerManager;
}
