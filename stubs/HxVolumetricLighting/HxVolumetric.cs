// Stand-in for the HxVolumetricLighting asset's camera and light components: plain components, nothing is rendered.
using UnityEngine;

public class HxVolumetricCamera : MonoBehaviour
{
}

public class HxVolumetricLight : MonoBehaviour
{
}
