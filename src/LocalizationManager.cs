using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Text.RegularExpressions;


public class LocalizationManager : MonoBehaviour
{


    /// <summary>
    /// Static readonly, so these can only be set during type initialization.
    /// A language file is lines of comma-separated fields, the original text then its translation,
    /// each field optionally in quotes (a quoted field may hold commas).
    /// </summary>
    public static readonly string SPLIT_RE = @",(?=(?:[^""]*""[^""]*"")*(?![^""]*""))";
    public static readonly string LINE_SPLIT_RE = @"\r\n|\n\r|\n|\r";
    public static readonly char[] TRIM_CHARS = { '\"' };

    public DirectoryInfo zeepkistFolder;
    public DirectoryInfo languageFolder;

    public List<Language> languages;


    /// <summary>
    /// Reads every language file (Languages/NAME.csv in the game's folder) into a Language named
    /// after the file.
    /// </summary>
    public void Start()
    {
        zeepkistFolder = new DirectoryInfo(Application.persistentDataPath);
        languageFolder = zeepkistFolder.CreateSubdirectory("Languages");
        languages = new List<Language>();

        foreach (FileInfo file in languageFolder.GetFiles("*.csv"))
        {
            Language language = new GameObject(file.Name).AddComponent<Language>();
            language.transform.SetParent(transform, false);
            language.language = Path.GetFileNameWithoutExtension(file.Name);
            language.path = file.FullName;

            foreach (string line in Regex.Split(File.ReadAllText(file.FullName), LINE_SPLIT_RE))
            {
                string[] values = Regex.Split(line, SPLIT_RE);
                if (values.Length > 1)
                {
                    language.dictionary[values[0].Trim(TRIM_CHARS)] = values[1].Trim(TRIM_CHARS);
                }
            }
            languages.Add(language);
        }
    }
}
