using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

/// <summary>
/// Tells the level file kinds apart and reads compiled levels. Kinds go by extension: a compiled
/// level (.zlc) is a Level as JSON, a JSON level is .json, a CSV level is .zeeplevel with an
/// optional metadata line first (one without commas), and a binary level is .zeepbin whose
/// metadata, when present, follows the 5-byte header "ZMETA".
/// </summary>
public static class LevelSerializer
{
	private static readonly byte[] MetadataHeader = Encoding.ASCII.GetBytes("ZMETA");

	public static bool IsCompiledLevel(string path)
	{
		return Path.GetExtension(path) == ".zlc";
	}

	public static bool IsJsonZeeplevel(string path)
	{
		return Path.GetExtension(path) == ".json";
	}

	public static bool IsCsvZeeplevel(string path)
	{
		return Path.GetExtension(path) == ".zeeplevel";
	}

	public static bool IsBinaryZeeplevel(string path)
	{
		return Path.GetExtension(path) == ".zeepbin";
	}

	/// <summary>
	/// The metadata line is the level's encrypted JSON, kept as Base64; a plain header has other characters.
	/// </summary>
	public static bool IsMetadataLine(string line)
	{
		return line.Trim().Length > 0 && System.Convert.TryFromBase64String(line.Trim(), new byte[line.Length], out _);
	}

	public static bool IsMetadataLine(byte[] bytes)
	{
		return bytes.Length > MetadataHeader.Length && bytes.Take(MetadataHeader.Length).SequenceEqual(MetadataHeader);
	}

	public static Level DeserializeLevel(string path)
	{
		return JsonConvert.DeserializeObject<Level>(File.ReadAllText(path));
	}

	public static Level DeserializeLevel(Stream stream)
	{
		using (StreamReader reader = new StreamReader(stream))
		{
			return JsonConvert.DeserializeObject<Level>(reader.ReadToEnd());
		}
	}
}
