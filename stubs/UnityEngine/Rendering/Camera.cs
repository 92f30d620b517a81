// Stand-in for UnityEngine's Camera: draws nothing; keeps its settings and does real projection maths from its transform, fov and Screen size.
namespace UnityEngine
{
    /// <summary>
    /// Only perspective projection is done here: with no orthographic switch, screen points always
    /// map through the field of view.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>
        /// nearClipPlane is private here, where Unity's is a public settable property.
        /// </summary>
        float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float orthographicSize = 5f;
        public int cullingMask = -1;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
        public RenderTexture targetTexture;
        public bool layerCullSpherical;
        Rect viewport = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        float TargetWidth => targetTexture != null ? targetTexture.width : Screen.width;
        float TargetHeight => targetTexture != null ? targetTexture.height : Screen.height;

        public Rect pixelRect
        {
            get => new Rect(viewport.x * TargetWidth, viewport.y * TargetHeight, viewport.width * TargetWidth, viewport.height * TargetHeight);
            set => viewport = new Rect(value.x / TargetWidth, value.y / TargetHeight, value.width / TargetWidth, value.height / TargetHeight);
        }

        /// <summary>
        /// Draws nothing, where Unity's Render renders the camera when called.
        /// </summary>
        public void Render() { }

        Vector3 ScreenToLocal(Vector3 p)
        {
            Rect r = pixelRect;
            float nx = (p.x - r.x) / r.width * 2f - 1f;
            float ny = (p.y - r.y) / r.height * 2f - 1f;
            float tan = System.MathF.Tan(fieldOfView * System.MathF.PI / 360f);
            return new Vector3(nx * tan * (r.width / r.height) * p.z, ny * tan * p.z, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ScreenToLocal(position);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            return new Ray(origin, origin - transform.position);
        }
    }
}
