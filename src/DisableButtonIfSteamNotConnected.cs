/*
 * Looks up the PlayerManager above the main camera in Awake and, in Start, disables the button
 * when none was found.
 */
using UnityEngine;

public class DisableButtonIfSteamNotConnected : MonoBehaviour
{
    public GenericButton button;
    public bool alsoDisableInTestingVersion;
    public PlayerManager manager;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        manager = Camera.main.GetComponentInParent<PlayerManager>();
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // The Unity object test is false for a missing or destroyed manager; otherwise the button
        // is left as it is.
        if (!manager)
        {
            button.SetDisabled(true);
            return;
        }
    }
}
