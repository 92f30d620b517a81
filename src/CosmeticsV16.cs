using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZeepkistNetworking;

/// <summary>
/// Serializable set of one player's chosen cosmetics, with their IDs kept next to the resolved
/// objects.
/// </summary>
[Serializable]
public class CosmeticsV16
{
    [UnityEngine.SerializeField] public CosmeticIDs IDs;

    public Object_Soapbox zeepkist;
    public Object_Wheel frontwheels;
    public Object_Wheel rearwheels;
    public Object_Paraglider paraglider;
    public HatValues hat;
    /// <summary>
    /// Glasses use the same HatValues type as hats.
    /// </summary>
    public HatValues glasses;
    /// <summary>
    /// Separate colors for the body and each limb, so every part can differ.
    /// </summary>
    public CosmeticColor color_body, color_leftArm, color_rightArm, color_leftLeg, color_rightLeg;
    public Object_Horn horn;

    /// <summary>
    /// The soapbox's console parts; each may bring a special horn.
    /// </summary>
    public ConsolePrefab consolePrefab;

    /// <summary>
    /// The soapbox's drivetrain; its spring tells whether the default horn plays once.
    /// </summary>
    public Drivetrain drivetrain;

    [Serializable]
    public class CosmeticPart
    {
        public bool hasSpecialHorn;
        public FMOD_HornsIndex.HornType specialHornType;
        public bool SpecialEndlessHornIsOneShot;
    }

    [Serializable]
    public class ConsolePrefab
    {
        public CosmeticPart consoleTop;
        public CosmeticPart consoleBottom;
        public CosmeticPart cupholder;
    }

    [Serializable]
    public class Drivetrain
    {
        public List<Object_Horn> endlessHornCollection;
        public CosmeticPart spring;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticsV16 GetNonErrorObjectCosmetics()
    {
        return null;
    }

    /// <summary>
    /// Returns the item currently worn in the slot named by whereToApply.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticItemBase GetCurrentCosmeticByApply(ApplyCosmeticToEnum whereToApply)
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void IDsToCosmeticsWithSteamID(CosmeticIDs newIDs, ulong SteamID)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void IDsToCosmetics(CosmeticIDs newIDs)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticIDs GetIDs()
    {
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Object_Paraglider GetParaglider()
    {
        return null;
    }
}
