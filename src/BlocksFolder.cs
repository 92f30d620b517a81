/*
 * A node of the block browser's folder tree: thumbnail data set in the inspector, then a parent
 * reference with its flag, and child blocks, subfolders, tree sets and materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlocksFolder : MonoBehaviour
{
    [Header("Thumbnail Stuff")]
    public string folderID;
    public bool useLocalizedFolderName;
    public string localizedName;
    public bool hasParent;
    public Sprite folderThumb;
    public ThumbnailIcon thumbnail_icon;

    [Header("Other")]
    public BlocksFolder parent;
    public List<BlockProperties> blocks;
    public List<BlocksFolder> folders;
    public List<LEV_TreeGunTreeHolder> trees;
    public List<MaterialHolder> materials;

    public int progressionCheck;
}
