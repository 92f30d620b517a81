using System;

/// <summary>
/// The item whose thumbnail an unlock popup shows.
/// </summary>
[Serializable]
public class CosmeticThumbnailData
{
    public CosmeticItemBase cosmeticItem;
}
