using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Abstract, so only subclasses can be attached as components.
/// A panel is open while its GameObject is active: OnOpen shows it, opens its navigator and its
/// ChildUI, OnClose does the reverse.
/// </summary>
public abstract class BaseUI : MonoBehaviour
{
    [SerializeField]
    public List<BaseUI> ChildUI;
    public UnityEvent OnClosed;
    public UnityEvent OnOpened;
    public bool _isOpen;
    public UIManager UIManager;
    public GenericNavigator Navigator;

    /// <summary>
    /// A relative panel belongs to a place in the main menu and keeps the menu from rotating
    /// while it is open.
    /// </summary>
    public bool isRelative;
    public bool loadedYet;
    public PlayerManager playerManager;
    public PlayerManager playerManagerLocal;
    public List<GenericButton> buttons = new List<GenericButton>();

    public Transform Transform
    {
        get { return transform; }
    }

    public virtual void Awake()
    {
        buttons = new List<GenericButton>(GetComponentsInChildren<GenericButton>(true));
        loadedYet = true;
    }

    public virtual void OnOpen()
    {
        _isOpen = true;
        gameObject.SetActive(true);
        if (Navigator != null)
        {
            Navigator.navigatorActive = true;
            Navigator.Open();
        }
        if (ChildUI != null)
        {
            foreach (BaseUI child in ChildUI)
            {
                child.OnOpen();
            }
        }
        OnOpened?.Invoke();
    }

    public virtual void OnClose()
    {
        _isOpen = false;
        if (Navigator != null)
        {
            Navigator.UltraClose();
        }
        if (ChildUI != null)
        {
            foreach (BaseUI child in ChildUI)
            {
                child.OnClose();
            }
        }
        OnClosed?.Invoke();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs when the panel is destroyed; subclasses clear what they built.
    /// </summary>
    public virtual void Cleanup()
    {
    }

    public virtual void OnDestroy()
    {
        Cleanup();
    }

    public void Open()
    {
        OnOpen();
    }

    public void Close()
    {
        OnClose();
    }

    public void SetVisibility(bool state)
    {
        if (state)
        {
            OnOpen();
        }
        else
        {
            OnClose();
        }
    }
}
