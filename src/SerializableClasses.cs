using System.Collections.Generic;

/// <summary>
/// Builds the settings file's data from its entries.
/// </summary>
public static class SerializableClasses
{
    public static void initSimple(out SerializableData data, ref List<SerializableData> entries)
    {
        data = new SerializableData { stats = entries };
    }
}
