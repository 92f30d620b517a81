/*
 * Unity component that only holds shader and material references set in the inspector, plus a
 * doTest flag.
 */
using UnityEngine;

public class CustomSkyboxCreator : MonoBehaviour
{
    public Shader solidColorShader;
    public Shader hemi4Shader;
    public Shader materialUnlitShader;
    public Shader materialStandardShader;
    public Material outputSkybox;

    [Header("TestCustomSkybox")]
    public bool doTest = false;
}
