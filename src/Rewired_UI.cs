using Rewired;

/// <summary>
/// Menu input of the first player for the interface: the accept action and the look axis.
/// </summary>
public static class Rewired_UI
{
    public static float GetPrimaryActionButton()
    {
        return ReInput.players.GetPlayer(0).GetButton(RewiredConsts.Action.Menu_MenuAccept) ? 1f : 0f;
    }

    public static bool GetPrimaryActionButtonDown()
    {
        return ReInput.players.GetPlayer(0).GetButtonDown(RewiredConsts.Action.Menu_MenuAccept);
    }

    public static float GetRightStickX()
    {
        return ReInput.players.GetPlayer(0).GetAxis(RewiredConsts.Action.Spectate_LookHorizontal);
    }
}
