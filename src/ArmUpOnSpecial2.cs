/*
 * Each physics step, pushes the car up along its body's up axis at four points with the special up
 * force: 0.65 of it at two fixed points and 0.95 at two points that are eased back toward local z
 * = 0.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ArmUpOnSpecial2 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FixedUpdate()
	{
		this.cc.rb.AddForceAtPosition(this.cc.bc.transform.up * this.cc.GetSpecialUpForce() * 0.65f, this.forceLocation1.position);
		this.cc.rb.AddForceAtPosition(this.cc.bc.transform.up * this.cc.GetSpecialUpForce() * 0.65f, this.forceLocation2.position);
		// Each step moves 20% of the way to z = 0, so an offset of 1 is 0.8 after one step and
		// about 0.1 after ten; x and y are set to 0.
		this.rotateForceLocation1.localPosition = new Vector3(0f, 0f, Mathf.Lerp(this.rotateForceLocation1.localPosition.z, 0f, 0.2f));
		this.rotateForceLocation2.localPosition = new Vector3(0f, 0f, Mathf.Lerp(this.rotateForceLocation2.localPosition.z, 0f, 0.2f));
		this.cc.rb.AddForceAtPosition(this.cc.bc.transform.up * this.cc.GetSpecialUpForce() * 0.95f, this.rotateForceLocation1.position);
		this.cc.rb.AddForceAtPosition(this.cc.bc.transform.up * this.cc.GetSpecialUpForce() * 0.95f, this.rotateForceLocation2.position);
	}

	public New_ControlCar cc;

	public Transform forceLocation1;

	public Transform forceLocation2;

	public Transform rotateForceLocation1;

	public Transform rotateForceLocation2;
}
