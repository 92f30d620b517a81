using System;
using System.Text;

/// <summary>
/// Wraps level metadata text for the level and index files: Base64 of the UTF-8 bytes, and back.
/// </summary>
public static class Encryption
{
	public static string Encrypt(string text)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
	}

	public static string Decrypt(string text)
	{
		return Encoding.UTF8.GetString(Convert.FromBase64String(text));
	}
}
