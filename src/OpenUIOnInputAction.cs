/*
 * Holds serialized references to an input action, the UI paired with it and a UI manager.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class OpenUIOnInputAction : MonoBehaviour
{
	[SerializeField]
	public InputActionScriptableObject InputAction;

	[SerializeField]
	public BaseUI UI;

	public UIManager UIManager;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}
}
