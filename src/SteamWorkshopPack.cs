using UnityEngine;

/// <summary>
/// A pack of cosmetics that is unlocked as a whole.
/// </summary>
public class SteamWorkshopPack : ScriptableObject
{
    public CosmeticUnlocks CosmeticsInPack = new CosmeticUnlocks();
}
