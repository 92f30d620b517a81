// Stand-in for UnityEngine's Sprite and TextAsset: keep what they were made from.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        internal Sprite() : this(new Texture2D(), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f)) { }

        Sprite(Texture2D texture, Rect rect, Vector2 pivot)
        {
            this.texture = texture;
            this.rect = rect;
            this.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite(texture, rect, pivot);
    }

    /// <summary>
    /// No text or bytes are kept, unlike Unity's TextAsset, which exposes both.
    /// </summary>
    public class TextAsset : Object
    {
        internal TextAsset() { }
    }
}
