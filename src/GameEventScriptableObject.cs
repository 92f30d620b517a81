using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates a game event ScriptableObject, from which <see cref="GameEventListener"/> instances can invoke <see cref="UnityEngine.Events.UnityEvent"/> actions when an event is raised.
/// </summary>
[CreateAssetMenu(fileName = "Game Event", menuName = "ScriptableObjects/Game Event", order = 1)]
public class GameEventScriptableObject : ScriptableObject
{
    /// <summary>
    /// All <see cref="GameEventListener"/> instances that are registered to the event.
    /// </summary>
    public readonly List<GameEventListener> Listeners = new List<GameEventListener>();

    /// <summary>
    /// Raises/invokes this event.
    /// </summary>
    public void Raise()
    {
        // Going backwards lets a listener unregister itself while being raised without skipping
        // the others.
        for (var i = Listeners.Count - 1; i >= 0; i--)
            Listeners[i].OnEventRaised();
    }

    /// <summary>
    /// Registers the <paramref name="listener"/> to the event.
    /// </summary>
    /// <param name="listener">The <see cref="GameEventListener"/> to register.</param>
    public void Register(GameEventListener listener) { Listeners.Add(listener); }

    /// <summary>
    /// Unregisters the <paramref name="listener"/> from the event.
    /// </summary>
    /// <param name="listener">The <see cref="GameEventListener"/> to unregister.</param>
    public void Unregister(GameEventListener listener) { Listeners.Remove(listener); }
}
