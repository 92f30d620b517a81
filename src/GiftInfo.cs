using System;
using System.Collections.Generic;

/// <summary>
/// IDs of the cosmetics gifted at once, one list per family.
/// </summary>
[Serializable]
public class GiftInfo
{
    public List<int> ZeepkistGifts = new List<int>();
    public List<int> HatGifts = new List<int>();
    public List<int> ColorGifts = new List<int>();
    public List<int> GlassesGifts = new List<int>();
    public List<int> WheelGifts = new List<int>();
    public List<int> ParaglidersGifts = new List<int>();
    public List<int> HornGifts = new List<int>();
}
