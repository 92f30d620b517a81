using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One paint button in the paint list: which paint it stands for and the thumbnail it shows.
/// </summary>
public class PaintButtonProperties : MonoBehaviour
{
    public int index;
    public Sprite paintThumbImage;
    public Material paintMat;
    public PaintObjects ourScript;
    public Image buttonImg;

    public void ChangeImage()
    {
        buttonImg.sprite = paintThumbImage;
    }
}
