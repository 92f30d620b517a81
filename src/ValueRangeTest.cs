/*
 * Holds a compute shader reference that Unity serializes but hides from the inspector.
 */
using UnityEngine;

public class ValueRangeTest : MonoBehaviour
{
	public void RunTest(int kernel, string name)
	{
	}

	public void Start()
	{
	}

	[SerializeField]
	[HideInInspector]
	public ComputeShader _compute;
}
