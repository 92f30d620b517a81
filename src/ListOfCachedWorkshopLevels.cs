using System;
using System.Collections.Generic;

[Serializable]
public class ListOfCachedWorkshopLevels
{
    public int amountOfItems; // Amount of items in workshop in general
    /// <summary>
    /// This count is stored apart from the lists, and nothing here keeps it equal to their Count.
    /// </summary>
    public int amountOfLevels;
    public string workshopFolderPath; // Path to the folder in which workshop children are
    public List<ExtendedItem> workshopItems; // List of subscribed workshop items to compare with
    public List<CachedWorkshopLevel> workshopLevels; // List of cached levels class
    public List<DirectoryOrLevel> levels; // Cached workshop levels as garage entries
}
