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

	/// <summary>
	/// The most recently awakened gifts manager.
	/// </summary>
	public static GiftsManager Instance { get; private set; }

	public void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// How many gifts of the type the player has unlocked; for wheels, every item of every
	/// collection counts.
	/// </summary>
	public int GetCurrentGiftCount(GiftType giftType)
	{
		List<CosmeticItemBase> gifts;
		switch (giftType)
		{
		case GiftType.Zeeprooms:
			gifts = gifts_0_zeeprooms;
			break;
		case GiftType.Halloween:
			gifts = gifts_1_halloween;
			break;
		case GiftType.December:
			gifts = gifts_2_december;
			break;
		case GiftType.Wheels:
			gifts = new List<CosmeticItemBase>();
			foreach (GiftCollection collection in gifts_3_wheels)
			{
				gifts.AddRange(collection.giftClass.gifts);
			}
			break;
		case GiftType.Paragliders:
			gifts = gifts_4_paragliders;
			break;
		case GiftType.Colors:
			gifts = gifts_5_colors;
			break;
		default:
			gifts = gifts_6_red;
			break;
		}
		int count = 0;
		foreach (CosmeticItemBase gift in gifts)
		{
			if (gift != null && gift.GetUnlock())
			{
				count++;
			}
		}
		return count;
	}
}
