/*
 * Holds a PlayerManager, a BezierCurve3, a camera and an AnimationCurve, and defines no behaviour.
 */
using UnityEngine;

public class OnlinePodiumAnimateCamera : MonoBehaviour
{
	public PlayerManager manager;
	public BezierCurve3 b_from;
	public Camera podiumCamera;
	public AnimationCurve animCRV;
}
