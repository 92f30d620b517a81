/*
 * Drives a road block's section editor. A master value and one value per section decide which
 * toggles can be used, which are on, and which block pieces are shown. LoadProperties reads the
 * override array, fills unset slots from the preset fields, and pushes the result into the toggles
 * and pieces. Update then keeps each piece's active state equal to its toggle every frame. A
 * user's toggle change arrives through CheckIfImpossible, which passes it to ChangedAThing. That
 * method builds a six-value array for the block being placed or looked at, writes it into that
 * block's BlockProperties, re-applies the overrides and reloads the UI. The doingSomething flag is
 * raised around programmatic changes so CheckIfImpossible ignores them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BlockEdit_RoadABCD : BlockEdit
{
    #region Script Variables
    /// <summary>
    /// blockPieces and blockButtons are paired by index: button g shows and hides piece g. The two
    /// lists need the same order, and blockPieces needs at least as many entries as blockButtons.
    /// Button g reads override slot g+1, because slot 0 is the master switch.
    /// </summary>
    public List<GameObject> blockPieces;
    public List<Toggle> blockButtons;
    /// <summary>
    /// Every entry needs a SLOT_Toggle component, since LoadProperties and DisableAllOthers set its
    /// hold flag through it.
    /// </summary>
    public List<Toggle> allToggles;

    /// <summary>
    /// When false, switching a toggle off makes CheckIfImpossible call DisableAllOthers before the
    /// change is stored.
    /// </summary>
    public bool allowAllUntoggled = true;
    public bool allowOnlyOnyToggled = true;

    /// <summary>
    /// This block's override values, with the property set they were made from.
    /// </summary>
    [System.Serializable]
    public class RoadOverrideProperties : OverrideProperties
    {
        /// <summary>
        /// The property set these values came from. ChangedAThing compares it with the parent
        /// block's originalBlockProperties to decide whether the six values come from this object
        /// or from the target block.
        /// </summary>
        public OverrideProperties overrideProperty_0;
    }

    public RoadOverrideProperties overrideProperties = new RoadOverrideProperties();

    // Values used for unset (-1) override slots: the master switch and sections A to E.
    public float preSetValue_1 = 1f;
    public float preSetValue_2 = 1f;
    public float preSetValue_3 = 1f;
    public float preSetValue_4 = 1f;
    public float preSetValue_5 = 1f;
    public float preSetValue_6 = 1f;

    /// <summary>
    /// The parent block object. Its Block component supplies the editor central library and the
    /// originalBlockProperties used in ChangedAThing.
    /// </summary>
    public GameObject parentCube;

    /// <summary>
    /// True while this code sets toggles itself. CheckIfImpossible does nothing then, so
    /// programmatic isOn changes are not stored back as user edits.
    /// </summary>
    public bool doingSomething;
    #endregion

    /// <summary>
    /// The slot of property number index in the override values, kept inside the array.
    /// </summary>
    public int GetOverridePropertyIndex(OverrideProperties props, int index)
    {
        // Indexes past the end land on the last slot and negative ones on slot 0. For a six-value
        // array, index 7 reads slot 5 and index -2 reads slot 0.
        return Mathf.Clamp(index, 0, props.customValue_0.Length - 1);
    }

    public void Awake()
    {
    }

    /// <summary>
    /// Rounds to the nearest integer, and anything other than 0 counts as true: 0.4 gives false,
    /// 0.6 gives true, -1 gives true. Mathf.RoundToInt rounds halves to even, so 0.5 gives false
    /// and 1.5 gives true.
    /// </summary>
    public bool FloatBool(float fuckkkk)
    {
        int idk = Mathf.RoundToInt(fuckkkk);

        if (idk == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// The reverse of FloatBool, used when a toggle state is stored: true becomes 1 and false
    /// becomes 0.
    /// </summary>
    public int IntBool(bool fuckkkk)
    {
        if (fuckkkk)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public override void LoadProperties()
    {
        // Slot 0 is the master switch. If the array is null or holds -1 there, preSetValue_1 is
        // used instead. A false result disables, clears and hides every section below.
        bool doIt = FloatBool((overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 0)] != -1f) ?
                overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 0)] : preSetValue_1);

        doingSomething = true;

        // Sets the hold flag of every toggle's SLOT_Toggle before any isOn is changed. The loop
        // after the steps clears it again, once all toggles carry their loaded state.
        for (var j = 0; j < allToggles.Count; j++)
        {
            SLOT_Toggle val = allToggles[j].GetComponent<SLOT_Toggle>();

            if (val == null)
            {
                Debug.LogWarning("SLOT TOGGLE NOT FOUND");
            }

            val.holdUpDontInvokeAnything = true;
        }

        #region Step 1 - Assign Static Inherited Values
        // Each enabled button g takes slot g+1. An unset slot (-1) falls back to preSetValue_1 for
        // every section. Example: with customValue_0 = {1, 0, -1, 1, 1, 1}, button 0 is off and
        // piece 0 hidden, while button 1 uses preSetValue_1.
        for (int g = 0; g < blockButtons.Count; g++)
        {
            if (doIt == false)
            {
                blockButtons[g].interactable = false;
                blockButtons[g].isOn = false;
                blockPieces[g].SetActive(false);
            }
            else
            {
                blockButtons[g].interactable = true;
                blockButtons[g].isOn = FloatBool((overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, g + 1)] != -1f) ?
                overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, g + 1)] : preSetValue_1);
                // The piece's visibility is computed from the same slot value as the button, not
                // read back from isOn.
                blockPieces[g].SetActive(FloatBool((overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, g + 1)] != -1f) ?
                overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, g + 1)] : preSetValue_1));
            }
        }
        #endregion

        #region Step 2 - Assign Dynamic Inherited Values
        #endregion

        for (var j = 0; j < allToggles.Count; j++)
        {
            SLOT_Toggle val = allToggles[j].GetComponent<SLOT_Toggle>();

            if (val == null)
            {
                Debug.LogWarning("SLOT TOGGLE NOT FOUND");
            }

            val.holdUpDontInvokeAnything = false;
        }

        // doingSomething is cleared only after the hold flags are released. This way
        // CheckIfImpossible ignores every change made during the load.
        doingSomething = false;
    }

    public void Start()
    {

    }

    public void Update()
    {
        // Pieces follow their button's isOn every frame. A toggle click therefore shows at once,
        // and any direct SetActive on a piece is overwritten on the next frame.
        for (int g = 0; g < blockButtons.Count; g++)
        {
            blockPieces[g].SetActive((blockButtons[g].isOn == true) ? true : false);
        }
    }

    public void OnDestroy()
    {
        
    }

    /// <summary>
    /// Entry point for a toggle change. propertyIndex is used both as the index into allToggles in
    /// DisableAllOthers and as the override slot written in ChangedAThing.
    /// </summary>
    public void CheckIfImpossible(UnityEngine.UI.Toggle ourToggle, int propertyIndex, GameObject whichOne)
    {
        if (doingSomething == false)
        {
            if (ourToggle.isOn == false)
            {
                if (!allowAllUntoggled)
                {
                    DisableAllOthers(propertyIndex);
                }
            }
            ChangedAThing(ourToggle.isOn, propertyIndex);
        }
    }

    /// <summary>
    /// Sets toggle ji back on with its hold flag and doingSomething raised. With allowAllUntoggled
    /// false, the toggle that was switched off therefore comes back on, and the change this causes
    /// is not handled again by CheckIfImpossible.
    /// </summary>
    public void DisableAllOthers(int ji)
    {
        SLOT_Toggle val = allToggles[ji].GetComponent<SLOT_Toggle>();

        if (val == null)
        {
            Debug.LogWarning("SLOT TOGGLE NOT FOUND");
        }

        val.holdUpDontInvokeAnything = true;

        doingSomething = true;
        for (int i = 0; i < allToggles.Count; i++)
        {
            allToggles[ji].isOn = true;
        }
        doingSomething = false;

        val.holdUpDontInvokeAnything = false;
    }

    /// <summary>
    /// Chooses the target from the editor central. Placement mode 1 uses theOriginalDuplicatedCube,
    /// mode 2 uses lookingAt, and any other mode returns without changing anything.
    /// </summary>
    public void ChangedAThing(bool value, int propertyIndex)
    {
        LEV_LevelEditorCentral playerScript = parentCube.GetComponentInChildren<Block>().centralLibrary;

        GameObject thingToBeModified = playerScript.placementMode == 1 ? playerScript.theOriginalDuplicatedCube : (playerScript.placementMode == 2 ? playerScript.lookingAt : null);

        if (thingToBeModified == null)
        {
            return;
        }

        BlockProperties ourProps = thingToBeModified.GetComponentInChildren<BlockProperties>();

        Block objBlock = thingToBeModified.GetComponentInChildren<Block>();
        if (objBlock == null)
        {
            Debug.LogWarning("OBJ BLOCK NOT FOUND");
        }

        if (ourProps == null)
        {
            Debug.LogWarning("OUR PROPS NOT FOUND");
        }

        // Overrides are applied to the target once before its values are read, and again after the
        // new array is written.
        objBlock.autoOverridePropertyValues = true;
        objBlock.DoOverrideProperties();

        #region CreateOverrideProperty
        //Create array in class
        float[] dragDropOverrideProperty_0 = new float[6];

        // Same lookup as ourProps: the first BlockProperties on the target or its children.
        BlockProperties thisBlockProperties = thingToBeModified.GetComponentInChildren<BlockProperties>();

        //Get possible shortcut if original has it's value changed but this data was somehow passed
        if (overrideProperties.overrideProperty_0 == parentCube.GetComponent<Block>().originalBlockProperties)
        {
            //Assign original values to new override properties
            dragDropOverrideProperty_0[0] = (overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 0)] != -1f) ? overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 0)] : preSetValue_1;
            dragDropOverrideProperty_0[1] = (overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 1)] != -1f) ? overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 1)] : preSetValue_2;
            dragDropOverrideProperty_0[2] = (overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 2)] != -1f) ? overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 2)] : preSetValue_3;
            dragDropOverrideProperty_0[3] = (overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 3)] != -1f) ? overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 3)] : preSetValue_4;
            dragDropOverrideProperty_0[4] = (overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 4)] != -1f) ? overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 4)] : preSetValue_5;
            dragDropOverrideProperty_0[5] = (overrideProperties.customValue_0 != null && overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 5)] != -1f) ? overrideProperties.customValue_0[GetOverridePropertyIndex(overrideProperties, 5)] : preSetValue_6;
        }

        else
        {
            // In this branch the six values are copied from the target's current override array.
            // Each index is clamped to that array's length, so a shorter array repeats its last
            // value into the remaining slots.
            dragDropOverrideProperty_0[0] = thisBlockProperties.overrideProperty_0.customValue_0[GetOverridePropertyIndex(thisBlockProperties.overrideProperty_0, 0)];
            dragDropOverrideProperty_0[1] = thisBlockProperties.overrideProperty_0.customValue_0[GetOverridePropertyIndex(thisBlockProperties.overrideProperty_0, 1)];
            dragDropOverrideProperty_0[2] = thisBlockProperties.overrideProperty_0.customValue_0[GetOverridePropertyIndex(thisBlockProperties.overrideProperty_0, 2)];
            dragDropOverrideProperty_0[3] = thisBlockProperties.overrideProperty_0.customValue_0[GetOverridePropertyIndex(thisBlockProperties.overrideProperty_0, 3)];
            dragDropOverrideProperty_0[4] = thisBlockProperties.overrideProperty_0.customValue_0[GetOverridePropertyIndex(thisBlockProperties.overrideProperty_0, 4)];
            dragDropOverrideProperty_0[5] = thisBlockProperties.overrideProperty_0.customValue_0[GetOverridePropertyIndex(thisBlockProperties.overrideProperty_0, 5)];
        }
        #endregion

        // Only the changed slot differs from the copied values. For example, propertyIndex 2
        // switched off on {1,1,1,1,1,1} stores {1,1,0,1,1,1}.
        dragDropOverrideProperty_0[propertyIndex] = IntBool(value);
        // The target gets a newly built array rather than having its old one changed in place.
        ourProps.overrideProperty_0.customValue_0 = dragDropOverrideProperty_0;
        ourProps.overrideProperty_0.customScript_0 = true;

        Block objBlock2 = thingToBeModified.GetComponentInChildren<Block>();
        if (objBlock2 == null)
        {
            Debug.LogWarning("OBJ BLOCK NOT FOUND");
        }

        if (ourProps == null)
        {
            Debug.LogWarning("OUR PROPS NOT FOUND");
        }

        objBlock2.autoOverridePropertyValues = true;
        objBlock2.DoOverrideProperties();
        // Reloading refreshes the toggles and pieces. Because LoadProperties raises doingSomething
        // while it sets them, the toggles it changes do not call back into this method.
        LoadProperties();
    }

    /// <summary>
    /// Shows or hides one piece directly. For any i below blockButtons.Count, Update resets it to
    /// its button's state on the next frame.
    /// </summary>
    public void ChangeI(int i, bool value)
    {
        blockPieces[i].SetActive(value);
    }
}
