using UnityEngine;

/// <summary>
/// Values that outlast a session, kept in PlayerPrefs; perma_secret is 0 until a secret is found.
/// </summary>
public static class Override
{
    public static int perma_secret
    {
        get => PlayerPrefs.GetInt("perma_secret", 0);
        set
        {
            PlayerPrefs.SetInt("perma_secret", value);
            PlayerPrefs.Save();
        }
    }
}
