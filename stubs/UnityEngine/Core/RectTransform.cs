// Stand-in for UnityEngine.RectTransform: keeps anchors and size; anchoredPosition is the local x/y; rect comes from the size with a centred pivot.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get => new Vector2(m_LocalPosition.x, m_LocalPosition.y);
            set => m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z);
        }

        /// <summary>
        /// This stub's pivot is fixed at the centre, unlike Unity's settable pivot: x and y are
        /// minus half the size.
        /// </summary>
        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                if (m_Parent is RectTransform p)
                {
                    Rect pr = p.rect;
                    size += new Vector2(pr.width * (anchorMax.x - anchorMin.x), pr.height * (anchorMax.y - anchorMin.y));
                }
                return new Rect(-size.x * 0.5f, -size.y * 0.5f, size.x, size.y);
            }
        }
    }
}
