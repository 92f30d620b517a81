/// <summary>
/// While camerasAreDisabled is set, the camera guides stop following their soapbox.
/// </summary>
public static class DisableFlyingCameras
{
	public static bool camerasAreDisabled;
}
