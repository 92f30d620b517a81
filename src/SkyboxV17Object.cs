/*
 * Component holding a child MeshRenderer and the flags disableEulerSelf and disableBigScale.
 */
using UnityEngine;

public class SkyboxV17Object : MonoBehaviour
{
    public MeshRenderer childRenderer;
    public bool disableEulerSelf = false;
    public bool disableBigScale = false;
}
