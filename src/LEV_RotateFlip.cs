/*
 * Rotates the selected blocks and keeps the pivot and global-rotation buttons in step with the
 * selection and play mode. The pivot is the play controller's position in play mode; otherwise it
 * is the last selected block or the selection's average position, as pivotLastSelected says. With
 * global rotation on, each block orbits the pivot and its position goes through RoundTo(0.5f);
 * otherwise each block turns in place.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LEV_RotateFlip : MonoBehaviour
{
    public LEV_LevelEditorCentral central;

    public bool pivotLastSelected;

    public Image pivotButton;
    public Sprite lastSelectedSprite, averageSprite;
    public Sprite toggle_on, toggle_off;

    public TextMeshProUGUI globalRotationLabel;
    public Image globalRotationButton;
    public GameObject globalRotationButtonActualButton;

    public int prevCount;


    // Start is called before the first frame update
    public void Start()
    {
        // -1 differs from any count, so the first Update always sets the toggle's visibility.
        prevCount = -1;
    }

    public void ResetDefaultPivotLastSelected()
    {
        pivotLastSelected = DataContainer.AlwaysUseLastSelectedPivot;
        UpdateButtonGraphic();
    }

    public void SetActiveToggleRotation(bool setActive)
    {
        globalRotationButton.transform.parent.gameObject.SetActive(setActive);
    }


    public Vector3 GetSelectedPivot()
    {
        Vector3 a = Vector3.zero;
        if (central.playModeOn)
        {
            a = central.playController.position;
        }
        else
        {
            if (pivotLastSelected)
                a = central.selectionSet.lastSelectedBlock.transform.position;
            else
                a = central.selectionSet.averagePosition;
        }

        return a;
    }

    public void RotateBlocks(Vector3 upVector, float angle)
    {
        Vector3 pivot = GetSelectedPivot();

        RotateBlocks(upVector, angle, pivot);
    }

    public void RotateBlocks(Vector3 upVector, float angle, Vector3 pivot)
    {
        //rotate the selection
        for (int j = DataContainer.selectedBlocks.Count - 1; j >= 0; j--)
        {
            BlockProperties p = DataContainer.selectedBlocks[j];
            //rotate blocks around average pivot or around last placed block
            if (global::DataContainer.globalRotationMode)
            {
                p.transform.RotateAround(pivot, upVector, angle);
                p.transform.position = p.transform.position.RoundTo(0.5f);
            }
            else
            {
                // Multiplying on the left applies the turn about upVector in world space, after
                // the block's current rotation.
                p.transform.rotation = Quaternion.AngleAxis(angle, upVector) * p.transform.rotation;
            }
        }
    }

    public void UpdateButtonGraphic()
    {
        pivotButton.sprite = pivotLastSelected ? lastSelectedSprite : averageSprite;
    }

    public void SwapPivot()
    {
        pivotLastSelected = !pivotLastSelected;
        UpdateButtonGraphic();
    }

    public void ToggleGlobalRotation()
    {
        DataContainer.globalRotationMode = !DataContainer.globalRotationMode;
    }

    public void Update()
    {
        if (prevCount != DataContainer.selectedBlocks.Count)
        {
            prevCount = DataContainer.selectedBlocks.Count;
            // The toggle hides only when the first selected block is a start block; later blocks
            // in the selection are not checked.
            SetActiveToggleRotation((prevCount > 0 && DataContainer.selectedBlocks[0].isStart) == false);
        }

        globalRotationButtonActualButton.SetActive(central.playModeOn == false);
        globalRotationButton.sprite =
            global::DataContainer.globalRotationMode ? toggle_on : toggle_off;

        // At 60 frames a second the factor is about 0.13, so each frame the label covers 13% of
        // the remaining gap towards opaque white, or towards transparent in play mode.
        globalRotationLabel.color = Color.Lerp(globalRotationLabel.color,
            central.playModeOn == false
                ? Color.white
                : new Color(1, 1, 1, 0), Time.deltaTime * 8f);
    }
}
