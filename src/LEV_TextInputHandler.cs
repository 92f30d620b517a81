/// <summary>
/// Editor-wide text input state: while an input field is locked, editor moves are locked too.
/// </summary>
public static class LEV_TextInputHandler
{
    public static bool inputFieldMoveWasLocked;
}
