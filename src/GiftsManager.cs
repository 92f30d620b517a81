using System.Collections.Generic;
using UnityEngine;
public class GiftsManager : MonoBehaviour
{
	/// <summary>
	/// Values 0 to 6 line up with the numbered gift lists below.
	/// </summary>
	public enum GiftType
	{
		Zeeprooms,
		Halloween,
		December,
		Wheels,
		Paragliders,
		Colors,
		Red
	}

	[Header("Lists")]
	public List<CosmeticItemBase> gifts_0_zeeprooms;

	public List<CosmeticItemBase> gifts_1_halloween;

	public List<CosmeticItemBase> gifts_2_december;

	/// <summary>
	/// Only the wheel gifts are grouped into collections; the other lists hold items directly.
	/// </summary>
	public List<GiftCollection> gifts_3_wheels;

	public List<CosmeticItemBase> gifts_4_paragliders;

	public List<CosmeticItemBase> gifts_5_colors;

	public List<CosmeticItemBase> gifts_6_red;
}
