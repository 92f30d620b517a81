/// <summary>
/// Graphics option for the race camera: whether it rolls with the soapbox, and how fast the roll
/// follows.
/// </summary>
public static class CameraRollGraphicsReference
{
	public static bool cameraRoll;

	public static float cameraRollSmoothing = 0.1f;
}
