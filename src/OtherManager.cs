/// <summary>
/// Values shared between scripts: the mouse steering state the speed display draws, and the
/// result of the DLC pack check.
/// </summary>
public static class OtherManager
{
	public static float absMouseSensX;

	public static float absMouseSensZ;

	public static float mouseoffsetpercX;

	public static float config_deadzone_0_to_1;

	public static float config_rizz_0_to_1;

	/// <summary>
	/// Null until the DLC pack check has answered.
	/// </summary>
	public static string nbDLCPackResult;
}
