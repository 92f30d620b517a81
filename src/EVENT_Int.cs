using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A shared int event: the sender sets value and raises it, and every listener receives the value.
/// </summary>
[CreateAssetMenu(fileName = "EVENT_Int", menuName = "ScriptableObjects/Events/Int")]
public class EVENT_Int : ScriptableObject
{
    public int value;

    public UnityEvent<int> onRaised = new UnityEvent<int>();

    public void RaiseEvent()
    {
        onRaised.Invoke(value);
    }
}
