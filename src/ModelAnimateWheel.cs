/*
 * Holds a wheel's target suspension, maximum depression, chosen flag and X and Z positions.
 */
using UnityEngine;

public class ModelAnimateWheel : MonoBehaviour
{
	[Header("References")]
	public ModelSuspension targetSuspension;

	public float maxDepression;

	public bool isChosenOne;

	public float posX;

	public float posZ;
}
