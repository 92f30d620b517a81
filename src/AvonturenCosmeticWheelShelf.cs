using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shelf of wheels on the adventure map; each wheel brings its own items.
/// </summary>
public class AvonturenCosmeticWheelShelf : MonoBehaviour
{
    public List<WheelValues> wheels;
}
