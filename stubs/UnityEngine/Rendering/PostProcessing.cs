// Stand-in for UnityEngine.Rendering.PostProcessing (the post-processing package): volumes and profiles keep their effect settings; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public class FloatParameter
    {
        public float value;
        public bool overrideState;

        public void Override(float x)
        {
            overrideState = true;
            value = x;
        }
    }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public bool active = true;
    }

    public sealed class ChromaticAberration : PostProcessEffectSettings
    {
        public FloatParameter intensity = new FloatParameter();
    }

    public sealed class PostProcessProfile : ScriptableObject
    {
        public List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        /// <summary>
        /// This also matches subclasses of T, where the package's TryGetSettings takes only
        /// settings whose type is exactly T.
        /// </summary>
        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            foreach (PostProcessEffectSettings s in settings)
                if (s is T t) { outSetting = t; return true; }
            outSetting = null;
            return false;
        }
    }

    public sealed class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile;
    }
}
