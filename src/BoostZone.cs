using UnityEngine;

/// <summary>
/// The boost area of a play-mode physics block: how hard it pushes and whether it slows instead.
/// </summary>
public class BoostZone : MonoBehaviour
{
    public float strength;

    public int slow;
}
