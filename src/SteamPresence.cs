/*
 * A static class with no members.
 */
using Steamworks.Data;
using UnityEngine;

public static class SteamPresence
{
}
