/// <summary>
/// The achievements the game completes; each name is its platform identifier.
/// </summary>
public enum Achievement
{
	InsideTunnel,
	SpectatorAvalon,
	SpectatorSinkhole,
	SpectatorYosemite,
	SpectatorVancouver
}
