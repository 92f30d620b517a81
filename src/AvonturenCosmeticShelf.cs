using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shelf of cosmetic items on the adventure map.
/// </summary>
public class AvonturenCosmeticShelf : MonoBehaviour
{
    public List<CosmeticItemBase> cosmeticItems;
}
