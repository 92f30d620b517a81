using Steamworks;
using UnityEngine;

/// <summary>
/// Unity refuses a second SteamManager on the same GameObject because of this attribute.
/// </summary>
[DisallowMultipleComponent]
public class SteamManager : MonoBehaviour
{
	/// <summary>
	/// Static, so it outlives any single SteamManager instance and is shared by all of them.
	/// </summary>
	public static bool s_EverInitialized;

	public static SteamManager s_instance;

	public bool bInitialized;
}
