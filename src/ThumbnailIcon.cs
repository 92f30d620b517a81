/*
 * A serializable description of a browser thumbnail icon: one icon type plus groups of bool flags
 * under Folders, Blocks, Paint and Trees headers. Block_Basic builds a fresh instance each time it
 * is read, with the block type and every flag false, so changing it never affects other callers.
 */
using System;
using UnityEngine;

[Serializable]
public class ThumbnailIcon
{
    /// <summary>
    /// Defaults to none, the enum's 0, on any icon that is not given a type.
    /// </summary>
    public ThumbnailIconType iconType;

    /// <summary>
    /// A new icon of the plain block type, with no flags set.
    /// </summary>
    public static ThumbnailIcon Block_Basic => new ThumbnailIcon { iconType = ThumbnailIconType.block };
    public enum ThumbnailIconType
    {
        none,
        block,
        paint,
        trees,
        folder
    }

    [Header("Folders")]
    public bool folder_offGrid;
    public bool folder_physics;
    public bool folder_logic;
    public bool folder_lampRainbow;
    public bool folder_ice;
    public bool folder_soap;
    public bool folder_particles;

    [Header("Blocks")]
    public bool blocks_random;
    public bool blocks_checkpoint;
    public bool blocks_start;
    public bool blocks_finish;
    public bool blocks_feather;
    public bool blocks_noCollision;

    public bool blocks_changer_pov1;
    public bool blocks_changer_pov3;

    public bool blocks_changer_reset;
    public bool blocks_changer_soap;
    public bool blocks_changer_offroad;
    public bool blocks_changer_parachute;
    public bool blocks_changer_invertsteer;
    public bool blocks_changer_invertbrake;

    public bool blocks_logic;
    public bool blocks_killer;
    public bool blocks_particles;
    public bool blocks_lampSodium;
    public bool blocks_lampWhite;
    public bool blocks_lampNeonBlue;
    public bool blocks_lampNeonGreen;
    public bool blocks_lampRed;
    public bool blocks_lampRainbow;
    public bool blocks_lampBlue;
    public bool blocks_lampGreen;
    public bool blocks_lampPurple;
    public bool blocks_lampYellow;
    public bool blocks_musicNote;
    public bool blocks_trasher;

    [Header("Paint")]
    public bool paint_ice1;
    public bool paint_ice2;
    public bool paint_ice3;
    public bool paint_soap;

    [Header("Trees")]
    public bool trees_random;
}
