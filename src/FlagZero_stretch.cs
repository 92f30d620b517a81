using UnityEngine;

/// <summary>
/// The stretched flag between a marble's starting point and the ground; removed like FlagZero.
/// </summary>
public class FlagZero_stretch : MonoBehaviour
{
}
