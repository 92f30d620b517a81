using System;
using System.Collections.Generic;
using System.Linq;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unlock popup panel; hides itself when the scene it was in is left.
/// </summary>
public class AvonturenUnlockPrefab : MonoBehaviour
{
	[Header("Components")]
	public ShowoffObjectHolderHelper objectRenderer;

	public RectTransform theCompletePanel;
	public TextMeshProUGUI titleText;
	public Image level_thumbnail;
	public TextMeshProUGUI level_label;

	public Image timer;
	public TextMeshProUGUI amountOfCosmeticsCount;

	public RectTransform thisRect;

	[Header("Animation")]
	public bool animatedIn;

	public bool animatedUnlock;

	public bool animatedOut;

	public bool isSkipping;

	public void Awake()
	{
		SceneManager.activeSceneChanged += this.SceneManager_activeSceneChanged;
		ResetValues();
	}

	/// <summary>
	/// Shows what the last run unlocked, a line each, and how many; with nothing unlocked the panel
	/// hides.
	/// </summary>
	public void Start()
	{
		List<AvonturenUnlockData> unlocks = PlayerManager.Instance.avonturenUnlocks;
		if (unlocks.Count == 0)
		{
			SetActiveLogged(false, "Start");
			return;
		}
		titleText.text = "Unlocked!";
		level_label.text = string.Join("\n", unlocks.Select(unlock => unlock.UnlockName));
		amountOfCosmeticsCount.text = unlocks.Count.ToString();
		animatedIn = true;
	}

	/// <summary>
	/// Once the panel goes, the unlocks it showed are done with.
	/// </summary>
	public void OnDisable()
	{
		List<AvonturenUnlockData> unlocks = PlayerManager.Instance.avonturenUnlocks;
		// A scene that unloads has destroyed them already.
		foreach (AvonturenUnlockData unlock in unlocks)
		{
			if (unlock != null)
			{
				UnityEngine.Object.Destroy(unlock.gameObject);
			}
		}
		unlocks.Clear();
		animatedOut = true;
	}

	public void ResetValues()
	{
		objectRenderer.gameObject.SetActive(false);
	}

	public void SetActiveLogged(bool active, string source)
	{
		Debug.Log("Setting " + base.gameObject.name + " active to " + active.ToString() + " from " + source);
		base.gameObject.SetActive(active);
	}

	/// <summary>
	/// arg0 is the scene being left; leaving one whose name starts with "0" disables the popup.
	/// </summary>
	public void SceneManager_activeSceneChanged(Scene arg0, Scene arg1)
	{
		if (arg0.name.StartsWith("0"))
		{
			base.gameObject.SetActive(false);
		}
	}
}
