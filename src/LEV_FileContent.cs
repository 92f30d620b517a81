using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;

#pragma warning disable CS0162 // Unreachable code detected

public class LEV_FileContent : MonoBehaviour
{
    public LEV_LevelEditorCentral central;
    public LEV_CustomButton button;
    public Image thumbnail;
    public RawImage rawThumbnail;
    public TextMeshProUGUI fileNameText;

    /// <summary>
    /// Unity does not serialize DirectoryInfo, so this field is set from code at runtime and is
    /// null after load.
    /// </summary>
    public DirectoryInfo directory;
    public string fileName;

    public int fileType;
}
