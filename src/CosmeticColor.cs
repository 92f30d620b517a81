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

    public string Name => itemName;

    /// <summary>
    /// An inactive clone that remembers this item as its original.
    /// </summary>
    public CosmeticColor Copy()
    {
        CosmeticColor copy = Instantiate(this);
        copy.item = this;
        copy.gameObject.SetActive(false);
        return copy;
    }

    /// <summary>
    /// Gives the character and its four limbs the skin material; shared sets the renderers' shared
    /// material instead of their own instance.
    /// </summary>
    public void ApplyColorToCar(SetupModelCar car, bool shared)
    {
        ApplyColorToCar(car.character, shared);
        ApplyColorToCar(car.leftArm, shared);
        ApplyColorToCar(car.rightArm, shared);
        ApplyColorToCar(car.leftLeg, shared);
        ApplyColorToCar(car.rightLeg, shared);
    }

    public void ApplyColorToCar(Renderer renderer, bool shared)
    {
        if (renderer == null)
        {
            return;
        }
        if (shared)
        {
            renderer.sharedMaterial = skinColor;
        }
        else
        {
            renderer.material = skinColor;
        }
    }
}
