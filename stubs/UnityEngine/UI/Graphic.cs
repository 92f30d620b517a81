// Stand-in for UnityEngine.UI's graphics (Graphic, MaskableGraphic, Image, RawImage): keep their values, draw nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        /// <summary>
        /// Only Simple exists here, while Unity's Image.Type also has Sliced, Tiled and Filled.
        /// </summary>
        public enum Type { Simple }

        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        public bool preserveAspect { get; set; }

        private float fill = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
