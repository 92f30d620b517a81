/// <summary>
/// Which part of a text a filter looks at.
/// </summary>
public enum FilterSpace
{
	Everything
}
