/*
 * Builds a display name with the same rule the collaborators panel uses: the override wins, else
 * the author plus "with" and the collaborators.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;
using System.Runtime.CompilerServices;

// Builds the displayed author name from the author, the collaborators and an optional override.
public static class LevelScriptableObjectHelper
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAuthorNameWithCollaborators(string author, string collab, string overrideName)
    {
        string authorToWrite = "";
        
        // Example: ("A", "B", "") gives "A with B", ("A", "", "") gives "A", and ("A", "B", "X")
        // gives "X".
        if(overrideName == "")
        {
            authorToWrite = author;
            if(collab != "")
            {
                authorToWrite += " with " + collab;
            }
        }
        else
        {
            authorToWrite = overrideName;
        }

        return authorToWrite;
    }
}
