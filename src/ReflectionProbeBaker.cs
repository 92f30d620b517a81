using UnityEngine;

public class ReflectionProbeBaker : MonoBehaviour
{
	/// <summary>
	/// While its probe is on, the probe is rendered by script each frame; counter counts the renders.
	/// </summary>
	public void Update()
	{
		if (refProbe.enabled)
		{
			refProbe.RenderProbe();
			counter++;
		}
	}

	public ReflectionProbe refProbe;

	/// <summary>
	/// Counter kept per instance.
	/// </summary>
	public int counter;
}
