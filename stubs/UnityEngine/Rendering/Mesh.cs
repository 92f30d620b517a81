// Stand-in for UnityEngine's Mesh, CombineInstance and MeshFilter: keeps vertices and real bounds; CombineMeshes concatenates with the transforms.
namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        internal MeshFilter owner;

        /// <summary>
        /// The setter is private here, where Unity lets scripts assign bounds.
        /// </summary>
        public Bounds bounds { get; private set; }

        public Vector3[] vertices
        {
            get => (Vector3[])verts.Clone();
            set
            {
                verts = (Vector3[])value.Clone();
                RecalculateBounds();
            }
        }

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = new Bounds(); return; }
            Vector3 min = verts[0], max = verts[0];
            foreach (Vector3 v in verts)
            {
                min = new Vector3(System.MathF.Min(min.x, v.x), System.MathF.Min(min.y, v.y), System.MathF.Min(min.z, v.z));
                max = new Vector3(System.MathF.Max(max.x, v.x), System.MathF.Max(max.y, v.y), System.MathF.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }

        /// <summary>
        /// Only vertices are joined and mergeSubMeshes is ignored; Unity's CombineMeshes also
        /// carries over triangles, normals and UVs.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var all = new System.Collections.Generic.List<Vector3>();
            foreach (CombineInstance c in combine)
            {
                if (c.mesh == null) continue;
                foreach (Vector3 v in c.mesh.verts) all.Add(useMatrices ? c.transform.MultiplyPoint3x4(v) : v);
            }
            vertices = all.ToArray();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            get
            {
                if (sharedMesh == null || sharedMesh.owner == this) return sharedMesh;
                Mesh copy = new Mesh();
                copy.name = sharedMesh.name + " Instance";
                copy.vertices = sharedMesh.vertices;
                copy.owner = this;
                sharedMesh = copy;
                return copy;
            }
            set => sharedMesh = value;
        }
    }
}
