/*
 * Holds two integers named iterations and velocityIterations, with nothing else declared.
 */
using UnityEngine;

public class SetSolveriterations : MonoBehaviour
{
	public int iterations;

	public int velocityIterations;
}
