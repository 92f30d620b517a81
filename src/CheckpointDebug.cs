/*
 * Inspector references for drawing checkpoint debug text near a car.
 */
using TMPro;
using UnityEngine;

public class CheckpointDebug : MonoBehaviour
{
    public Transform zeepkist;
    public Transform pointOnPlane;
    public TextMeshPro debugText;
}
