using System.Collections.Generic;
using UnityEngine;

using System.IO;


public class LocalizationManager : MonoBehaviour
{


    /// <summary>
    /// Static readonly, so these can only be set during type initialization.
    /// </summary>
    public static readonly string SPLIT_RE;
    public static readonly string LINE_SPLIT_RE;
    public static readonly char[] TRIM_CHARS;

    public DirectoryInfo zeepkistFolder;
    public DirectoryInfo languageFolder;

    public List<Language> languages;


    public void Start()
    {

    }
}
