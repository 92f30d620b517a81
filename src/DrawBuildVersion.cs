/*
 * Writes the game version and build hash onto either a 3D text or a UI text at Start, after Awake
 * has filled in a missing UI text from this object.
 */
using UnityEngine;
using TMPro;
using ZeepkistClient;

public class DrawBuildVersion : MonoBehaviour
{
    public VersionScriptableObject version;
    public PlayerManager manager;

    public TextMeshProUGUI text;
    public TextMeshPro text_3d;
    public bool buildVersionOnly;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        if (text == null)
        {
            text = GetComponent<TextMeshProUGUI>();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        version = ZeepkistNetwork.Version;
        if (manager == null)
        {
            manager = Camera.main.GetComponentInParent<PlayerManager>();
        }
        
        string buildVersionHash = VersionHash.GetBuildVersionHash();
        // When a 3D text is assigned, it is the only one written; the UI text is used only
        // otherwise, and then it must be non-null.
        if (text_3d != null)
        {
            // buildVersionOnly shows just the hash; otherwise two lines appear, "Version: <game
            // version>" and then "Build: <hash>".
            if (buildVersionOnly)
            {
                text_3d.text = buildVersionHash;
                return;
            }
            text_3d.text = "Version: " + VersionHash.GetGameVersionString() + 
                "\nBuild: " + buildVersionHash;
            return;
        }
        else
        {
            if (buildVersionOnly)
            {
                text.text = buildVersionHash;
                return;
            }
            text.text = "Version: " + VersionHash.GetGameVersionString() + "\nBuild: " + 
                buildVersionHash;
        }
    }
}
