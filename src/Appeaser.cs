using System.Globalization;
using UnityEngine;

/// <summary>
/// Turns race times into the text the results screens show.
/// </summary>
public static class Appeaser
{
	/// <summary>
	/// Minutes, seconds and thousandths, e.g. 75.456 gives "1:15.456"; a negative time (a delta) gets a minus sign.
	/// </summary>
	public static string ConvertToRaceTime(float time)
	{
		string sign = time < 0f ? "-" : "";
		int thousandths = Mathf.RoundToInt(Mathf.Abs(time) * 1000f);
		int minutes = thousandths / 60000;
		int seconds = thousandths / 1000 % 60;
		return sign + minutes + ":" + seconds.ToString("00", CultureInfo.InvariantCulture) + "." + (thousandths % 1000).ToString("000", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The whole part of the value padded with zeros to the given number of digits, e.g. (7.5, 2) gives "07".
	/// </summary>
	public static string GetPadZero(float value, int digits)
	{
		return Mathf.FloorToInt(value).ToString(CultureInfo.InvariantCulture).PadLeft(digits, '0');
	}
}
