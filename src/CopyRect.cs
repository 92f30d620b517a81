/*
 * Each LateUpdate copies the other camera's pixel rectangle to this camera (which defaults to its
 * own Camera component) when the two differ, so both draw to the same screen area; with no other
 * camera it does nothing.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class CopyRect : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		if (this.thisCamera == null)
		{
			this.thisCamera = base.GetComponent<Camera>();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		if (this.otherCamera == null)
		{
			return;
		}
		if (this.otherCamera.pixelRect != this.thisCamera.pixelRect)
		{
			this.thisCamera.pixelRect = this.otherCamera.pixelRect;
		}
	}

	public Camera thisCamera;

	public Camera otherCamera;
}
