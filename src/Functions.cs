using System.Security.Cryptography;
using System.Text;

/// <summary>
/// General helpers: a hex hash of text and an inclusive range check.
/// </summary>
public static class Functions
{
	/// <summary>
	/// The SHA-256 hash of the UTF-8 text, as lowercase hex.
	/// </summary>
	public static string GenerateHexEncodedHash(string text)
	{
		using (SHA256 sha = SHA256.Create())
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
			{
				hex.Append(b.ToString("x2"));
			}
			return hex.ToString();
		}
	}

	/// <summary>
	/// True when value lies from min to max, both included.
	/// </summary>
	public static bool Between(int value, int min, int max)
	{
		return value >= min && value <= max;
	}
}
