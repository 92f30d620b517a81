using UnityEngine;

public class ReflectionProbeBaker : MonoBehaviour
{
	public void Update()
	{
	}

	public ReflectionProbe refProbe;

	/// <summary>
	/// Counter kept per instance.
	/// </summary>
	public int counter;
}
