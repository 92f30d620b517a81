/*
 * Places the camera above point1, raised by the game's aspect value times multiplier, whenever the
 * settings report a resize or the flag field is set.
 */
using UnityEngine;

public class MoveCameraToAspectRatio : MonoBehaviour
{
    public Camera theCamera;
    public Transform point1;
    public bool everythingIsFucked;
    public int fuckedCounter;
    public float multiplier;

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        if (Settings.hasResized || everythingIsFucked)
        {
            // The flag forces one reposition and is cleared right away.
            everythingIsFucked = false;
            theCamera.transform.position = new Vector3(point1.position.x, 
		point1.position.y + (BlobShadowManager.GetZeepkistAspect() * multiplier),
                theCamera.transform.position.z);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsBad()
    {
        // True only when the width times the aspect value exactly equals the height; IsTooGood
        // computes the same.
        return Screen.width * BlobShadowManager.GetZeepkistAspect() == Screen.height;
    }

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsTooGood()
    {
        return Screen.width * BlobShadowManager.GetZeepkistAspect() == Screen.height;
    }
}
