using System.IO;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Sets up the game's user folders under the persistent data path on start.
/// </summary>
public class SplashScreenManager : MonoBehaviour
{
    /// <summary>
    /// The folders that the game writes into and expects to exist.
    /// </summary>
    public static readonly string[] userFolders = { "Levels", "Autosaves", "Backups", "UndoManager/Backups", "saves" };

    public Task SetupTheZeepkistFolder()
    {
        foreach (string folder in userFolders)
        {
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, folder));
        }
        return Task.CompletedTask;
    }
}
