/// <summary>
/// Camera tuning values that the race cameras read every frame; the smoothing values are lerp
/// factors per step.
/// </summary>
public static class FastSettingsReference
{
	public static float cameraDistance = 5f;

	public static float cameraSpeed = 1f;

	public static float cameraSmoothing = 0.1f;

	public static float cameraHorizontalSmoothing = 0.1f;

	public static float cameraVerticalSmoothing = 0.1f;
}
