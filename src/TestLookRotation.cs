/*
 * Holds a single Transform reference, target, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestLookRotation : MonoBehaviour
{
	public Transform target;
}
