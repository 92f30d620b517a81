/*
 * Settings for filling a wheel: its name, a starting ID, and which material IDs need colors from
 * the listed materials.
 */
using UnityEngine;
using System.Collections.Generic;

public class Object_Wheel_Populator : MonoBehaviour
{
    public string wheelName;
    public int startAtID;
    public List<int> materialIDsThatNeedColor;
    public List<Material> theColorMaterials;
}
