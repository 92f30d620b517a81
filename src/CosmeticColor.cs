using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Cosmetic color item that supplies the skin material.
/// </summary>
public class CosmeticColor : CosmeticItemBase
{
    [Header("Skin Color")]
    public Material skinColor;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticColor()
    {
        
    }
}
