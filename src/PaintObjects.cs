/*
 * Builds a grid of paint buttons, one per material in paints, and tracks the paint tool's mode.
 * State 0 means painting and state 1 means the color picker; the active mode's button is tinted.
 * Start fills the grid first and then tints the buttons. Each created button gets its index,
 * thumbnail, material and a reference back to this component.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Rewired;
using UnityEngine.EventSystems;
using Leguar.TotalJSON;

public class PaintObjects : MonoBehaviour {

    public MoveCamera cameraScript;
    public GameObject GUI;

    public Texture2D paintCursor;
    public Texture2D paintCursorHover1;
    public Texture2D paintCursorHover2;
    public Texture2D paintCursorHoverNO;
    public Texture2D paintCursorEyeDropper;
    public Texture2D paintCursorEyeDropper1;
    public Texture2D paintCursorEyeDropper2;
    public Texture2D paintCursorEyeDropperNO;

    public LayerMask hitThese;

    public RectTransform currentPaintIndicator;

    public List<Material> paints;
    public List<Sprite> paintThumbs;
    public List<Image> paintThumbImages;
    public List<RectTransform> allButtons;

    /// <summary>
    /// The chosen paint. SetToThisPaint sets it; it starts at 1.
    /// </summary>
    public int paintIndex = 1;

    public RectTransform contentBox;
    public RectTransform buttonPrefab;
    public RectTransform testRect;

    public int currentCursor = 0;
    public int previousCursor = 0;
    public int amountHorizontal;
    public bool isPopulated = false;

    public Vector2 previousResolution;

    public Button paintButton;
    public Button colorPickerButton;

    public Color regularButtonColor;
    public Color selectedButtonColor;

    public bool shitno;

    /// <summary>
    /// 0 selects the paint button and 1 the color picker. Any other value leaves both untinted.
    /// </summary>
    public int state = 0;

    void Start () {
        PopulateGUI();
        UpdateButtonAspects();
    }

    public void DeselectAllButtons()
    {
        paintButton.GetComponentInChildren<Image>().color = regularButtonColor;
        colorPickerButton.GetComponentInChildren<Image>().color = regularButtonColor;
    }

    public void PressPaintButton()
    {
        if (state != 0)
        {
            state = 0;
        }
        UpdateButtonAspects();
    }

    public void PressColorPickerButton()
    {
        if (state != 1)
        {
            state = 1;
        }
        UpdateButtonAspects();
    }

    public void UpdateButtonAspects()
    {
        // Both buttons are reset first so that only the current mode's button ends up tinted.
        DeselectAllButtons();
        switch (state)
        {
            case 0:
                paintButton.GetComponentInChildren<Image>().color = selectedButtonColor;
                break;
            case 1:
                colorPickerButton.GetComponentInChildren<Image>().color = selectedButtonColor;
                break;
        }
    }

    public void SetToThisPaint (int p)
    {
        paintIndex = p;
        UpdateButtonAspects();
    }

    public void PopulateGUI()
    {
        // The column count is how many button widths fit across the content box. For example, a
        // 400-wide box with 90-wide buttons gives 4.
        amountHorizontal = Mathf.FloorToInt((float)contentBox.rect.width / (float)buttonPrefab.rect.width);

        for (int i = 0; i < paints.Count; i++)
        {
            GameObject newButton = Instantiate(buttonPrefab.gameObject);
            newButton.transform.SetParent(contentBox);

            // Button i goes to column i % amountHorizontal and row floor(i / amountHorizontal),
            // with rows going down as negative y. With 4 columns, button 5 sits at (width,
            // -height).
            Vector2 pos = new Vector2(buttonPrefab.rect.width * (i % amountHorizontal), buttonPrefab.rect.height * -Mathf.FloorToInt((float)i / (float)amountHorizontal));
            newButton.GetComponent<RectTransform>().anchoredPosition = pos;

            // SetParent keeps world scale by default, so the local scale is set back to 1 after
            // reparenting.
            newButton.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            PaintButtonProperties bP = newButton.GetComponent<PaintButtonProperties>();
            bP.index = i;
            // paintThumbs is indexed in parallel with paints, so it needs at least as many
            // entries.
            bP.paintThumbImage = paintThumbs[i];
            bP.paintMat = paints[i];
            bP.ourScript = this;

            paintThumbImages.Add(newButton.GetComponent<PaintButtonProperties>().buttonImg);

            bP.ChangeImage();
        }

        isPopulated = true;
    }

}
