/*
 * Sorts tree meshes into square chunks of chunkSize units on the XZ plane, using the world
 * position of each mesh's bounds centre. All callers share one static dictionary, and
 * ClearAllChunks empties it. GetChunkCenter maps a chunk key back to a world point.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Indexes tree meshes into square chunks on the XZ plane, keyed by chunk coordinate.
/// </summary>
public static class StaticChunkManager
{
    public static int chunkSize = 500; // Adjust based on performance needs

    public static Dictionary<Vector2Int, List<MeshFilter>> treeChunks = new Dictionary<Vector2Int, List<MeshFilter>>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ClearAllChunks()
    {
        treeChunks.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RegisterTreeChunk(MeshFilter mesh)
    {
        Vector2Int chunkKey = Vector3ToChunk(mesh.transform.TransformPoint(mesh.mesh.bounds.center));

        if (!treeChunks.ContainsKey(chunkKey))
            treeChunks[chunkKey] = new List<MeshFilter>();

        treeChunks[chunkKey].Add(mesh);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<Vector2Int> GetListOfTreeChunks()
    {
        // A copy of the keys is returned, so callers can change the dictionary while walking the
        // list.
        return new List<Vector2Int>(treeChunks.Keys);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<MeshFilter> GetTreeChunkMeshes(Vector2Int chunk)
    {
        if (treeChunks.ContainsKey(chunk))
        {
            return treeChunks[chunk];
        }
        // An unknown chunk gives null, not an empty list.
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector2Int Vector3ToChunk(Vector3 position)
    {
        // Floor keeps negatives in the right chunk: x -1 gives -1, and (750, y, 1200) gives (1,
        // 2).
        return new Vector2Int(Mathf.FloorToInt(position.x / chunkSize), Mathf.FloorToInt(position.z / chunkSize));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector3 GetChunkCenter(Vector2Int chunk)
    {
        // chunkSize / 2 is integer division: 500 gives 250, so chunk (1, 2) centres at (750, 0,
        // 1250).
        Vector3 newChunkCenter = new Vector3(
            (chunk.x * chunkSize) + (chunkSize / 2),
            0,
            (chunk.y * chunkSize) + (chunkSize / 2)
        );

        return newChunkCenter;
    }
}
