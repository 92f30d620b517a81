using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Hands block meshes to the level's LODManager so they can be combined.
/// </summary>
public static class StaticMeshCombiner
{
    // ==============================
    // == A D J U S T   T H E S E ===
    // ==============================

    // meshes using these materials are exempt from merging
    public static HashSet<Material> forbiddenMaterials = new HashSet<UnityEngine.Material>()
    {
        MatList.crossbeamMetal,
        MatList.glass
    };

    // this stores the meshfilter and the block it belongs to.
    public static Dictionary<MeshFilter, BlockProperties> meshToBlockDictionary = new Dictionary<MeshFilter, BlockProperties>();

    // after this series of scripts runs, these blocks will have their first LOD level disabled
    public static HashSet<BlockProperties> disableTheseLODs = new HashSet<BlockProperties>();

    // We refuse to disable LOD levels for LODMeshes we already disabled because of combinining. otherwise
    // all those blocks would disappear when you stepped away from the level.
    public static HashSet<int> LODexemptionList = new HashSet<int>();

    // the LOD manager that receives the meshes to combine
    public static LODManager lodManager = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static LODManager GetLODManager()
    {
        return lodManager;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetMeshCombinerForNewLoad()
    {
        // Only the cached manager is cleared here. The dictionary and the sets above keep their
        // contents across loads.
        lodManager = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RegisterForbiddenMaterial(Material material)
    {
        forbiddenMaterials.Add(material);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CombineBlockMeshes(List<MeshFilter> meshes, Vector3 objectCenter)
    {
        // Only for testing in-editor
        if (Application.isEditor)
        {
            // The empty-list early return runs only in the editor. In a build, a null list fails
            // at meshes.Count below.
            if (meshes == null || meshes.Count == 0)
            {
                return;
            }
        }

        if (lodManager == null)
        {
            // The manager is looked up once per load and cached. Configure gets the size of the
            // first batch only, not of later batches.
            lodManager = UtilityGlobals.GetLevelEditorCentral().specialDirectory.GetComponentInChildren<LODManager>();
            lodManager.Configure("idk", meshes.Count);
        }

        lodManager.AddMeshesToQueue(meshes);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int[] AppendTwoArrays(int[] array1, int[] array2)
    {
        // The result holds one extra slot beyond both arrays. For {0,1,2} and {3,4} it is
        // {0,1,2,2,3,4}. An empty array1 fails at its last-element read.
        int[] result = new int[array1.Length + array2.Length + 1]; // Create a new array with combined length

        for (int i = 0; i < array1.Length; i++)
        {
            result[i] = array1[i];
        }

        // There are more unique vertices in this array than in array 1. We need to pad array1's triangle count.
        result[array1.Length] = array1[array1.Length - 1];

        for (int j = 0; j < array2.Length; j++)
        {
            // Add values from second array with an offset of array1.Length
            result[array1.Length + 1 + j] = array2[j];
        }

        return result;
    }
}
