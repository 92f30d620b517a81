using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// MD5 checksums of the local files the online code checked, by path (uppercase hex).
/// </summary>
public static class OtherLocalChecksums
{
	public static Dictionary<string, string> Checksums = new Dictionary<string, string>();

	public static void CheckFile(string path)
	{
		if (!File.Exists(path))
		{
			Checksums.Remove(path ?? "");
			return;
		}
		using (MD5 md5 = MD5.Create())
		using (FileStream stream = File.OpenRead(path))
			Checksums[path] = System.Convert.ToHexString(md5.ComputeHash(stream));
	}
}
