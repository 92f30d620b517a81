using System;
using UnityEngine;

/// <summary>
/// A wheel's suspension as the car's sound and particle scripts see it: the surface the wheel is
/// on and whether it slips.
/// </summary>
public class New_SuspensionHandler : MonoBehaviour
{
	/// <summary>
	/// A wheel slips while the car is on the ground and the wheel reports slipping.
	/// </summary>
	[Serializable]
	public class Slippin
	{
		public New_CustomWheel wheel;

		public bool isSlipping(New_ControlCar cc)
		{
			return wheel != null && cc.grounded && wheel.isSlipping;
		}
	}

	public SurfaceParticleType surface;

	public Slippin slippin = new Slippin();
}
