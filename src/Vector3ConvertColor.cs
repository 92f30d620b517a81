/*
 * Converts colours to and from integer HSV in degrees and percent. The casts truncate, so a round
 * trip can drift: hue 0.9995 becomes 359, not 360.
 */
using UnityEngine;

public static class Vector3ConvertColor
{
	public static Vector3Int ColorToVector3HSV(Color input)
	{
		Color.RGBToHSV(input, out var H, out var S, out var V);
		H *= 360f;
		S *= 100f;
		V *= 100f;
		return new Vector3Int((int)H, (int)S, (int)V);
	}

	public static Color Vector3HSVToColor(Vector3Int input)
	{
		Vector3 vector = input.ToVector3();
		vector.x /= 360f;
		vector.y /= 100f;
		vector.z /= 100f;
		return Color.HSVToRGB(vector.x, vector.y, vector.z);
	}
}
