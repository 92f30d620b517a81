/*
 * A serializable level-select entry: a text asset with a flag to use it, a path, display name,
 * author, thumbnails, and author, medal, best and personal-best times.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelectLevel
{
    public TextAsset avonturenLevel;
    public bool useAvonturenLevel;
    public string path;
    public string name;
    public string author;
    public Texture thumbnail;
    public Sprite thumbsprite;
    public float time_author;
    public float time_personalBest;
    public float time_gold;
    public float time_silver;
    public float time_bronze;
    public float time_best;
}
