/*
 * A label plus six transform references for one collision-hit debug display.
 */
using TMPro;
using UnityEngine;

public class DebugCollisionForceSingleHit : MonoBehaviour
{
    public TextMeshPro text;
    public Transform x, y, z, rx, ry, rz;
}
