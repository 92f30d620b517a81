using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Saves and loads data objects as files; the file names the object's type, so Load gives back
/// the object as it was saved.
/// </summary>
public static class DataClass
{
	private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects };

	public static object Load(string path)
	{
		return JsonConvert.DeserializeObject(File.ReadAllText(path), settings);
	}
}
