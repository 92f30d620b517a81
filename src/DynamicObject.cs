using UnityEngine;

/// <summary>
/// An editor tool object: whether the cursor is over it, the prop it aims at, and its inspector.
/// </summary>
public class DynamicObject : MonoBehaviour
{
    public bool hovering;
    public GeneralProp myProp;
    public Transform inspector;
}
