/*
 * Awake sets Unity's garbage collector mode to Enabled, so collections run automatically from then
 * on, even if another script had switched the mode.
 */
using UnityEngine;
using UnityEngine.Scripting;

public class ENABLE_GARBAGE_COLLECTOR : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        GarbageCollector.GCMode = GarbageCollector.Mode.Enabled;
    }
}
