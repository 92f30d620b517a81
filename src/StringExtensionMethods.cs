using System.Linq;
using System.Text;
using Newtonsoft.Json;

/// <summary>
/// Conversions between text, bytes and JSON objects, and file name cleaning.
/// </summary>
public static class StringExtensionMethods
{
	/// <summary>
	/// Reads a JSON string as T; any other object is first written as JSON, so a dictionary of
	/// key values fills the fields of the same names.
	/// </summary>
	public static T FromJSON<T>(this object source)
	{
		string json = source as string ?? JsonConvert.SerializeObject(source);
		return JsonConvert.DeserializeObject<T>(json);
	}

	public static string ToJSON(this object source)
	{
		return JsonConvert.SerializeObject(source);
	}

	public static float ToFloat(this string text)
	{
		return float.Parse(text);
	}

	public static byte[] ToByteArray(this string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	public static string ToStringUTF8(this byte[] bytes)
	{
		return Encoding.UTF8.GetString(bytes);
	}

	/// <summary>
	/// Drops control characters and the characters Windows forbids in names (&lt; &gt; " | ? *);
	/// folder separators and the drive colon stay, so the text may be a path.
	/// </summary>
	public static string CleanFromSanitizedFilename(this string text)
	{
		return new string(text.Where(c => !char.IsControl(c) && "<>\"|?*".IndexOf(c) < 0).ToArray());
	}
}
