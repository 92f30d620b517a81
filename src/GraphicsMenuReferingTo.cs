/// <summary>
/// Graphics menu values that cameras read when they start: spherical culling, render distance and
/// chromatic aberration.
/// </summary>
public static class GraphicsMenuReferingTo
{
	public static bool usePlanetSphere;

	public static int renderDistance;

	public static bool useChromeAbberration;

	public static float chromeAbberrationIntensity;
}
