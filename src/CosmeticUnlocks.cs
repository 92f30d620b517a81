using System;
using System.Collections.Generic;

/// <summary>
/// Cosmetics handed out together, per family, by a level or a pack; a level can also unlock whole
/// packs.
/// </summary>
[Serializable]
public class CosmeticUnlocks
{
    public List<CosmeticItemBase> CosmeticZeepkist = new List<CosmeticItemBase>();
    public List<CosmeticItemBase> CosmeticHat = new List<CosmeticItemBase>();
    public List<CosmeticItemBase> CosmeticColor = new List<CosmeticItemBase>();
    public List<CosmeticItemBase> CosmeticGlasses = new List<CosmeticItemBase>();
    public List<CosmeticItemBase> CosmeticWheels = new List<CosmeticItemBase>();
    public List<CosmeticItemBase> CosmeticParagliders = new List<CosmeticItemBase>();
    public List<CosmeticItemBase> CosmeticHorn = new List<CosmeticItemBase>();
    public List<SteamWorkshopPack> PacksToUnlock = new List<SteamWorkshopPack>();
}
