/*
 * Holds references to a Lookat script and a camera guide follower.
 */
using UnityEngine;

public class KeepCameraStraight : MonoBehaviour
{
	public Lookat lookScript;

	public CameraGuideFollower swayBar;
}
