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

    /// <summary>
    /// A copy in which each error cosmetic is replaced by the item set to stand in for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticsV16 GetNonErrorObjectCosmetics()
    {
        CosmeticsV16 cosmetics = (CosmeticsV16)MemberwiseClone();
        cosmetics.zeepkist = NonError(zeepkist);
        cosmetics.frontwheels = NonError(frontwheels);
        cosmetics.rearwheels = NonError(rearwheels);
        cosmetics.paraglider = NonError(paraglider);
        cosmetics.hat = NonError(hat);
        cosmetics.glasses = NonError(glasses);
        cosmetics.color_body = NonError(color_body);
        cosmetics.color_leftArm = NonError(color_leftArm);
        cosmetics.color_rightArm = NonError(color_rightArm);
        cosmetics.color_leftLeg = NonError(color_leftLeg);
        cosmetics.color_rightLeg = NonError(color_rightLeg);
        cosmetics.horn = NonError(horn);
        return cosmetics;
    }

    private static T NonError<T>(T item) where T : CosmeticItemBase
    {
        return (item != null && item.isErrorCosmetic) ? item.replaceErrorWithThis as T : item;
    }

    /// <summary>
    /// Returns the item currently worn in the slot named by whereToApply.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticItemBase GetCurrentCosmeticByApply(ApplyCosmeticToEnum whereToApply)
    {
        switch (whereToApply)
        {
        case ApplyCosmeticToEnum.Zeepkist:
            return zeepkist;
        case ApplyCosmeticToEnum.FrontWheels:
            return frontwheels;
        case ApplyCosmeticToEnum.RearWheels:
            return rearwheels;
        case ApplyCosmeticToEnum.Paraglider:
            return paraglider;
        case ApplyCosmeticToEnum.Hat:
            return hat;
        case ApplyCosmeticToEnum.Glasses:
            return glasses;
        case ApplyCosmeticToEnum.ColorBody:
            return color_body;
        case ApplyCosmeticToEnum.ColorLeftArm:
            return color_leftArm;
        case ApplyCosmeticToEnum.ColorRightArm:
            return color_rightArm;
        case ApplyCosmeticToEnum.ColorLeftLeg:
            return color_leftLeg;
        case ApplyCosmeticToEnum.ColorRightLeg:
            return color_rightLeg;
        default:
            return horn;
        }
    }

    /// <summary>
    /// Wears the item in the slot named by whereToApply; null empties the slot.
    /// </summary>
    public void SetCosmeticByApply(ApplyCosmeticToEnum whereToApply, CosmeticItemBase item)
    {
        switch (whereToApply)
        {
        case ApplyCosmeticToEnum.Zeepkist:
            zeepkist = item as Object_Soapbox;
            break;
        case ApplyCosmeticToEnum.FrontWheels:
            frontwheels = item as Object_Wheel;
            break;
        case ApplyCosmeticToEnum.RearWheels:
            rearwheels = item as Object_Wheel;
            break;
        case ApplyCosmeticToEnum.Paraglider:
            paraglider = item as Object_Paraglider;
            break;
        case ApplyCosmeticToEnum.Hat:
            hat = item as HatValues;
            break;
        case ApplyCosmeticToEnum.Glasses:
            glasses = item as HatValues;
            break;
        case ApplyCosmeticToEnum.ColorBody:
            color_body = item as CosmeticColor;
            break;
        case ApplyCosmeticToEnum.ColorLeftArm:
            color_leftArm = item as CosmeticColor;
            break;
        case ApplyCosmeticToEnum.ColorRightArm:
            color_rightArm = item as CosmeticColor;
            break;
        case ApplyCosmeticToEnum.ColorLeftLeg:
            color_leftLeg = item as CosmeticColor;
            break;
        case ApplyCosmeticToEnum.ColorRightLeg:
            color_rightLeg = item as CosmeticColor;
            break;
        case ApplyCosmeticToEnum.Horn:
            horn = item as Object_Horn;
            break;
        }
    }

    /// <summary>
    /// Finds the items of the IDs in the wardrobe, as worn by the player with that Steam ID. An ID
    /// the wardrobe doesn't hold, or an item of another player's own shelf, becomes the wardrobe's
    /// error item of its family; hat and glasses ID 0 is none, and the wheel and body paint IDs are
    /// worn front and back, and on the body and every limb.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void IDsToCosmeticsWithSteamID(CosmeticIDs newIDs, ulong SteamID)
    {
        CosmeticWardrobe wardrobe = CosmeticWardrobe.jw;
        IDs = newIDs;
        zeepkist = (Find(CosmeticItemType.Zeepkist, newIDs.Zeepkist, SteamID) ?? wardrobe.errorZeepkist) as Object_Soapbox;
        frontwheels = rearwheels = Find(CosmeticItemType.Wheel, newIDs.Wheel, SteamID) as Object_Wheel;
        paraglider = Find(CosmeticItemType.Paraglider, newIDs.Paraglider, SteamID) as Object_Paraglider;
        hat = (newIDs.Hat == 0) ? null : (Find(CosmeticItemType.Hat, newIDs.Hat, SteamID) ?? wardrobe.errorHat) as HatValues;
        glasses = (newIDs.Glasses == 0) ? null : (Find(CosmeticItemType.Glasses, newIDs.Glasses, SteamID) ?? wardrobe.errorHat) as HatValues;
        color_body = color_leftArm = color_rightArm = color_leftLeg = color_rightLeg =
            (Find(CosmeticItemType.BodyPaint, newIDs.BodyPaint, SteamID) ?? wardrobe.errorColor) as CosmeticColor;
        horn = (Find(CosmeticItemType.Horn, newIDs.Horn, SteamID) ?? wardrobe.errorHorn) as Object_Horn;
    }

    private static CosmeticItemBase Find(CosmeticItemType type, int id, ulong SteamID)
    {
        if (!CosmeticWardrobe.jw.GetDictionary(type).TryGetValue(id, out CosmeticItemBase item))
        {
            return null;
        }
        if (item.parentShelf != null && item.parentShelf.isPlayerSpecific && !item.parentShelf.PlayerSpecificIDs.Contains(SteamID))
        {
            return null;
        }
        return item;
    }

    /// <summary>
    /// The items of the IDs as the signed-in player wears them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void IDsToCosmetics(CosmeticIDs newIDs)
    {
        IDsToCosmeticsWithSteamID(newIDs, SteamUserHandler.LoggedInUser().SteamId);
    }

    /// <summary>
    /// The IDs of the worn items, 0 for an empty slot; the front wheels and the body paint stand for
    /// their families.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CosmeticIDs GetIDs()
    {
        IDs = new CosmeticIDs
        {
            Zeepkist = ID(zeepkist),
            Hat = ID(hat),
            Glasses = ID(glasses),
            BodyPaint = ID(color_body),
            Wheel = ID(frontwheels),
            Paraglider = ID(paraglider),
            Horn = ID(horn)
        };
        return IDs;
    }

    private static int ID(CosmeticItemBase item)
    {
        return (item != null) ? item.Id : 0;
    }

    /// <summary>
    /// The worn glider, or the wardrobe's default one when none is worn.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Object_Paraglider GetParaglider()
    {
        return (paraglider != null) ? paraglider : CosmeticWardrobe.jw.defaultParaglider;
    }
}
