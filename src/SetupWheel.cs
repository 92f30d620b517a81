using UnityEngine;

public class SetupWheel : MonoBehaviour
{
    public MeshRenderer wheelRenderer;

    /// <summary>
    /// The method has no body and leaves the renderer unchanged.
    /// </summary>
    public void SetupTheWheel(Object_Wheel wheel)
    {
    }
}
