/// <summary>
/// How the player came into the session through a party link.
/// </summary>
public static class LinkPartyMaster
{
	/// <summary>
	/// True when the player joined from watching the session.
	/// </summary>
	public static bool IsJoiningFromViewing;
}
