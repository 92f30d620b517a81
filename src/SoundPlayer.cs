/// <summary>
/// Plays the interface's feedback sounds.
/// </summary>
public class SoundPlayer
{
    public static SoundPlayer instance = new SoundPlayer();

    public void PlayError()
    {
        FMODUnity.RuntimeManager.PlayOneShot("event:/UI/UIbuttonItemTitleError", 0f);
    }
}
