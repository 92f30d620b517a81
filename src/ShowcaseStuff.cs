/*
 * A behaviour that holds a single scale value set in the inspector.
 */
using UnityEngine;

public class ShowcaseStuff : MonoBehaviour
{
	public void Start()
	{
	}

	public void Update()
	{
	}

	public float scale;
}
