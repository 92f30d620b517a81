/*
 * Stores rotation bounds, a period, tickers and a base position for an oscillating block, plus
 * offset and property references. Only fields are declared.
 */
using UnityEngine;

public class OscillateRotation : MonoBehaviour
{
	public GameMaster master;

	/// <summary>
	/// This field has this same class as its type, so it can point at another OscillateRotation.
	/// </summary>
	public OscillateRotation oscillatorA;

	public BlockEdit_CycleOffset cycleOffset;

	public BlockProperties properties;

	public Rigidbody rb;

	public float orgTicker;

	public Vector3 maxRotation;

	public Vector3 minRotation;

	public float period;

	public float ticker;

	public bool debounce;

	public Vector3 baseLocalPosition;
}
