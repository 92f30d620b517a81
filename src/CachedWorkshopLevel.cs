/*
 * A serializable record of one cached workshop level's name, owner and location.
 */
using System;

[Serializable]
public class CachedWorkshopLevel
{
    public string name;
    public ulong authorID;
    public string path;
    public string UID;
    public ulong WID; // Workshop ID
}
