using System.Reflection;

/// <summary>
/// Sets members by name, also those without a public setter.
/// </summary>
public static class ReflectionHelpers
{
	public static void SetPropertyValue(object target, string name, object value)
	{
		target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}
}
