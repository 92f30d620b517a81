/*
 * Each F3 press toggles the enabled flag of the Canvas on the target object, hiding or showing it
 * without deactivating the object.
 */
using UnityEngine;

public class DisableGUIonF3 : MonoBehaviour
{
    public GameObject target;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F3))
        {
            target.GetComponent<Canvas>().enabled = !target.GetComponent<Canvas>().enabled;
        }
    }
}
