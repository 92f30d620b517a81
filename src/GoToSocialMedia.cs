/*
 * Three methods each open a fixed web address with Application.OpenURL, which hands it to the
 * system's default handler. Awake fills in the PlayerManager from the main camera's parents when
 * none is assigned in the Inspector.
 */
using UnityEngine;

public class GoToSocialMedia : MonoBehaviour
{
    public PlayerManager manager;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        if (manager == null)
        {
            // Camera.main must exist here, or this lookup throws.
            manager = Camera.main.GetComponentInParent<PlayerManager>();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OpenTwitter()
    {
        Application.OpenURL("https://soapbox-racer.example/twitter");
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OpenDiscord()
    {
        Application.OpenURL("https://soapbox-racer.example/discord");
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OpenSteamWorkshop()
    {
        Application.OpenURL("https://soapbox-racer.example/workshop");
    }
}
