using System;

/// <summary>
/// Marks a member that is hooked up by hand, from a scene or another script, rather than called in code.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public class ManualHookAttribute : Attribute
{
}
