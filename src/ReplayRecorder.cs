/// <summary>
/// The replay state: isPlayback is set while a replay plays back.
/// </summary>
public class ReplayRecorder
{
    public static ReplayRecorder current = new ReplayRecorder();

    public bool isPlayback;
}
