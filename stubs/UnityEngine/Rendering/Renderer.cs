// Stand-in for UnityEngine's Renderer family (MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, LineRenderer, TrailRenderer): draws nothing; keeps materials as Unity hands them out.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        Material[] slots = new Material[0];

        Material Instanced(int i)
        {
            Material m = slots[i];
            if (m == null || m.owner == this) return m;
            Material copy = new Material(m);
            copy.name = m.name + " (Instance)";
            copy.owner = this;
            Material[] next = (Material[])slots.Clone();
            next[i] = copy;
            slots = next;
            return copy;
        }

        public Material sharedMaterial
        {
            get => slots.Length > 0 ? slots[0] : null;
            set
            {
                Material[] next = slots.Length > 0 ? (Material[])slots.Clone() : new Material[1];
                next[0] = value;
                slots = next;
            }
        }

        public Material material
        {
            get => slots.Length > 0 ? Instanced(0) : null;
            set => sharedMaterial = value;
        }

        public Material[] sharedMaterials
        {
            get => (Material[])slots.Clone();
            set => slots = (Material[])value.Clone();
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < slots.Length; i++) Instanced(i);
                return (Material[])slots.Clone();
            }
            set => sharedMaterials = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// Always exactly two points with no positionCount to change it, where Unity's LineRenderer
        /// can be resized.
        /// </summary>
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            Vector3[] next = (Vector3[])positions.Clone();
            next[index] = position;
            positions = next;
        }
    }

    public class TrailRenderer : Renderer
    {
        public bool emitting = true;
    }
}
