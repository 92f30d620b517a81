/*
 * Each frame, shows the linked block's UID in a TextMeshPro label.
 */
using System;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;

public class DebugBlockUID : MonoBehaviour
{
	public BlockProperties blockproperties;

	public TextMeshPro debugText;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		checked
		{
			try
			{
				debugText.text = blockproperties.UID.ToString();
			}
			catch (Exception)
			{
				// Any exception while reading the UID, such as a null blockproperties, blanks the
				// label instead of failing Update.
				debugText.text = "";
			}
		}
	}
}
