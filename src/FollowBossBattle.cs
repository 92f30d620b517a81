/*
 * Stores a boss Transform and an offset vector. These are its only two fields.
 */
using UnityEngine;

public class FollowBossBattle : MonoBehaviour
{
	public Transform boss;

	public Vector3 offset;
}
