using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Abstract, so only subclasses can be attached as components.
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
}
