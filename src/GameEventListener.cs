using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Listens to a <see cref="GameEventScriptableObject"/> and invokes any attached <see cref="UnityEvent"/> when the event is raised.
/// </summary>
public class GameEventListener : MonoBehaviour
{
    [Header("The Event to subscribe to")]
    public GameEventScriptableObject GameEvent;

    [Header("The Response that is executed when the event is raised")]
    public UnityEvent Response;

    /// <summary>
    /// Register to the event when the script is enabled.
    /// </summary>
    public void OnEnable()
    {
        // GameEvent must be assigned before enable. Disabling the listener removes it, so it is
        // never raised while inactive.
        GameEvent.Register(this);
    }

    /// <summary>
    /// Unregister from the event when the script is disabled.
    /// </summary>
    public void OnDisable()
    {
        GameEvent.Unregister(this);
    }

    /// <summary>
    /// Invoked when the event is raised.
    /// The response is set up in Inspector.
    /// </summary>
    public void OnEventRaised()
    {
        // The actions are wired in the Inspector.
        Response.Invoke();
    }
}
