using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A shared bool event: the sender sets value and raises it, and every listener receives the value.
/// </summary>
[CreateAssetMenu(fileName = "EVENT_Bool", menuName = "ScriptableObjects/Events/Bool")]
public class EVENT_Bool : ScriptableObject
{
    public bool value;

    public UnityEvent<bool> onRaised = new UnityEvent<bool>();

    public void RaiseEvent()
    {
        onRaised.Invoke(value);
    }
}
