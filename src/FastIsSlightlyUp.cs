/*
 * Each frame, raises theThingThatGoesUp by up to amountByWhichItGoesUp as the car speeds up: three
 * times the speed is placed between baseSpeed and zoomSpeed and shaped by zoomCurve. While the car
 * is being watched, the object is held at local zero.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class FastIsSlightlyUp : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		if (this.cc == null)
		{
			return;
		}
		if (this.cc.isBeingWatched)
		{
			this.theThingThatGoesUp.transform.localPosition = new Vector3(0f, 0f, 0f);
			return;
		}
		this.theThingThatGoesUp.transform.localPosition = Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(0f, this.amountByWhichItGoesUp, 0f), this.zoomCurve.Evaluate(Mathf.InverseLerp(this.baseSpeed, this.zoomSpeed, this.cc.GetSpeed() * 3f)));
	}

	public Transform theThingThatGoesUp;

	public float amountByWhichItGoesUp;

	public New_ControlCar cc;

	public float baseSpeed;

	public float zoomSpeed;

	public AnimationCurve zoomCurve;
}
