/*
 * Only holds folder, manager and intro-script references; its Awake is empty, so it acts on
 * nothing itself.
 */
using UnityEngine;
using System.IO;
using FMODUnity;

public class OnStartupCopyZeepkistFolder : MonoBehaviour
{
    public DirectoryInfo zeepkistFolder;
    public DirectoryInfo targetFolder;
    public DirectoryInfo backupsFolder;
    public PlayerManager manager;

    public LoadIntroScene2 startGameScript;
    public string errorLevel;

    public void Awake()
    {
    }
}
