using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Helpers for reading the fields of level files.
/// </summary>
public static class GeneralFunctions
{
	/// <summary>
	/// The first number in a block name, for example 12 for "Stage12_Ramp"; 0 when it has none.
	/// </summary>
	public static int StageNumberFromName(string name)
	{
		Match match = Regex.Match(name, "[0-9]+");
		if (!match.Success)
		{
			return 0;
		}
		return int.Parse(match.Value, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Stage ids are whole numbers; a stored value like 12.0001 is rounded to 12.
	/// </summary>
	public static int CorrectIncomingStageFromLevelFile(float stage)
	{
		return Mathf.RoundToInt(stage);
	}

	/// <summary>
	/// The id of a row of a level file, for example "d00012" for row 12. Row 0 is the header, so
	/// "d00000" refers to no block.
	/// </summary>
	public static string ConvertToGUID(string levelUID, int row)
	{
		return "d" + row.ToString("00000", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A quoted CSV field as plain text: the outer quotes are removed and doubled quotes become one.
	/// </summary>
	public static string ReturnStringWithQuotesFixed(string field)
	{
		return field.Trim('"').Replace("\"\"", "\"");
	}
}
