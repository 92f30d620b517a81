// Stand-in for UnityEngine.UI's ScrollRect, LayoutElement and GraphicRaycaster: keep their values; no layout, scrolling or raycasts.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition { get; set; }
        public Vector2 velocity { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
    }

    public class GraphicRaycaster : UIBehaviour
    {
    }
}
