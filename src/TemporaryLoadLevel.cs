/*
 * Loads the level saved under the name "TemporaryLevel" through LoadLevel, passing an empty
 * folder, and keeps the returned blocks. The split and trim constants match SaveLoadPanel's.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Leguar.TotalJSON;

public class TemporaryLoadLevel : MonoBehaviour {

    public static readonly string SPLIT_RE = @",(?=(?:[^""]*""[^""]*"")*(?![^""]*""))";
    public static readonly string LINE_SPLIT_RE = @"\r\n|\n\r|\n|\r";
    public static readonly char[] TRIM_CHARS = { '\"' };

    public Button loadButton;

    public List<BlockProperties> allObjects;
    public BlockList globalBlockList;

    // Use this for initialization
    void Start () {

    }

    public void LoadLevel()
    {
        LoadLevel loadLevelScript = ScriptableObject.CreateInstance<LoadLevel>();

        bool correctLevel = true;

        allObjects = loadLevelScript.LoadingLevel("", "TemporaryLevel", correctLevel, globalBlockList, true, true, null, null);
    }
}
