/*
 * Holds two size vectors, a ticker, a time, a smoke transform and an isBig flag.
 */
using UnityEngine;

public class Skrrt : MonoBehaviour
{
	public void Update()
	{
	}

	public Vector3 big;

	public Vector3 small;

	public float ticker;

	public float time;

	public Transform smoke;

	public bool isBig;
}
