using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Editor button that shows a thumbnail image, plus separate overlay icons for blocks and folders.
/// </summary>
public class ThumbnailButton : MonoBehaviour
{
    [Header("Assign These")]
    public LEV_CustomButton button;
    public Image thumbnailImage;
    public Image extraIcon;
    public Image extraIconFolder;

    /// <summary>
    /// Each sprite is assigned in the Inspector, and any left unassigned stays null.
    /// </summary>
    [Header("Icon Sprites - Folders")]
    public Sprite icon_folder_offGrid;
    public Sprite icon_folder_physics;
    public Sprite icon_folder_ice1_big;

    /// <summary>
    /// Block sprites include one per changer type and one per lamp colour, so adding a type means
    /// adding a sprite here.
    /// </summary>
    [Header("Icon Sprites - Blocks")]
    public Sprite icon_block_random;
    public Sprite icon_blocks_checkpoint;
    public Sprite icon_blocks_start;
    public Sprite icon_blocks_finish;
    public Sprite icon_blocks_noCollision;
    public Sprite icon_blocks_feather;
    public Sprite icon_blocks_changer_pov1;
    public Sprite icon_blocks_changer_pov3;
    public Sprite icon_blocks_changer_reset;
    public Sprite icon_blocks_changer_soap;
    public Sprite icon_blocks_changer_offroad;
    public Sprite icon_blocks_changer_parachute;
    public Sprite icon_blocks_changer_invertsteer;
    public Sprite icon_blocks_changer_invertbrake;
    public Sprite icon_blocks_logic;
    public Sprite icon_blocks_killer;
    public Sprite icon_blocks_particles;
    public Sprite icon_blocks_lampSodium;
    public Sprite icon_blocks_lampWhite;
    public Sprite icon_blocks_lampNeonBlue;
    public Sprite icon_blocks_lampNeonGreen;
    public Sprite icon_blocks_lampRed;
    public Sprite icon_blocks_lampRainbow;
    public Sprite icon_blocks_lampBlue;
    public Sprite icon_blocks_lampGreen;
    public Sprite icon_blocks_lampPurple;
    public Sprite icon_blocks_lampYellow;
    public Sprite icon_blocks_musicNote;
    public Sprite icon_blocks_trasher;

    [Header("Icon Sprites - Paint")]
    public Sprite icon_paint_ice1;
    public Sprite icon_paint_ice2;
    public Sprite icon_paint_ice3;
    public Sprite icon_paint_soap;

    [Header("Icon Sprites - Trees")]
    public Sprite icon_trees_random;


    /// <summary>
    /// Picks the sprites to show from the ThumbnailIcon value passed in.
    /// </summary>
    public void ApplyIcon(ThumbnailIcon theIcon)
    {
    }
}
