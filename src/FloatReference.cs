/*
 * Value reads and writes the linked FloatScriptableObject when UseConstant is off and Variable is
 * set. In every other case it uses the local ConstantValue, which is the default.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class FloatReference
{
	public float Value
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (!this.UseConstant && !(this.Variable == null))
			{
				return this.Variable.Value;
			}
			return this.ConstantValue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (!this.UseConstant && this.Variable != null)
			{
				this.Variable.Value = value;
				return;
			}
			this.ConstantValue = value;
		}
	}

	public bool UseConstant = true;

	public float ConstantValue;

	public FloatScriptableObject Variable;
}
