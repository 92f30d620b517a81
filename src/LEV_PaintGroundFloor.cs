/*
 * Holds the renderer of the ground floor that gets painted.
 */
using UnityEngine;

public class LEV_PaintGroundFloor : MonoBehaviour
{
    public Renderer groundFloor;
}
