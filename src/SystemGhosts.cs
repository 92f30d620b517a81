/// <summary>
/// The mod whose ghosts the current lobby level uses (null for none).
/// </summary>
public static class SystemGhosts
{
	public static string ModID;
}
