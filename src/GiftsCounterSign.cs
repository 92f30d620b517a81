/*
 * Shows the current count of one gift type as 3D text. It polls GiftsManager every 240 FixedUpdate
 * calls, starting with the first, and redraws only when the count changes. The optional object is
 * hidden outside Halloween.
 */
using UnityEngine;
using TMPro;

public class GiftsCounterSign : MonoBehaviour
{
	public TextMeshPro theText;

	public GiftsManager.GiftType giftType;

	public GameObject disableIfNotInSeasonOptional;

	/// <summary>
	/// -1 differs from any count of 0 or more, so the first poll always draws.
	/// </summary>
	public int prevCount = -1;

	public int redrawCounter;

	public void Start()
	{
		if (disableIfNotInSeasonOptional != null && SeasonManager.GetSeason() != Seasons.Halloween)
		{
			disableIfNotInSeasonOptional.SetActive(false);
		}
	}

	public void FixedUpdate()
	{
		// The counter is 0 on the first call, so the first poll happens at once; resetting it
		// keeps it small.
		if (redrawCounter % 240 == 0)
		{
			redrawCounter = 0;
			if (GiftsManager.Instance != null)
			{
				int currentGiftCount = GiftsManager.Instance.GetCurrentGiftCount(giftType);
				if (prevCount != currentGiftCount)
				{
					prevCount = currentGiftCount;
					Redraw(currentGiftCount);
				}
			}
		}
		redrawCounter++;
	}

	public void Redraw(int unlockedGifts)
	{
		theText.text = string.Concat(unlockedGifts);
	}
}
