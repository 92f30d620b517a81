/*
 * Test cube references: a transform to follow, hat parent and object, hat numbers and manager.
 */
using UnityEngine;

public class NetworkTestCubeScript : MonoBehaviour
{
    public Transform followThis;
    public Transform hatParent;
    public int hat;
    public int previousHat;
    public GameObject theHat;
    public PlayerManager manager;
}
