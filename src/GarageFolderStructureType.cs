/// <summary>
/// What a garage folder shows: subfolders of cosmetics, character parts to choose, or cosmetic
/// items to wear.
/// </summary>
public enum GarageFolderStructureType
{
    cosmetics,
    characterPartSelection,
    cosmeticSelection
}
