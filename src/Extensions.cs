using UnityEngine;

/// <summary>
/// Static holder for extension methods; empty here.
/// </summary>
public static class Extensions
{
}
