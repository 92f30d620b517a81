/// <summary>
/// Log message severity; Messenger logs Info and Progress alike, as plain messages.
/// </summary>
public enum MsgLevel
{
    Info,
    Progress,
    Warning,
    Error
}
