using UnityEngine;

/// <summary>
/// The developers' settings asset: the links the menus open, the news text and the key it is
/// remembered under. The loaded asset is Instance.
/// </summary>
[CreateAssetMenu(fileName = "DEV_CONSTANTS", menuName = "ScriptableObjects/DEV_CONSTANTS", order = 1)]
public class DEV_CONSTANTS : ScriptableObject
{
    public static DEV_CONSTANTS Instance;

    [Header("Links")]
    public string DiscordURL;
    public string GithubURL;
    public string PatreonURL;
    public string PatreonCynoroURL;
    public string SteamWorkshopURL;
    public string FAQ_URL;

    [Header("News")]
    public string News;
    public string PreviousNewsKey;

    /// <summary>
    /// When set, navigators no longer fall back to their default button when none is selected.
    /// </summary>
    [Header("Input")]
    public bool INPUT_FIX_NO_HACK;

    public SavedPrefs PlayerPrefs = new SavedPrefs();

    public void OnEnable()
    {
        Instance = this;
    }

    /// <summary>
    /// Writes a preference and puts it on disk at once.
    /// </summary>
    public class SavedPrefs
    {
        public void SetString(string key, string value)
        {
            UnityEngine.PlayerPrefs.SetString(key, value);
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
