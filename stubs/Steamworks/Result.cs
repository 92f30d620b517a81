// Stand-in for Facepunch.Steamworks' Result (Steam's EResult): the values the stand-in answers.
namespace Steamworks
{
	public enum Result
	{
		None = 0,
		OK = 1,
		Fail = 2,
		FileNotFound = 9
	}
}
