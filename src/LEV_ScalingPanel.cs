/*
 * Turns the six scale buttons on or off by whether each step still fits every selected block, and
 * applies a step to the selection. Update reruns the check only when the selection count or global
 * scaling mode changes. CalculateWhatScalingIsAllowed tries each block's local scale against each
 * button's step through VectorAddition, which caps upward results at 100 and takes downward
 * results at or below zero to 0. ScaleSelected leaves the scaling to BlockProperties.ModifyScale,
 * then raises exact zero components and rounds positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class LEV_ScalingPanel : MonoBehaviour
{
    public LEV_LevelEditorCentral central;
    public LEV_CustomButton plus1, plus10, plus100, min1, min10, min100;
    /// <summary>
    /// previousCount and previousGmode start at 0 and false, so with an empty selection and global
    /// scaling off, nothing is recalculated until one of them first changes.
    /// </summary>
    public int previousCount;
    public bool previousGmode;
    public Vector3 previousLocalScale;

    public void Awake()
    {
        central.toAddToBeRemovedOnPlayTest.Add(gameObject);
    }
    // Update is called once per frame
    public void Update()
    {
        if (previousCount != DataContainer.selectedBlocks.Count ||
            previousGmode != DataContainer.globalScalingMode)
        {
            previousCount = DataContainer.selectedBlocks.Count;
            previousGmode = DataContainer.globalScalingMode;
            CalculateWhatScalingIsAllowed();
        }
    }

    /// <summary>
    /// Global rotation mode combined with any Spawn in the selection.
    /// </summary>
    private bool HasSpawnWithGmode()
    {
        bool atLeast1Spawn = false;
        for(int i = 0; i < DataContainer.selectedBlocks.Count; i++)
        {
            if(DataContainer.selectedBlocks[i].isStart)
            {
                atLeast1Spawn = true;
            }
        }
        return atLeast1Spawn && DataContainer.globalRotationMode;
    }

    public void CalculateWhatScalingIsAllowed()
    {
        // Every flag starts true and can only be set false, so a button ends on only if every
        // selected block passes its test. An empty selection leaves all six on, as the loop never
        // runs.
        bool was1Ok, was10Ok, was100Ok, wasm1Ok, wasm10Ok, wasm100Ok;
        was1Ok = was10Ok = was100Ok = wasm1Ok = wasm10Ok = wasm100Ok = true;

        bool hasSpawnWithGmode = HasSpawnWithGmode();
        bool scalingGmodeOn = DataContainer.globalScalingMode;

        {
            for (int i = 0; i < DataContainer.selectedBlocks.Count; i++)
            {
                // In global scaling the steps tried are 1000000, 10000000 and 100000000 upward and
                // 1, 10 and 100 downward. An upward sum is capped at 100 (40 plus 1000000 gives
                // 100), so an up button fails only when a component comes out exactly 0.
                if (scalingGmodeOn)
                {
                    Vector3 scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 10000000);
                    if (IsAnyVectorZero(scalingSum) == true)
                    {
                        was10Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 1000000);
                    if (IsAnyVectorZero(scalingSum) == true)
                    {
                        was1Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 100000000);
                    if (IsAnyVectorZero(scalingSum) == true)
                    {
                        was100Ok = false;
                    }

                    // A downward step fails when a component is at or below the step's size: a
                    // component of 10 with step -10 becomes 0, so min10 turns off, while 12 gives
                    // 2 and passes.
                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -1);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0)
                    {
                        wasm1Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -10);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0)
                    {
                        wasm10Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -100);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0)
                    {
                        wasm100Ok = false;
                    }
                }
                else if
                (hasSpawnWithGmode)
                {
                    // With global rotation on and a Spawn anywhere in the selection, the Spawn
                    // block fails every test, so all six buttons go off for the whole selection.
                    Vector3 scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 10000000);
                    if (IsAnyVectorZero(scalingSum) == true 
                        || DataContainer.selectedBlocks[i].isStart)
                    {
                        was10Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 1000000);
                    if (IsAnyVectorZero(scalingSum) == true
    || DataContainer.selectedBlocks[i].isStart)
                    {
                        was1Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 100000000);
                    if (IsAnyVectorZero(scalingSum) == true
    || DataContainer.selectedBlocks[i].isStart)
                    {
                        was100Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -1);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0
    || DataContainer.selectedBlocks[i].isStart)
                    {
                        wasm1Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -10);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0
    || DataContainer.selectedBlocks[i].isStart)
                    {
                        wasm10Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -100);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0
    || DataContainer.selectedBlocks[i].isStart)
                    {
                        wasm100Ok = false;
                    }
                }
                else
                {
                    // Outside both modes the steps are 0.1, 1 and 10 each way: plus1 tests 0.1,
                    // plus10 tests 1 and plus100 tests 10. A component of 0.05 minus 0.1 becomes
                    // 0, so min1 turns off.
                    Vector3 scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 1);
                    if (IsAnyVectorZero(scalingSum) == true)
                    {
                        was10Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 0.1f);
                    if (IsAnyVectorZero(scalingSum) == true)
                    {
                        was1Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, 10);
                    if (IsAnyVectorZero(scalingSum) == true)
                    {
                        was100Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -0.1f);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0)
                    {
                        wasm1Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -1);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0)
                    {
                        wasm10Ok = false;
                    }

                    scalingSum = VectorAddition(DataContainer.selectedBlocks[i].transform.localScale, -10);
                    if (scalingSum.x <= 0 || scalingSum.y <= 0 || scalingSum.z <= 0)
                    {
                        wasm100Ok = false;
                    }
                }


                // Play mode turns all six off whenever at least one block is selected.
                if (central.playModeOn)
                {
                    was10Ok = false;
                    was1Ok = false;
                    was100Ok = false;

                    wasm1Ok = false;
                    wasm10Ok = false;
                    wasm100Ok = false;
                }


            }
        }

        plus1.TurnOn(was1Ok);
        plus10.TurnOn(was10Ok);
        plus100.TurnOn(was100Ok);
        min1.TurnOn(wasm1Ok);
        min10.TurnOn(wasm10Ok);
        min100.TurnOn(wasm100Ok);
    }

    /// <summary>
    /// Works on a copy of the struct, first put through RoundTo(2), and handles each component
    /// alone. A negative step takes a component at or below its size to 0 and otherwise subtracts,
    /// so (10, 30, 4) with -10 gives (0, 20, 0). A positive step that would pass 100 gives 100, so
    /// 98 plus 10 gives 100 while 60 plus 10 gives 70.
    /// </summary>
    public Vector3 VectorAddition(Vector3 vector, float addition)
    {
        vector = vector.RoundTo(2);

        if (addition < 0)
        {
            //min
            //if below minimum
            if (vector.x <= 0 + Mathf.Abs(addition))
            {
                vector.x = 0;
            }
            else
            {
                vector.x += addition;
            }

            //if below minimum
            if (vector.y <= 0 + Mathf.Abs(addition))
            {
                vector.y = 0;
            }
            else
            {
                vector.y += addition;
            }

            //if below minimum
            if (vector.z <= 0 + Mathf.Abs(addition))
            {
                vector.z = 0;
            }
            else
            {
                vector.z += addition;
            }
        }
        else
        {
            //max

            //if above 100 after addition
            if (vector.x + addition > 100)
            {
                vector.x = 100;
            }
            //if above 99. if its 99, it checks if addition is going to make it equal or above 100
            else if (vector.x > 100 - Mathf.Abs(addition))
            {
                //cap at 100
                vector.x = 100 + 0.00001f;
            }
            else
            {
                vector.x = (vector.x + addition);
            }
            
            //if above 100 after addition
            if (vector.y + addition > 100)
            {
                vector.y = 100;
            }
            //if above 99. if its 99, it checks if addition is going to make it equal or above 100
            else if (vector.y > 100 - Mathf.Abs(addition))
            {
                //cap at 100
                vector.y = 100 + 0.00001f;
            }
            else
            {
                vector.y = (vector.y + addition);
            }
            
            //if above 100 after addition
            if (vector.z +addition > 100)
            {
                vector.z = 100;
            }
            //if above 99. if its 99, it checks if addition is going to make it equal or above 100
            else if (vector.z > 100 - Mathf.Abs(addition))
            {
                //cap at 100
                vector.z = 100 + 0.00001f;
            }
            else
            {
                vector.z = (vector.z + addition);
            }
        }

        return vector;
    }

    /// <summary>
    /// Only exact zeros change, each to 0.01: (0, 2, 0) becomes (0.01, 2, 0.01), and negative
    /// components stay as they are.
    /// </summary>
    public Vector3 FixZeroScale(Vector3 vector)
    {
        if (vector.x == 0)
        {
            vector.x = 0.01f;
        }
        if (vector.y == 0)
        {
            vector.y = 0.01f;
        }
        if (vector.z == 0)
        {
            vector.z = 0.01f;
        }
        return vector;
    }


    /// <summary>
    /// The comparison is exact, so 0.001 counts as nonzero.
    /// </summary>
    public bool IsAnyVectorZero(Vector3 vector)
    {
        return vector.x == 0 || vector.y == 0 || vector.z == 0;
    }

    /// <summary>
    /// Play mode stops this at once with a warning. Each block not skipped is scaled by
    /// ModifyScale, then has exact zero components raised to 0.01 and its position put through
    /// RoundTo(0.5f).
    /// </summary>
    public void ScaleSelected(float howMuchPercentage)
    {
        if(central.playModeOn)
        {
            Debug.LogWarning("don't do it while playing");
            return;
        }
        bool hasSpawnWithGmode = HasSpawnWithGmode();
        for (int i = DataContainer.selectedBlocks.Count - 1; i >= 0; i--)
        {
            // With global rotation on and a Spawn selected, outside global scaling nothing scales,
            // and inside it only Spawn blocks are skipped.
            if ((
                hasSpawnWithGmode 
                    && DataContainer.selectedBlocks[i].isStart
                    && DataContainer.globalScalingMode)
                    || (hasSpawnWithGmode
                    && DataContainer.globalScalingMode == false))
            {
                //If gmode is on and even 1 spawn is within the selection, it won't allow scaling.
            }
            else
            {


                BlockProperties p = DataContainer.selectedBlocks[i];
                p.ModifyScale(howMuchPercentage);




                if (DataContainer.globalScalingMode)
                {
                    p.transform.localScale = FixZeroScale(p.transform.localScale);
                    p.transform.position = (Vector3)p.transform.position.RoundTo(0.5f);
                }
                else
                {
                    // Outside global scaling, the result of ModifyScale is rounded to 4 places.
                    p.transform.localScale = p.transform.localScale.RoundTo(4);
                    p.transform.localScale = FixZeroScale(p.transform.localScale);
                    p.transform.position = (Vector3)p.transform.position.RoundTo(0.5f);
                }
            }



        }
    }
}
