using FMODUnity;

/// <summary>
/// Interface sounds played once.
/// </summary>
public static class CustomSounds
{
    public static void PlayUIScroll()
    {
        RuntimeManager.PlayOneShot("event:/UI/UIbuttonClick", 0f);
    }
}
