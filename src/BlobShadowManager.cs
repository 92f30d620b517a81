using UnityEngine;

/// <summary>
/// Screen aspect helper: height divided by width, so a 1920x1080 screen gives 0.5625.
/// </summary>
public static class BlobShadowManager
{
	public static float GetZeepkistAspect()
	{
		return (float)Screen.height / (float)Screen.width;
	}
}
