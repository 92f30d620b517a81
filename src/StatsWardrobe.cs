using System;

/// <summary>
/// A player's colour values, each 0 to 50: the car tint (R, G, B), limb transparency (A), the
/// ragdoll (H, S, L), the left and right arm and leg colours, and the steering angle HR.
/// </summary>
[Serializable]
public class StatsWardrobe : ICloneable
{
	public float R, G, B, A, H, S, L, HR;

	public float arml, argl, abgl, armr, argr, abgr;

	public float legl, lgl, blgl, legr, lgr, blgr;

	/// <summary>
	/// Each loadout value is a grey level: the body tints the car, the head the ragdoll, the wheel
	/// value sets the transparency; V1 and its secondary colour the left and right arm, V2 and its
	/// secondary the left and right leg.
	/// </summary>
	public StatsWardrobe(float body, float head, float wheel, float v1, float v1Secondary, float v2, float v2Secondary, float hr)
	{
		R = G = B = body;
		H = S = L = head;
		A = wheel;
		arml = argl = abgl = v1;
		armr = argr = abgr = v1Secondary;
		legl = lgl = blgl = v2;
		legr = lgr = blgr = v2Secondary;
		HR = hr;
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}
