using UnityEngine;

/// <summary>
/// Marks a block list as the beta list, whose level files store stage ids as they are.
/// </summary>
public class IsBetaBlockList : MonoBehaviour
{
}
