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
	/// The gifts of a type; for wheels, every item of every collection.
	/// </summary>
	public List<CosmeticItemBase> GetGifts(GiftType giftType)
	{
		switch (giftType)
		{
		case GiftType.Zeeprooms:
			return gifts_0_zeeprooms;
		case GiftType.Halloween:
			return gifts_1_halloween;
		case GiftType.December:
			return gifts_2_december;
		case GiftType.Wheels:
			List<CosmeticItemBase> gifts = new List<CosmeticItemBase>();
			foreach (GiftCollection collection in gifts_3_wheels)
			{
				gifts.AddRange(collection.giftClass.gifts);
			}
			return gifts;
		case GiftType.Paragliders:
			return gifts_4_paragliders;
		case GiftType.Colors:
			return gifts_5_colors;
		default:
			return gifts_6_red;
		}
	}

	/// <summary>
	/// The items of one gift: the gift at the index of its type's list, or for wheels the whole
	/// collection at the index.
	/// </summary>
	public List<CosmeticItemBase> GetGift(GiftType giftType, int giftIndex)
	{
		if (giftType == GiftType.Wheels)
		{
			return gifts_3_wheels[giftIndex].giftClass.gifts;
		}
		return new List<CosmeticItemBase> { GetGifts(giftType)[giftIndex] };
	}

	/// <summary>
	/// How many gifts of the type the player has unlocked; for wheels, every item of every
	/// collection counts.
	/// </summary>
	public int GetCurrentGiftCount(GiftType giftType)
	{
		int count = 0;
		foreach (CosmeticItemBase gift in GetGifts(giftType))
		{
			if (gift != null && gift.GetUnlock())
			{
				count++;
			}
		}
		return count;
	}
}
