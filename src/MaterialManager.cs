/*
 * Finds which MaterialHolder owns a material through a dictionary keyed by material instance ID,
 * and exposes the holder list, error holder and default physics material statically through
 * Instance. RepopulateDictionary rebuilds that dictionary from holderList, so it has to run after
 * the holders change before GetMaterialHolderFromMaterial can find their materials. Every static
 * accessor returns null while Instance is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class MaterialManager : MonoBehaviour
{
    public static MaterialManager Instance;

    /// <summary>
    /// Marble colours and patterns by the number a level file stores; no names are known yet, so
    /// every number reads as no name.
    /// </summary>
    public enum MarbleColor
    {
    }

    public enum MarblePattern
    {
    }

    public List<MaterialHolder> holderList = new List<MaterialHolder>();

    public Dictionary<int, MaterialHolder> materialToHolderDict = new Dictionary<int, MaterialHolder>();
    public MaterialHolder errorMaterialHolder;
    public PhysicMaterial phsx_default;

    public static List<MaterialHolder> AllMaterials
    {
        get { return Instance != null ? Instance.holderList : null; }
    }

    public static MaterialHolder ErrorMaterial
    {
        get { return Instance != null ? Instance.errorMaterialHolder : null; }
    }

    public static PhysicMaterial DefaultPhysics
    {
        get { return Instance != null ? Instance.phsx_default : null; }
    }


    public void Awake()
    {

    }

    public void RepopulateDictionary()
    {
        Debug.Log("(Material Manager) Repopulating Material to Material Holder reference dictionary...");
        // Clearing first means materials from holders taken out of holderList no longer resolve.
        materialToHolderDict.Clear();

        foreach(MaterialHolder mh in holderList)
        {
            foreach(Material m in mh.allMaterials)
            {
                    // A material listed by two holders maps to the later one in holderList.
                    materialToHolderDict[m.GetInstanceID()] = mh;
            }
        }

        Debug.Log("(Material Manager) Done repopulating!");
    }


    public static bool DoesExist()
    {
        MaterialManager mm = MaterialManager.Instance;

        // Unity's bool conversion on an Object is also false for destroyed objects, so a destroyed
        // manager counts as missing.
        if (mm)
            if (mm.gameObject)
                return true;

        return false;
    }

    public static MaterialHolder GetMaterialHolderFromMaterial(Material theMaterial)
    {
        int instanceID = theMaterial.GetInstanceID();

        MaterialManager mm = MaterialManager.Instance;
        if (mm == null)
            return null;
        if(mm.materialToHolderDict.TryGetValue(instanceID, out MaterialHolder value))
            return value;


        return null;
    }

}
