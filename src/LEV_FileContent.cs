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

    public LEV_SaveLoad parent;
    public bool folder;
    public FileInfo file;

    public Image image => thumbnail;

    /// <summary>
    /// Shows one folder or level file of the explorer; index is its place in the explorer's list,
    /// which the thumbnail loader uses. A click selects it in the explorer.
    /// </summary>
    public void Configure(DirectoryInfo newDirectory, FileInfo newFile, int index)
    {
        directory = newDirectory;
        file = newFile;
        fileName = folder ? newDirectory.FullName : newFile.FullName;
        fileNameText.text = folder ? newDirectory.Name : Path.GetFileNameWithoutExtension(newFile.Name);
        button.onClick.AddListener(() => parent.SelectThisFile(fileName, folder ? new FileInfo(newDirectory.FullName) : newFile));
        parent.StartCoroutine(parent.LoadImageAsync(index));
    }
}
