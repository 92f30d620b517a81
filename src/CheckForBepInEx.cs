/*
 * Reports whether a Mods folder exists one level above the game's data folder, and logs the path
 * it checks.
 */
using UnityEngine;
using System.IO;

public class CheckForBepInEx : MonoBehaviour
{
    public bool gameHasMods = false;
    public bool editorHasMods = false;

    public void Start()
    {
        
    }

    public bool DoesGameHaveMods()
    {
        //check if bepinex is in the folder
        Debug.Log(Application.dataPath + "/../Mods");
        return Directory.Exists(Application.dataPath + "/../Mods");
    }
}
