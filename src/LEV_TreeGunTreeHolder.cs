using UnityEngine;
using System.Collections.Generic;

public class LEV_TreeGunTreeHolder : MonoBehaviour
{
    [Header("Thumbnail Stuff")]
    public string trees_ID;
    public string localizedName;
    public List<BlockProperties> trees;
    public Sprite thumb;
    public ThumbnailIcon thumbnail_icon;

    [Header("Other")]
    public bool countAsTreeForAchievement;
}
