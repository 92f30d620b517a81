using System;

/// <summary>
/// One road paint: the folder and name parts its material paths are built from.
/// </summary>
[Serializable]
public class RoadData
{
    [Serializable]
    public class RoadType
    {
        public string name;
        public string string1;
        public string string2;
    }

    public RoadType type = new RoadType();
}
