using System.Collections.Generic;

/// <summary>
/// A wheel as the garage menu and the adventure wheel shelves show it; cosmeticItems are the
/// items offered with it.
/// </summary>
public class WheelValues : Object_Wheel
{
    public List<CosmeticItemBase> cosmeticItems;
}
