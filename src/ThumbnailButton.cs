/*
 * Puts at most one small icon on a thumbnail. ApplyIcon reads what kind of thumbnail the
 * ThumbnailIcon describes, asks First for the sprite paired with its first set flag, and shows
 * that sprite on either the folder image or the extra image. The inspector fields supply the image
 * slots and one sprite per possible icon. Several folder flags borrow block or paint sprites
 * rather than having their own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThumbnailButton : MonoBehaviour
{
    [Header("Assign These")]
    public LEV_CustomButton button;
    public Image thumbnailImage;
    public Image extraIcon;
    public Image extraIconFolder;

    [Header("Icon Sprites - Folders")]
    public Sprite icon_folder_offGrid;
    public Sprite icon_folder_physics;
    public Sprite icon_folder_ice1_big;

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
    /// Picks the sprites to show from the ThumbnailIcon value passed in: a folder's icon on the folder
    /// image, a block's, paint's or tree's on the extra image, the first flag set deciding. An icon
    /// with no sprite leaves its image hidden.
    /// </summary>
    public void ApplyIcon(ThumbnailIcon theIcon)
    {
        // Both start null. Whichever image the chosen case leaves unset ends up hidden, and every
        // case fills at most one of the two.
        Sprite folder = null;
        Sprite extra = null;
        // An iconType outside these four cases keeps both sprites null, so both icon images are
        // hidden.
        switch (theIcon.iconType)
        {
        case ThumbnailIcon.ThumbnailIconType.folder:
            // Folder flags reuse the logic, rainbow lamp and particles block sprites and the soap
            // paint sprite; only offGrid, physics and ice have folder sprites of their own.
            folder = First(theIcon.folder_offGrid, icon_folder_offGrid, theIcon.folder_physics, icon_folder_physics,
                theIcon.folder_logic, icon_blocks_logic, theIcon.folder_lampRainbow, icon_blocks_lampRainbow,
                theIcon.folder_ice, icon_folder_ice1_big, theIcon.folder_soap, icon_paint_soap,
                theIcon.folder_particles, icon_blocks_particles);
            break;
        case ThumbnailIcon.ThumbnailIconType.block:
            // Priority follows this argument order, not the field order. For example, with
            // blocks_checkpoint and blocks_start both set, the checkpoint pair comes first and
            // wins. Feather is also checked before noCollision.
            extra = First(theIcon.blocks_random, icon_block_random, theIcon.blocks_checkpoint, icon_blocks_checkpoint,
                theIcon.blocks_start, icon_blocks_start, theIcon.blocks_finish, icon_blocks_finish,
                theIcon.blocks_feather, icon_blocks_feather, theIcon.blocks_noCollision, icon_blocks_noCollision,
                theIcon.blocks_changer_pov1, icon_blocks_changer_pov1, theIcon.blocks_changer_pov3, icon_blocks_changer_pov3,
                theIcon.blocks_changer_reset, icon_blocks_changer_reset, theIcon.blocks_changer_soap, icon_blocks_changer_soap,
                theIcon.blocks_changer_offroad, icon_blocks_changer_offroad, theIcon.blocks_changer_parachute, icon_blocks_changer_parachute,
                theIcon.blocks_changer_invertsteer, icon_blocks_changer_invertsteer, theIcon.blocks_changer_invertbrake, icon_blocks_changer_invertbrake,
                theIcon.blocks_logic, icon_blocks_logic, theIcon.blocks_killer, icon_blocks_killer,
                theIcon.blocks_particles, icon_blocks_particles, theIcon.blocks_lampSodium, icon_blocks_lampSodium,
                theIcon.blocks_lampWhite, icon_blocks_lampWhite, theIcon.blocks_lampNeonBlue, icon_blocks_lampNeonBlue,
                theIcon.blocks_lampNeonGreen, icon_blocks_lampNeonGreen, theIcon.blocks_lampRed, icon_blocks_lampRed,
                theIcon.blocks_lampRainbow, icon_blocks_lampRainbow, theIcon.blocks_lampBlue, icon_blocks_lampBlue,
                theIcon.blocks_lampGreen, icon_blocks_lampGreen, theIcon.blocks_lampPurple, icon_blocks_lampPurple,
                theIcon.blocks_lampYellow, icon_blocks_lampYellow, theIcon.blocks_musicNote, icon_blocks_musicNote,
                theIcon.blocks_trasher, icon_blocks_trasher);
            break;
        case ThumbnailIcon.ThumbnailIconType.paint:
            extra = First(theIcon.paint_ice1, icon_paint_ice1, theIcon.paint_ice2, icon_paint_ice2,
                theIcon.paint_ice3, icon_paint_ice3, theIcon.paint_soap, icon_paint_soap);
            break;
        case ThumbnailIcon.ThumbnailIconType.trees:
            // Trees have a single flag, so the result is either the random-trees sprite or null.
            extra = First(theIcon.trees_random, icon_trees_random);
            break;
        }
        // The folder and extra images are set on every call, so the previous thumbnail's icon
        // never lingers; a folder icon also hides the extra icon, and the reverse.
        extraIconFolder.sprite = folder;
        extraIconFolder.gameObject.SetActive(folder != null);
        extraIcon.sprite = extra;
        extraIcon.gameObject.SetActive(extra != null);
    }

    /// <summary>
    /// The sprite after the first flag that is set, given as flag and sprite pairs.
    /// </summary>
    private static Sprite First(params object[] flagsAndSprites)
    {
        // Even indexes hold flags and odd indexes hold their sprites, so the step is 2. With pairs
        // (false, A, true, B, true, C), i=0 fails, i=2 returns B, and C is never reached.
        for (int i = 0; i < flagsAndSprites.Length; i += 2)
        {
            // Each flag entry has to box a bool, because unboxing through this cast accepts no
            // other type.
            if ((bool)flagsAndSprites[i])
            {
                return (Sprite)flagsAndSprites[i + 1];
            }
        }
        // Reached when no flag is set, which hides the image.
        return null;
    }
}
